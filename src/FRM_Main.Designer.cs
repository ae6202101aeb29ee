using System.Windows.Forms;

namespace CaldeRex
{
	partial class FRM_Main
	{
		private TabControl TAB_Main;
		private OpenFileDialog OFD_File_Slt;
		private SaveFileDialog SFD_File_Save;
		// ファイル選択・保存ボタンとファイル名
		private Button BTN_File_Slt, BTN_Mente_File_Slt, BTN_EncDec_File_Slt, BTN_Set_File_Slt, BTN_EDID_File_Slt, BTN_PJ_File_Slt;
		private Button BTN_File_Save, BTN_Mente_File_Save, BTN_EncDec_File_Save, BTN_Set_File_Save, BTN_EDID_File_Save, BTN_PJ_File_Save;
		private Label LBL_File_Name, LBL_Mente_FileName, LBL_Encdec_File_Name, LBL_Set_File_Name, LBL_EDID_File_Name, LBL_PJ_FileName;
		// ユーザー設定
		private ComboBox CMB_Out1, CMB_Out2, CMB_Out3, CMB_Lansu, CMB_Off, CMB_Ini_ch, CMB_Ini_ch2, CMB_Ini_ch3, CMB_Audio_out_ch;
		private ComboBox CMB_Vol_Sel_1, CMB_Vol_Sel_2, CMB_Vol_Sel_3, CMB_Vol_Sel_4, CMB_Vol_Sel_5, CMB_Vol_Sel_6;
		private ComboBox CMB_Vol_Sel_7, CMB_Vol_Sel_8, CMB_Vol_Sel_9, CMB_Vol_Sel_10, CMB_Vol_Sel_11;
		private ComboBox[,] CMB_PjCmd_Ary_Out = new ComboBox[3,4];
		// 入出力調整
		private ComboBox CMB_Out_size, CMB_HDCP_mask, CMB_HDMI_av_out, CMB_btSDI_av_out1, CMB_btSDI_av_out2, CMB_btSDI_av_out3;
		private ComboBox CMB_Line_gain1, CMB_Line_gain2, CMB_SDI_out1_1, CMB_SDI_out1_2, CMB_SDI_out2_1, CMB_SDI_out2_2, CMB_Off_color, CMB_EDID_GetTime;
		private ComboBox CMB_Off_Djgital, CMB_Off_Analog, CMB_Off_SDI, CMB_Slt_Input_adjust, CMB_S_NO_VGA1, CMB_S_NO_VGA2;
		private ComboBox CMB_Scl_size_HDMI1_Digtal, CMB_Scl_size_HDMI1_Sdi, CMB_Scl_size_HDMI2_Digtal, CMB_Scl_size_HDMI2_Sdi;
		private ComboBox CMB_Scl_size_VGA1_Digtal, CMB_Scl_size_VGA1_Sdi, CMB_Scl_size_VGA2_Digtal, CMB_Scl_size_VGA2_Sdi;
		private ComboBox CMB_Scl_size_VIDEO1_Digtal, CMB_Scl_size_VIDEO1_Sdi, CMB_Scl_size_VIDEO2_Digtal, CMB_Scl_size_VIDEO2_Sdi, CMB_Scl_size_SDI2;
		// ﾄﾗｯｷﾝｸﾞ・ｽｸﾘｰﾝ（接続した筐体用）
		private Label LBL_Tra, LBL_Scr;
		private Button BTN_tracking_Up, BTN_tracking_Down, button1, BTN_screen_position_L, BTN_screen_position_R, button2;
		private ComboBox CMB_resolution, CMB_scaler;
		// EDID
		private ComboBox CMB_HDMI1_EDID, CMB_HDMI2_EDID, CMB_HDMI3_EDID, CMB_HDMI4_EDID, CMB_HDMI5_EDID, CMB_HDMI6_EDID;
		private ComboBox CMB_VGA1_EDID, CMB_VGA2_EDID, CMB_VGA3_EDID, CMB_HDMI_edid_write, CMB_VGA_edid_write;
		// プロジェクタ
		private ComboBox CMB_PJ_Out;
		private TextBox TXT_PJ_Ack;

