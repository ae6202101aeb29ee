using System;
using System.Windows.Forms;

namespace CaldeRex
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイント
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new FRM_Main());
		}
	}
}
