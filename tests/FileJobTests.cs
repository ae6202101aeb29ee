/*
 * Tests drive the private members of FRM_Main through reflection, calling them in the order the
 * file load and save use. A .usr load runs FileDataSet to turn the line list into US_DATA,
 * ENCDEC_DATA and EDID_DATA, then four *DataSet calls copy those values into the combo boxes.
 * Saves are checked against the file written, and PJ tests tie TXT_PJ_Ack to the PJ_Data slot of
 * the output chosen in CMB_PJ_Out.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CaldeRex.Tests
{
	/// <summary>
	/// ファイルの読込み・保存（File_Select，File_Saveと同じ順にメソッドを呼ぶ）
	/// </summary>
	public class FileJobTests
	{
		/// <summary>
		/// Both the called methods and the read fields are private instance members, so one flag
		/// set serves Call and Get.
		/// </summary>
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly FRM_Main Form = new FRM_Main();

		private void Call(string Name, params object[] Args)
		{
			// Unwrapping TargetInvocationException lets Assert.Throws see the form method's own
			// exception type.
			try
			{
				typeof(FRM_Main).GetMethod(Name, Private).Invoke(this.Form, Args);
			}catch(TargetInvocationException ex){
				throw ex.InnerException;
			}
		}

		private T Get<T>(string Name)
		{
			return (T)typeof(FRM_Main).GetField(Name, Private).GetValue(this.Form);
		}

		/// <summary>.usrの見出し行の後の並び：n行目の値はn</summary>
		private static ArrayList UsrList(int Count)
		{
			// Line n holds "n", so each parsed byte equals its position; for example btVol_ini
			// starts after 36 bytes, so btVol_ini[1,0] is 36 + 2 = 38.
			ArrayList FileList = new ArrayList();
			for(int i=0;i<Count;i++){FileList.Add(i.ToString());}
			return FileList;
		}

		private void LoadUsr(ArrayList FileList)
		{
			// FileDataSet must run first, since the four calls with true only copy already parsed
			// data into the combos.
			Call("FileDataSet", FileList);
			Call("UserDataSet", true);
			Call("EncDecDataSet", true);
			Call("SetDataSet", true);
			Call("EDIDDataSet", true);
		}

		[Fact]
		public void UsrLoadFillsDataAndShowsItOnEveryPage()
		{
			LoadUsr(UsrList(177));
			US_DATA US = Get<US_DATA>("US_Data");
			Assert.Equal(0, US.btPj_use);
			Assert.Equal(new byte[]{1, 2, 3}, US.btPj_ctl_mode);
			Assert.Equal(38, US.btVol_ini[1,0]);
			Assert.Equal(167, Get<ENCDEC_DATA>("EncDec_Data").btDummy[7]);
			Assert.Equal(176, Get<EDID_DATA>("EDID_Data").btEDID_sel[8]);
			Assert.Equal("1", Get<ComboBox>("CMB_Out1").Text);
			Assert.Equal("102", Get<ComboBox[,]>("CMB_PjCmd_Ary_Out")[2,3].Text);
			Assert.Equal("144", Get<ComboBox>("CMB_SDI_out2_1").Text);
			Assert.Equal("136", Get<ComboBox>("CMB_resolution").Text);
			Assert.Equal("176", Get<ComboBox>("CMB_VGA3_EDID").Text);
		}

		[Fact]
		public void UsrLoadOfShortFileThrowsAndKeepsPreviousValues()
		{
			LoadUsr(UsrList(177));
			ArrayList Short = new ArrayList();
			for(int i=0;i<176;i++){Short.Add("7");}
			// With one line too few, the old values must survive, so reading has to fail before
			// any data object is replaced.
			Assert.Throws<ArgumentOutOfRangeException>(() => Call("FileDataSet", Short));
			Assert.Equal(0, Get<US_DATA>("US_Data").btPj_use);
			Assert.Equal(167, Get<ENCDEC_DATA>("EncDec_Data").btDummy[7]);
			Assert.Equal(168, Get<EDID_DATA>("EDID_Data").btEDID_sel[0]);
		}

		[Fact]
		public void UsrSaveWritesHeaderAndShownValuesInLoadOrder()
		{
			LoadUsr(UsrList(177));
			Get<ComboBox>("CMB_Lansu").SelectedIndex = 200;
			Get<ComboBox>("CMB_VGA1_EDID").SelectedIndex = 201;
			string File = Path.GetTempFileName();
			Call("FileDataWrite_Usr_Mnt_Encdec", File);
			ArrayList Expected = UsrList(177);
			// Position 4 is btLansu (after btPj_use and three btPj_ctl_mode); 174 is
			// btEDID_sel[6], the VGA1 entry, at 168 + 6.
			Expected[4] = "200";
			Expected[174] = "201";
			Expected.Insert(0, "ELMEVIO-7083");
			Assert.Equal(Expected.ToArray(), System.IO.File.ReadAllLines(File));
		}

		[Fact]
		public void UsrSaveBeforeLoadFailsOnNoDataAndWritesNothing()
		{
			string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".usr");
			// A fresh form's combos all show "No Data", which cannot be parsed, so no file may be
			// created.
			Assert.Throws<FormatException>(() => Call("FileDataWrite_Usr_Mnt_Encdec", File));
			Assert.False(System.IO.File.Exists(File));
		}

		[Fact]
		public void PJLoadShowsValuesForChosenOutputOnly()
		{
			// Choosing OUT2 first sends the loaded values to output 1, so switching to OUT1 must
			// show an empty box.
			Get<ComboBox>("CMB_PJ_Out").SelectedIndex = 1;
			Call("SetPJAckFormInit");
			Call("PJFileDataSete", new ArrayList{"10", "20", "30"});
			Call("PJDataSet");
			Assert.Equal(new[]{"10", "20", "30"}, Get<TextBox>("TXT_PJ_Ack").Lines);
			Get<ComboBox>("CMB_PJ_Out").SelectedIndex = 0;
			Assert.Equal("", Get<TextBox>("TXT_PJ_Ack").Text);
		}

		[Fact]
		public void PJLoadWithLineNotAByteKeepsPreviousValues()
		{
			Call("PJFileDataSete", new ArrayList{"1"});
			// "x" is not a byte, so the earlier list {"1"} must stay in place.
			Assert.Throws<FormatException>(() => Call("PJFileDataSete", new ArrayList{"2", "x"}));
			Call("PJDataSet");
			Assert.Equal(new[]{"1"}, Get<TextBox>("TXT_PJ_Ack").Lines);
		}

		[Fact]
		public void PJSaveWritesEditedValuesOfChosenOutput()
		{
			Get<ComboBox>("CMB_PJ_Out").SelectedIndex = 2;
			Get<TextBox>("TXT_PJ_Ack").Text = "5" + Environment.NewLine + "255";
			string File = Path.GetTempFileName();
			Call("FileDataWrite_PJ", File);
			Assert.Equal(new[]{"5", "255"}, System.IO.File.ReadAllLines(File));
			Assert.Equal(new byte[]{5, 255}, Get<PJ_DATA[]>("PJ_Data")[2].btCmd);
		}
	}
}