		/// <summary>
		/// 画面の作成
		/// </summary>
		private void InitializeComponent()
		{
			FlowLayoutPanel PNL;
			this.OFD_File_Slt = new OpenFileDialog();
			this.SFD_File_Save = new SaveFileDialog();
			this.TAB_Main = new TabControl();
			this.TAB_Main.Dock = DockStyle.Fill;

			//ユーザー設定
			PNL = this.AddPage("ユーザー設定", out this.BTN_File_Slt, out this.BTN_File_Save, out this.LBL_File_Name);
			this.CMB_Out1 = this.AddCmb(PNL, "PJ方式1", true);
			this.CMB_Out2 = this.AddCmb(PNL, "PJ方式2", true);
			this.CMB_Out3 = this.AddCmb(PNL, "PJ方式3", true);
			this.CMB_Lansu = this.AddCmb(PNL, "LAN方式", true);
			this.CMB_Off = this.AddCmb(PNL, "終了時の動作", true);
			this.CMB_Ini_ch = this.AddCmb(PNL, "起動時のCH1", true);
			this.CMB_Ini_ch2 = this.AddCmb(PNL, "起動時のCH2", true);
			this.CMB_Ini_ch3 = this.AddCmb(PNL, "起動時のCH3", true);
			this.CMB_Audio_out_ch = this.AddCmb(PNL, "音声出力の出力先選択", true);
			this.CMB_Vol_Sel_1 = this.AddCmb(PNL, "音量切替1", true);
			this.CMB_Vol_Sel_2 = this.AddCmb(PNL, "音量切替2", true);
			this.CMB_Vol_Sel_3 = this.AddCmb(PNL, "音量切替3", true);
			this.CMB_Vol_Sel_4 = this.AddCmb(PNL, "音量切替4", true);
			this.CMB_Vol_Sel_5 = this.AddCmb(PNL, "音量切替5", true);
			this.CMB_Vol_Sel_6 = this.AddCmb(PNL, "音量切替6", true);
			this.CMB_Vol_Sel_7 = this.AddCmb(PNL, "音量切替7", true);
			this.CMB_Vol_Sel_8 = this.AddCmb(PNL, "音量切替8", true);
			this.CMB_Vol_Sel_9 = this.AddCmb(PNL, "音量切替9", true);
			this.CMB_Vol_Sel_10 = this.AddCmb(PNL, "音量切替10", true);
			this.CMB_Vol_Sel_11 = this.AddCmb(PNL, "音量切替11", true);
			for (int i=0;i<CMB_PjCmd_Ary_Out.GetLength(0);i++)
			{for (int j=0;j<CMB_PjCmd_Ary_Out.GetLength(1);j++)
			{this.CMB_PjCmd_Ary_Out[i,j] = this.AddCmb(PNL, "プロジェクタコマンド" + (i+1) + "-" + (j+1), true);}}

			//メンテナンス
			this.AddPage("メンテナンス", out this.BTN_Mente_File_Slt, out this.BTN_Mente_File_Save, out this.LBL_Mente_FileName);

			//入出力調整
			PNL = this.AddPage("入出力調整", out this.BTN_EncDec_File_Slt, out this.BTN_EncDec_File_Save, out this.LBL_Encdec_File_Name);
			this.CMB_Out_size = this.AddCmb(PNL, "出力サイズ", true);
			this.CMB_HDCP_mask = this.AddCmb(PNL, "HDCPマスク", true);
			this.CMB_HDMI_av_out = this.AddCmb(PNL, "HDMIアナログ音声", true);
			this.CMB_btSDI_av_out1 = this.AddCmb(PNL, "SDIアナログ音声1", true);
			this.CMB_btSDI_av_out2 = this.AddCmb(PNL, "SDIアナログ音声2", true);
			this.CMB_btSDI_av_out3 = this.AddCmb(PNL, "SDIアナログ音声3", true);
			this.CMB_Line_gain1 = this.AddCmb(PNL, "アナログ音声入力レベル1", true);
			this.CMB_Line_gain2 = this.AddCmb(PNL, "アナログ音声入力レベル2", true);
			this.CMB_SDI_out1_1 = this.AddCmb(PNL, "SDI出力サイズ1-1", true);
			this.CMB_SDI_out1_2 = this.AddCmb(PNL, "SDI出力サイズ1-2", true);
			this.CMB_SDI_out2_1 = this.AddCmb(PNL, "SDI出力サイズ2-1", true);
			this.CMB_SDI_out2_2 = this.AddCmb(PNL, "SDI出力サイズ2-2", true);
			this.CMB_Off_color = this.AddCmb(PNL, "カラーオフ", true);
			this.CMB_EDID_GetTime = this.AddCmb(PNL, "EDIDデータ吸い出しタイミング", true);
			this.CMB_Off_Djgital = this.AddCmb(PNL, "Off_Djgital", false);
			this.CMB_Off_Analog = this.AddCmb(PNL, "Off_Analog", false);
			this.CMB_Off_SDI = this.AddCmb(PNL, "Off_SDI", false);
			this.CMB_Slt_Input_adjust = this.AddCmb(PNL, "Slt_Input_adjust", false);
			this.CMB_S_NO_VGA1 = this.AddCmb(PNL, "S_NO_VGA1", false);
			this.CMB_S_NO_VGA2 = this.AddCmb(PNL, "S_NO_VGA2", false);
			this.CMB_Scl_size_HDMI1_Digtal = this.AddCmb(PNL, "Scl_size_HDMI1_Digtal", false);
			this.CMB_Scl_size_HDMI1_Sdi = this.AddCmb(PNL, "Scl_size_HDMI1_Sdi", false);
			this.CMB_Scl_size_HDMI2_Digtal = this.AddCmb(PNL, "Scl_size_HDMI2_Digtal", false);
			this.CMB_Scl_size_HDMI2_Sdi = this.AddCmb(PNL, "Scl_size_HDMI2_Sdi", false);
			this.CMB_Scl_size_VGA1_Digtal = this.AddCmb(PNL, "Scl_size_VGA1_Digtal", false);
			this.CMB_Scl_size_VGA1_Sdi = this.AddCmb(PNL, "Scl_size_VGA1_Sdi", false);
			this.CMB_Scl_size_VGA2_Digtal = this.AddCmb(PNL, "Scl_size_VGA2_Digtal", false);
			this.CMB_Scl_size_VGA2_Sdi = this.AddCmb(PNL, "Scl_size_VGA2_Sdi", false);
			this.CMB_Scl_size_VIDEO1_Digtal = this.AddCmb(PNL, "Scl_size_VIDEO1_Digtal", false);
			this.CMB_Scl_size_VIDEO1_Sdi = this.AddCmb(PNL, "Scl_size_VIDEO1_Sdi", false);
			this.CMB_Scl_size_VIDEO2_Digtal = this.AddCmb(PNL, "Scl_size_VIDEO2_Digtal", false);
			this.CMB_Scl_size_VIDEO2_Sdi = this.AddCmb(PNL, "Scl_size_VIDEO2_Sdi", false);
			this.CMB_Scl_size_SDI2 = this.AddCmb(PNL, "Scl_size_SDI2", false);

			//ﾄﾗｯｷﾝｸﾞ・ｽｸﾘｰﾝ（ボタンは接続した筐体用のため使用不可）
			PNL = this.AddPage("ﾄﾗｯｷﾝｸﾞ・ｽｸﾘｰﾝ", out this.BTN_Set_File_Slt, out this.BTN_Set_File_Save, out this.LBL_Set_File_Name);
			this.LBL_Tra = this.AddLbl(PNL, "");
			this.BTN_tracking_Up = this.AddBtn(PNL, "ﾄﾗｯｷﾝｸﾞ UP", false);
			this.BTN_tracking_Down = this.AddBtn(PNL, "ﾄﾗｯｷﾝｸﾞ DOWN", false);
			this.button1 = this.AddBtn(PNL, "button1", false);
			PNL.SetFlowBreak(this.button1, true);
			this.LBL_Scr = this.AddLbl(PNL, "");
			this.BTN_screen_position_L = this.AddBtn(PNL, "ｽｸﾘｰﾝ L", false);
			this.BTN_screen_position_R = this.AddBtn(PNL, "ｽｸﾘｰﾝ R", false);
			this.button2 = this.AddBtn(PNL, "button2", false);
			PNL.SetFlowBreak(this.button2, true);
			this.CMB_resolution = this.AddCmb(PNL, "出力フォーマット", true);
			this.CMB_scaler = this.AddCmb(PNL, "縦横比", true);

			//EDID
			PNL = this.AddPage("EDID", out this.BTN_EDID_File_Slt, out this.BTN_EDID_File_Save, out this.LBL_EDID_File_Name);
			this.CMB_HDMI1_EDID = this.AddCmb(PNL, "EDID選択 HDMI1", true);
			this.CMB_HDMI2_EDID = this.AddCmb(PNL, "EDID選択 HDMI2", true);
			this.CMB_HDMI3_EDID = this.AddCmb(PNL, "EDID選択 HDMI3", true);
			this.CMB_HDMI4_EDID = this.AddCmb(PNL, "EDID選択 HDMI4", true);
			this.CMB_HDMI5_EDID = this.AddCmb(PNL, "EDID選択 HDMI5", true);
			this.CMB_HDMI6_EDID = this.AddCmb(PNL, "EDID選択 HDMI6", true);
			this.CMB_VGA1_EDID = this.AddCmb(PNL, "EDID選択 VGA1", true);
			this.CMB_VGA2_EDID = this.AddCmb(PNL, "EDID選択 VGA2", true);
			this.CMB_VGA3_EDID = this.AddCmb(PNL, "EDID選択 VGA3", true);
			this.CMB_HDMI_edid_write = this.AddCmb(PNL, "HDMI_edid_write", false);
			this.CMB_VGA_edid_write = this.AddCmb(PNL, "VGA_edid_write", false);

			//プロジェクタ（出力を選ぶと、その出力の設定を表示）
			PNL = this.AddPage("プロジェクタ", out this.BTN_PJ_File_Slt, out this.BTN_PJ_File_Save, out this.LBL_PJ_FileName);
			this.TXT_PJ_Ack = new TextBox();
			this.TXT_PJ_Ack.Multiline = true;
			this.TXT_PJ_Ack.ScrollBars = ScrollBars.Vertical;
			this.TXT_PJ_Ack.Size = new System.Drawing.Size(200, 300);
			this.CMB_PJ_Out = this.AddCmb(PNL, "出力", false);
			this.CMB_PJ_Out.Items.Clear();
			this.CMB_PJ_Out.Items.AddRange(new object[]{"OUT1", "OUT2", "OUT3"});
			this.CMB_PJ_Out.SelectedIndex = 0;
			this.CMB_PJ_Out.SelectedIndexChanged += new System.EventHandler(this.CMB_PJ_Out_SelectedIndexChanged);
			PNL.SetFlowBreak(this.CMB_PJ_Out.Parent, true);
			PNL.Controls.Add(this.TXT_PJ_Ack);

			this.Controls.Add(this.TAB_Main);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Text = "ELMEVIO-7083コミュニケーションツール";
		}

		/// <summary>
		/// ページ作成（ファイル選択・保存ボタンとファイル名）
		/// </summary>
		private FlowLayoutPanel AddPage(string Title, out Button Slt, out Button Save, out Label Name)
		{
			TabPage Page = new TabPage(Title);
			FlowLayoutPanel Pnl = new FlowLayoutPanel();
			Pnl.Dock = DockStyle.Fill;
			Pnl.AutoScroll = true;
			Slt = this.AddBtn(Pnl, "ファイル選択", true);
			Slt.Click += new System.EventHandler(this.BTN_File_Slt_Click);
			Save = this.AddBtn(Pnl, "ファイル保存", true);
			Save.Click += new System.EventHandler(this.BTN_File_Save_Click);
			Name = this.AddLbl(Pnl, "ﾌｧｲﾙを選択して下さい");
			Pnl.SetFlowBreak(Name, true);
			Page.Controls.Add(Pnl);
			this.TAB_Main.TabPages.Add(Page);
			return Pnl;
		}

		/// <summary>
		/// ボタン作成
		/// </summary>
		private Button AddBtn(Control Parent, string Text, bool Enabled)
		{
			Button Btn = new Button();
			Btn.Text = Text;
			Btn.AutoSize = true;
			Btn.Enabled = Enabled;
			Parent.Controls.Add(Btn);
			return Btn;
		}

		/// <summary>
		/// ラベル作成
		/// </summary>
		private Label AddLbl(Control Parent, string Text)
		{
			Label Lbl = new Label();
			Lbl.Text = Text;
			Lbl.AutoSize = true;
			Lbl.Margin = new Padding(3, 8, 3, 3);
			Parent.Controls.Add(Lbl);
			return Lbl;
		}

		/// <summary>
		/// ラベル付きコンボボックス作成
		/// </summary>
		/// <param name="Data">true:"0"～"255"と"No Data"（項目番号＝値） false:"No Data"のみ（筐体用）</param>
		private ComboBox AddCmb(Control Parent, string Text, bool Data)
		{
			FlowLayoutPanel Box = new FlowLayoutPanel();
			Box.AutoSize = true;
			this.AddLbl(Box, Text);
			ComboBox Cmb = new ComboBox();
			Cmb.DropDownStyle = ComboBoxStyle.DropDownList;
			Cmb.Width = 80;
			for(int i=0;Data && i<=byte.MaxValue;i++)
			{Cmb.Items.Add(i.ToString());}
			// "No Data"は最後（File_Selectが値の設定後に消す）
			Cmb.SelectedIndex = Cmb.Items.Add("No Data");
			Box.Controls.Add(Cmb);
			Parent.Controls.Add(Box);
			return Cmb;
		}
	}
}
