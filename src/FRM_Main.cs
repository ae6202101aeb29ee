/*
 * Loads and saves two kinds of settings files through open and save dialogs. One kind starts with
 * a header line followed by one byte value per line, filling the user, input/output adjustment and
 * EDID settings. The other kind has no header and is a plain list of byte values for one of three
 * projector outputs. Click handlers store the pressed button in NowBtn, and File_Select and
 * File_Save branch on it. Loading parses the lines in a fixed order into fresh settings objects
 * and then shows them in combo boxes through CmbLink; saving reads the combos back through CmbLink
 * and writes the values in that same order.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CaldeRex
{
	public partial class FRM_Main : System.Windows.Forms.Form
	{
		/// <summary>
		///ﾌｧｲﾙ選択
		/// </summary>
		private void File_Select()
		{
			System.Windows.Forms.DialogResult dr;
			// Holds every line after the header, or every line of a projector file, with its first
			// comma removed; the finally block empties it whether loading succeeds or fails.
			System.Collections.ArrayList FileList = new System.Collections.ArrayList();
			
			// These five buttons share one file format, so every page that has its own select
			// button loads the same .usr file; NowBtn must already be set by the click handler.
			if (NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt || NowBtn == BTN_EDID_File_Slt)
			{
				//ユーザー設定，入出力調整設定，EDID設定
				OFD_File_Slt.InitialDirectory = @"P:\ELMEVIO-7083\設定データ";				//筐体の設定ファイル保存場所
				// The filter string is "description|pattern", so the dialog lists only .usr files;
				// if NowBtn matches neither branch, the directory and filter keep whatever the
				// previous call set.
				OFD_File_Slt.Filter = @"ユーザー設定ファイル(*.usr) |*.usr";		//ファイルの拡張子
				
			}else if(NowBtn == BTN_PJ_File_Slt){
				//プロジェクタ設定
				OFD_File_Slt.InitialDirectory = @"P:\ELMEVIO-3851\設定データ";				//プロジェクタの設定ファイル保存場所
				// Projector files use their own extension and folder, and unlike .usr files they
				// carry no header line.
				OFD_File_Slt.Filter = @"プロジェクタ設定ファイル(*.elmevio) |*.elmevio";	//ファイルの拡張子
			}
			//設定ファイル選択ダイアログを初期化
			OFD_File_Slt.FileName = "";
			//各設定ファイル選択ダイアログを開く
			dr = OFD_File_Slt.ShowDialog();
			//設定ファイルが選択された場合
			if (dr == DialogResult.OK) 
			{
				
				
				//選択したファイル名を取得する
				string filename = OFD_File_Slt.FileName;
				
				//選択した設定ファイルを開く
				StreamReader RD=null;
				
				// The finally block closes the reader and clears the list on every exit, including
				// the early return after a bad header.
				try
				{
					// Reads with the system's default ANSI code page, the same encoding the save
					// methods write with, so files saved here read back the same on that machine.
					RD = new StreamReader(filename, System.Text.Encoding.Default);
					
					// Only .usr files are checked for a header; for projector files the first line
					// is already a value and goes into FileList with the rest.
					if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt || NowBtn == BTN_EDID_File_Slt)
					{
						//ユーザー設定，入出力調整設定，EDID設定
						string str_work=RD.ReadLine();
						//設定ファイルの先頭行には
						//"ELMEVIO-7083"と記載されている
						if("ELMEVIO-7083" != str_work)
						{
							// Also reached when the file is empty, since ReadLine then returns
							// null, which never equals the header text.
							System.Windows.Forms.MessageBox.Show("設定ファイル読込みに失敗しました。ファイルを確認してください。","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Stop);
							// Returning from inside the try still runs the finally block, so the
							// reader is closed and the list cleared.
							return;
						}
					}
					
					//設定ファイルを1行単位で読み込む
					string strLine;
					// ReadLine returns null only at end of file, so blank lines are kept as empty
					// strings and later fail byte.Parse.
					while ((strLine = RD.ReadLine()) != null)
					{
						//コンマがあったら消す
						int index;
						// Only the first comma on a line is removed, e.g. "12," becomes "12" and
						// "1,2" becomes "12".
						index = strLine.IndexOf(",");
						if(0 <= index)
						{
							strLine = strLine.Remove(index,1);
						}
						//配列に格納
						FileList.Add(strLine);
					}
					
					//ユーザー設定,入出力設定,EDID設定は配列から表示
					if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt || NowBtn == BTN_EDID_File_Slt)
					{
						// FileDataSet throws on a missing or non-numeric line after restoring the
						// previous settings, so the catch below reports the failure and the labels
						// are not updated.
						FileDataSet(FileList);
						//各フォームへの表示はここから
						this.LBL_File_Name.Text				= System.IO.Path.GetFileName(OFD_File_Slt.FileName);
						this.LBL_Mente_FileName.Text		= System.IO.Path.GetFileName(OFD_File_Slt.FileName);
						this.LBL_Encdec_File_Name.Text		= System.IO.Path.GetFileName(OFD_File_Slt.FileName);
						this.LBL_Set_File_Name.Text			= System.IO.Path.GetFileName(OFD_File_Slt.FileName);
						this.LBL_EDID_File_Name.Text		= System.IO.Path.GetFileName(OFD_File_Slt.FileName);
								
						
					}else if(NowBtn == BTN_PJ_File_Slt){
						//プロジェクタ設定は配列から表示
						SetPJAckFormInit();
						// Both fields are zeroed and the ack box and file label are cleared before
						// parsing, so if PJFileDataSete throws they stay that way while btCmd
						// keeps its old values.
						PJ_Data[PJNum].btKansi_cd = 0;			// 0＝リセット中でない
						PJ_Data[PJNum].btMkcd = 0;     // AC送る場合
						// Parses every line, including the first, into the currently selected
						// output's command bytes.
						PJFileDataSete(FileList);
						// Set only after a successful parse, so a failed load leaves the label
						// empty.
						this.LBL_PJ_FileName.Text           = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
					}

					//終了処理その１
					if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt || NowBtn == BTN_EDID_File_Slt)
					{
						//各設定変数を配列から代入
						UserDataSet();			// ユーザー設定
						// UserDataSet and these three calls show the loaded values by setting
						// SelectedIndex; a value at or beyond a combo's item count throws, and the
						// catch then reports failure even though the settings have already been
						// replaced.
						EncDecDataSet();		// 入出力調整設定
						SetDataSet();			// ﾄﾗｯｷﾝｸﾞ,ｽｸﾘｰﾝ,ﾌｧｲﾙを選択して下さいの設定
						EDIDDataSet();			// EDID選択
						//tracking用
						this.LBL_Tra.Text						= "";
						// Clears the tracking and screen position labels, which describe the state
						// before the new file was loaded.
						this.LBL_Scr.Text						= "";
						//表示を消去
						this.CMB_resolution.Items.Remove("No Data");
						// Remove does nothing when the item is absent, so loading a second file
						// leaves these combos as they are.
						this.CMB_scaler.Items.Remove("No Data");
						this.CMB_HDMI_edid_write.Items.Remove("No Data");
						this.CMB_VGA_edid_write.Items.Remove("No Data");
						this.CMB_Off.Items.Remove("No Data");
						this.CMB_Out1.Items.Remove("No Data");
						this.CMB_Out2.Items.Remove("No Data");
						this.CMB_Out3.Items.Remove("No Data");
						this.CMB_Lansu.Items.Remove("No Data");
						this.CMB_Ini_ch.Items.Remove("No Data");
						this.CMB_Ini_ch2.Items.Remove("No Data");
						this.CMB_Ini_ch3.Items.Remove("No Data");
						// Covers every cell of the projector command grid, whatever its two
						// dimensions are.
						for (int i=0;i<CMB_PjCmd_Ary_Out.GetLength(0);i++)
						{
							for (int j=0;j<CMB_PjCmd_Ary_Out.GetLength(1);j++)
							{
								this.CMB_PjCmd_Ary_Out[i,j].Items.Remove("No Data");
							}
						}
						this.CMB_Vol_Sel_1.Items.Remove("No Data");
						this.CMB_Vol_Sel_2.Items.Remove("No Data");
						this.CMB_Vol_Sel_3.Items.Remove("No Data");
						this.CMB_Vol_Sel_4.Items.Remove("No Data");
						this.CMB_Vol_Sel_5.Items.Remove("No Data");
						this.CMB_Vol_Sel_6.Items.Remove("No Data");
						this.CMB_Vol_Sel_7.Items.Remove("No Data");
						this.CMB_Vol_Sel_8.Items.Remove("No Data");
						this.CMB_Vol_Sel_9.Items.Remove("No Data");
						this.CMB_Vol_Sel_10.Items.Remove("No Data");
						this.CMB_Vol_Sel_11.Items.Remove("No Data");
						this.CMB_Out_size.Items.Remove("No Data");
						this.CMB_Scl_size_HDMI1_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_HDMI1_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_HDMI2_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_HDMI2_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_VGA1_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_VGA1_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_VGA2_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_VGA2_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_VIDEO1_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_VIDEO1_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_VIDEO2_Digtal.Items.Remove("No Data");
						this.CMB_Scl_size_VIDEO2_Sdi.Items.Remove("No Data");
						this.CMB_Scl_size_SDI2.Items.Remove("No Data");
						this.CMB_S_NO_VGA1.Items.Remove("No Data");
						this.CMB_S_NO_VGA2.Items.Remove("No Data");
						this.CMB_HDMI1_EDID.Items.Remove("No Data");
						this.CMB_HDMI2_EDID.Items.Remove("No Data");
						this.CMB_HDMI3_EDID.Items.Remove("No Data");
						this.CMB_HDMI4_EDID.Items.Remove("No Data");
						this.CMB_HDMI5_EDID.Items.Remove("No Data");
						this.CMB_HDMI6_EDID.Items.Remove("No Data");
						this.CMB_VGA1_EDID.Items.Remove("No Data");
						this.CMB_VGA2_EDID.Items.Remove("No Data");
						this.CMB_VGA3_EDID.Items.Remove("No Data");
						this.CMB_HDCP_mask.Items.Remove("No Data");
						this.CMB_HDMI_av_out.Items.Remove("No Data");
						this.CMB_btSDI_av_out1.Items.Remove("No Data");
						this.CMB_btSDI_av_out2.Items.Remove("No Data");
						this.CMB_btSDI_av_out3.Items.Remove("No Data");
						this.CMB_Line_gain1.Items.Remove("No Data");
						this.CMB_Line_gain2.Items.Remove("No Data");
						this.CMB_SDI_out1_1.Items.Remove("No Data");
						this.CMB_SDI_out1_2.Items.Remove("No Data");
						this.CMB_SDI_out2_1.Items.Remove("No Data");
						this.CMB_SDI_out2_2.Items.Remove("No Data");
						this.CMB_Off_color.Items.Remove("No Data");
						this.CMB_EDID_GetTime.Items.Remove("No Data");
						this.CMB_Slt_Input_adjust.Items.Remove("No Data");
						this.CMB_Audio_out_ch.Items.Remove("No Data");
						this.CMB_Off_Djgital.Items.Remove("No Data");
						this.CMB_Off_Analog.Items.Remove("No Data");
						this.CMB_Off_SDI.Items.Remove("No Data");
						//各ボタンを使用不可
						this.BTN_tracking_Up.Enabled			= false;
						// Tracking and screen position buttons are disabled after a load; nothing
						// here enables them again.
						this.BTN_tracking_Down.Enabled			= false;
						this.button1.Enabled					= false;
						this.BTN_screen_position_L.Enabled		= false;
						this.BTN_screen_position_R.Enabled		= false;
						this.button2.Enabled					= false;
						
						//設定ファイルののロードに成功しました
						System.Windows.Forms.MessageBox.Show("設定ファイル読込みに成功しました。","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}else if(NowBtn == BTN_PJ_File_Slt){
						//プロジェクタ設定は配列から代入
						PJDataSet();
						//プロジェクタ番号を入れて
						string str = (PJNum+1).ToString();
						//設定ファイルののロードに成功しました
						System.Windows.Forms.MessageBox.Show("OUT"+str+"の設定ファイル読込みに成功しました。","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}catch(Exception){
					//設定ファイルのロードに失敗しました
					System.Windows.Forms.MessageBox.Show("設定ファイル読込みに失敗しました。ファイルを確認してください。","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					
				}finally{
					// RD is still null when the StreamReader constructor itself threw, for example
					// on a missing or locked file.
					if(RD != null)
					{
						RD.Close();
					}
					// Emptied here so the next load starts from an empty list.
					FileList.Clear();
				}
				
			}
		}


		/// <summary>
		/// ﾌｧｲﾙ保存
		/// </summary>
		private void File_Save()
		{
			System.Windows.Forms.DialogResult dr;
			
			// Mirrors the button groups in File_Select, so a file saved from any of these five
			// pages holds all four settings groups.
			if (NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save || NowBtn == BTN_EDID_File_Save)
			{
				SFD_File_Save.InitialDirectory = @"P:\ELMEVIO-7083\設定データ";				//設定ファイルの保存場所
				SFD_File_Save.Filter = @"ユーザー設定ファイル(*.usr) |*.usr";		//保存するファイルの拡張子
			}else if(NowBtn == BTN_PJ_File_Save){
				SFD_File_Save.InitialDirectory = @"P:\ELMEVIO-3851\設定データ";				//設定ファイルの保存場所
				SFD_File_Save.Filter = @"プロジェクタ設定ファイル(*.elmevio) |*.elmevio";	//保存するファイルの拡張子
			}
			
			//設定ファイル保存ダイアログを初期化
			SFD_File_Save.FileName = "";
			
			//設定ファイル保存ダイアログを表示
			dr = SFD_File_Save.ShowDialog();
			
			//ファイル保存ダイアログで[OK] がクリックされた場合
			if (dr == DialogResult.OK) 
			{
				// The try covers reading the UI back into the settings, writing the file and
				// showing the values again, so any failure in those steps gives the same failure
				// message.
				try{
					// ファイル名を選択・取得する
					string filename = SFD_File_Save.FileName;
					
					// Both writers read the UI first and throw before opening the file if a combo
					// or text line is not a byte, so a failed save leaves the chosen file
					// untouched.
					if(NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save || NowBtn == BTN_EDID_File_Save)
					{
						//ユーザー用の書き込みメソッドへ
						FileDataWrite_Usr_Mnt_Encdec(filename);
					}else if(NowBtn == BTN_PJ_File_Save){
						//プロジェクタ用の書き込みメソッドへ
						FileDataWrite_PJ(filename);
					}
					//正常にファイル保存できたら、各配列に書き込んだ値を代入しておこう
					if(NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save || NowBtn == BTN_EDID_File_Save)
					{
						// Shows the just-saved values again through CmbLink, so each combo is
						// reselected from the value that was written.
						UserDataSet();//ユーザーデータ
						EncDecDataSet();//エンコーダー
						SetDataSet();//トラッキング
						EDIDDataSet();//EDID
					}else if(NowBtn == BTN_PJ_File_Save){
						//プロジェクタの場合
						PJDataSet();//プロジェクタ
					}

					//正常に書き込みできました
					System.Windows.Forms.MessageBox.Show("設定ファイル書き込みに成功しました","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
					
				}catch(Exception ){
					//書き込み失敗しました
					System.Windows.Forms.MessageBox.Show("ファイル書き込みに失敗しました。","ELMEVIO-7083コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					
				}
			}
			
		}
		
		/// <summary>
		/// <para>ファイルデータ確認</para>
		/// <para>ユーザー設定，エンコード設定，EDID設定用</para>
		/// </summary>
		/// <param name="FileList">デフォルトファイル</param>
		/// <remarks>設定ファイルに書かれている値をユーザー変数に一つずつ代入</remarks>
		private void FileDataSet(System.Collections.ArrayList FileList)
		{
			// Running position in FileList; each read advances it by one, so the read order here
			// must match the write order in FileDataWrite_Usr_Mnt_Encdec exactly.
			int i = 0;
			// 読込みに失敗した時は読込み前の設定に戻す
			US_DATA US_Old = this.US_Data;
			// The previous settings are kept here so the catch can put them back; parsing fills
			// new instances, so a failure midway never leaves the settings half loaded.
			ENCDEC_DATA EncDec_Old = this.EncDec_Data;
			EDID_DATA EDID_Old = this.EDID_Data;
			// How many lines each array field takes comes from the array sizes these new instances
			// have, so changing one size shifts every later line of the file.
			this.US_Data = new US_DATA();
			this.EncDec_Data = new ENCDEC_DATA();
			this.EDID_Data = new EDID_DATA();
			
			// byte.Parse accepts 0 to 255 with optional surrounding spaces; "256" throws
			// OverflowException and "" or "No Data" throw FormatException, and running out of
			// lines makes the ArrayList indexer throw.
			try
			{
								// ユーザーデータ
				this.US_Data.btPj_use = byte.Parse((string)FileList[i]);		i++; 								// 使用PJ設定
				// Reads one line per element, e.g. a three-element array consumes three lines.
				for(int j=0;j<this.US_Data.btPj_ctl_mode.Length;j++)
				{this.US_Data.btPj_ctl_mode[j]= byte.Parse((string)FileList[i]);i++;}							// PJ方式
				this.US_Data.btLansu = byte.Parse((string)FileList[i]); 		i++;								// LAN方式
				this.US_Data.btSousa_mode = byte.Parse((string)FileList[i]);	i++;								// 操作方式
				this.US_Data.btStandby = byte.Parse((string)FileList[i]);		i++;								// DC出力待機
				this.US_Data.btPower_link = byte.Parse((string)FileList[i]);	i++;								// COM出力ﾘﾝｸ
				this.US_Data.btOff = byte.Parse((string)FileList[i]);			i++;								// 終了時の動作
				this.US_Data.btPwrcon_timing = byte.Parse((string)FileList[i]); i++;								// DC・PWRCON切替タイミング
				this.US_Data.btPj_off_mode = byte.Parse((string)FileList[i]);	i++;								// PJ終了後のDC制御
				this.US_Data.btOn_blink = byte.Parse((string)FileList[i]);		i++;								// 起動時のDC_OUT
				this.US_Data.btInchg_link = byte.Parse((string)FileList[i]); 	i++;								// PJ切替時の動作
				for(int j=0;j<this.US_Data.btOption_link.Length;j++)
				{ this.US_Data.btOption_link[j]= byte.Parse((string)FileList[i]);i++;}							// 他機器連動
				this.US_Data.btKey_lock = byte.Parse((string)FileList[i]);		i++;								// 操作ロック
				for(int j=0;j<this.US_Data.btLast_mem.Length;j++)
				{ this.US_Data.btLast_mem[j]= byte.Parse((string)FileList[i]);i++;}								// ラストメモリ
				for(int j=0;j<this.US_Data.btIni_ch.Length;j++)
				{ this.US_Data.btIni_ch[j]= byte.Parse((string)FileList[i]);i++;}								// 起動時のCH
				this.US_Data.btExt_power = byte.Parse((string)FileList[i]); 	i++;								// 外部電源切クリア
				this.US_Data.btStandby_led = byte.Parse((string)FileList[i]);	i++;								// 待機状態のLED
				this.US_Data.btAll_vol_ei = byte.Parse((string)FileList[i]);	i++;								// 全音量規制
				for(int j=0;j<this.US_Data.btOption_ctl1.Length;j++)
				{ this.US_Data.btOption_ctl1[j]= byte.Parse((string)FileList[i]);i++;}							// 他機器連動（自動ﾓｰﾄﾞ）
				for(int j=0;j<this.US_Data.btSaisho_chg.Length;j++)
				{ this.US_Data.btSaisho_chg[j]= byte.Parse((string)FileList[i]);i++;}							// 最初からchange
				this.US_Data.btOff_led = byte.Parse((string)FileList[i]);		i++;								// 終了状態のLED
				for(int j=0;j<this.US_Data.btEnc_Lock.Length;j++)
				{ this.US_Data.btEnc_Lock[j]= byte.Parse((string)FileList[i]);i++;}								// 操作ロック対象外
				// Two-dimensional arrays are read row by row with the last index changing fastest,
				// which is also the order in which foreach over an Array returns elements when
				// FileDataWrite writes them.
				for(int j=0;j<this.US_Data.btVol_ini.GetLength(0);j++)
				{for(int k=0;k<this.US_Data.btVol_ini.GetLength(1);k++)
				{ this.US_Data.btVol_ini[j,k]= byte.Parse((string)FileList[i]);i++;}}							// 起動時の音量初期
				for(int j=0;j<this.US_Data.btVol.GetLength(0);j++)
				{for(int k=0;k<this.US_Data.btVol.GetLength(1);k++)
				{ this.US_Data.btVol[j,k]= byte.Parse((string)FileList[i]);i++;}}								// 音量記憶
				for(int j=0;j<this.US_Data.btVol_sel.Length;j++)
				{ this.US_Data.btVol_sel[j]= byte.Parse((string)FileList[i]);i++;}								// 音量切替
				for(int j=0;j<this.US_Data.btPj_cmd.GetLength(0);j++)
				{for(int k=0;k<this.US_Data.btPj_cmd.GetLength(1);k++)
				{ this.US_Data.btPj_cmd[j,k]= byte.Parse((string)FileList[i]);i++;}}							// プロジェクタコマンド
				this.US_Data.btCh_link = byte.Parse((string)FileList[i]);		i++;								// サブ記憶
				this.US_Data.btPower_dly = byte.Parse((string)FileList[i]);		i++;								// 電源OUTディレイ
				this.US_Data.btPj_on_mode = byte.Parse((string)FileList[i]);	i++;								// PJ起動後のDC制御
				for(int j=0;j<this.US_Data.btAna_oto_mode.Length;j++)
				{this.US_Data.btAna_oto_mode[j] = byte.Parse((string)FileList[i]);i++;}							// ｱﾅﾛｸﾞ入力音量同時
				this.US_Data.btVol_mode = byte.Parse((string)FileList[i]); 		i++;								// 音量記憶モード
				this.US_Data.btAudio_out_sel = byte.Parse((string)FileList[i]);	i++;								// 音声出力の出力元選択(末尾Lの場合)
				this.US_Data.btAudio_out_ch = byte.Parse((string)FileList[i]);	i++;								// 音声出力の出力先選択
				for(int j=0;j<this.US_Data.btEnc_sel_ini.Length;j++)
				{this.US_Data.btEnc_sel_ini[j]=byte.Parse((string)FileList[i]);i++;}							// 入力調整適用位置
				this.US_Data.btLAN_kind = byte.Parse((string)FileList[i]);		i++;								// LAN制御方式
				for(int j=0;j<this.US_Data.btIn_chg_auto.Length;j++)
				{this.US_Data.btIn_chg_auto[j]=byte.Parse((string)FileList[i]);i++;}							// 入力切替え自動判別				
				for(int j=0;j<this.US_Data.btAuto_ch.Length;j++)
				{this.US_Data.btAuto_ch[j] =byte.Parse((string)FileList[i]);i++;}								// 自動入力＆アナログ自動調整の設定
				this.US_Data.bLog = byte.Parse((string)FileList[i]);			i++;								// 稼動ログのｵﾝｵﾌ
				for(int j=0;j<this.US_Data.btOff_wait.Length;j++)
				{ this.US_Data.btOff_wait[j]= byte.Parse((string)FileList[i]);i++;}								// プロジェクタOFF後シャットダウン
				this.US_Data.bOff_set = byte.Parse((string)FileList[i]);		i++;								// PJOFFディレイ文追加
				// Padding values are still read so that the input/output adjustment values that
				// follow start at the right line.
				for(int j=0;j<US_Data.btDummy.Length;j++)
				{US_Data.btDummy[j]=byte.Parse((string)FileList[i]);i++;}										

				// 入出力調整データ
				this.EncDec_Data.btOut_size = byte.Parse((string)FileList[i]);			i++;					//出力サイズ
				// The input/output adjustment values follow immediately after the user padding,
				// with no separator line.
				this.EncDec_Data.btOut_format = byte.Parse((string)FileList[i]);		i++;					//出力フォーマット
				this.EncDec_Data.btScl_aspct = byte.Parse((string)FileList[i]);			i++;					//縦横比
				this.EncDec_Data.btHDCP_kind = byte.Parse((string)FileList[i]);			i++;					//HDCP方式
				this.EncDec_Data.btHDCP_mask = byte.Parse((string)FileList[i]);			i++;					//HDCPマスク
				this.EncDec_Data.btHDCP_retry = byte.Parse((string)FileList[i]);		i++;					//HDCP再試行
				this.EncDec_Data.btHDMI_av_out = byte.Parse((string)FileList[i]);		i++;					//HDMIアナログ　音声
				// Same row-by-row order as the other two-dimensional arrays, matching how
				// FileDataWrite writes them.
				for(int j=0;j<this.EncDec_Data.btSDI_out.GetLength(0);j++)//SDI出力
				{for(int k=0;k<this.EncDec_Data.btSDI_out.GetLength(1);k++)
				{ this.EncDec_Data.btSDI_out[j,k]= byte.Parse((string)FileList[i]);i++;}}						//SDI出力サイズ保存変数
				for(int j=0;j<this.EncDec_Data.btLine_gain.Length;j++)									
				{ this.EncDec_Data.btLine_gain[j]= byte.Parse((string)FileList[i]);i++;}						//アナログ音声入力レベル
				for(int j=0;j<EncDec_Data.btSDI_av_out.Length;j++)	
				{ this.EncDec_Data.btSDI_av_out[j]= byte.Parse((string)FileList[i]);i++;}						//SDIアナログ音声
				for(int j=0;j<this.EncDec_Data.btOver_scan.Length;j++)									
				{ this.EncDec_Data.btOver_scan[j]= byte.Parse((string)FileList[i]);i++;}						//オーバースキャン
				this.EncDec_Data.btOff_color = byte.Parse((string)FileList[i]);			i++;					//カラーオフ
				this.EncDec_Data.btEDID_GetTime = byte.Parse((string)FileList[i]);		i++;					//EDIDデータ吸い出しタイミング
				this.EncDec_Data.btHDMIOUT_SELECT = byte.Parse((string)FileList[i]);	i++;					//HDMI切替え有無
				this.EncDec_Data.btHDCP_OnOff_1 = byte.Parse((string)FileList[i]);		i++;					//HDCP ON/OFF変数
				this.EncDec_Data.btHDCP_OnOff_2 = byte.Parse((string)FileList[i]);		i++;					
				this.EncDec_Data.btHDCP_OnOff_3 = byte.Parse((string)FileList[i]);		i++;					
				// After the EDID selections that follow, any extra lines in the file are ignored,
				// because no check is made that FileList has been fully consumed.
				for(int j=0;j<EncDec_Data.btDummy.Length;j++)
				{EncDec_Data.btDummy[j]=byte.Parse((string)FileList[i]);i++;}									//ダミー

				//EDID
				for(int j=0;j<EDID_Data.btEDID_sel.Length;j++)
				{EDID_Data.btEDID_sel[j]=byte.Parse((string)FileList[i]);i++;}									//EDID選択		

			}catch(Exception ex){
				// All three are restored together, so a file failing in the EDID part also leaves
				// the user and input/output settings as they were before.
				this.US_Data = US_Old;
				this.EncDec_Data = EncDec_Old;
				this.EDID_Data = EDID_Old;
				//メインフォームへcatchを渡す
				throw ex;
			}
		}
		
		
		
		private void MenteFileDataSete()
		{}

		private void EncdecFileDataSet(System.Collections.ArrayList FileList)
		{}

		/// <summary>
		/// Set by the select and save click handlers just before they call File_Select or
		/// File_Save, which decide which file kind to handle by comparing it with specific buttons.
		/// </summary>
		private System.Windows.Forms.Button NowBtn;										// 押されたボタン
		/// <summary>
		/// Some fields are shown in combos; the rest change only when a .usr file is loaded and are
		/// written back as they are when saving.
		/// </summary>
		private US_DATA US_Data = new US_DATA();										// ユーザー設定
		private ENCDEC_DATA EncDec_Data = new ENCDEC_DATA();							// 入出力調整設定
		private EDID_DATA EDID_Data = new EDID_DATA();									// EDID設定
		/// <summary>
		/// One entry per output; PJNum selects which one the projector load, save and display
		/// methods work on.
		/// </summary>
		private PJ_DATA[] PJ_Data = {new PJ_DATA(), new PJ_DATA(), new PJ_DATA()};		// プロジェクタ設定（OUT1～OUT3）
		/// <summary>
		/// Taken from CMB_PJ_Out.SelectedIndex, so it must stay between 0 and 2 to index PJ_Data.
		/// </summary>
		private int PJNum = 0;															// 選択中の出力（0＝OUT1）

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FRM_Main()
		{
			// Creates the controls that every other method here reads and writes, so it must run
			// first.
			InitializeComponent();
		}

		/// <summary>
		/// ﾌｧｲﾙ選択ボタン（全ページ共通）
		/// </summary>
		private void BTN_File_Slt_Click(object sender, EventArgs e)
		{
			// Several buttons share this handler, and the sender tells File_Select which file kind
			// and page it is working for.
			NowBtn = (System.Windows.Forms.Button)sender;
			File_Select();
		}

		/// <summary>
		/// ﾌｧｲﾙ保存ボタン（全ページ共通）
		/// </summary>
		private void BTN_File_Save_Click(object sender, EventArgs e)
		{
			// Same pattern as the select handler: File_Save branches on the stored button.
			NowBtn = (System.Windows.Forms.Button)sender;
			File_Save();
		}

		/// <summary>
		/// プロジェクタの出力選択：選んだ出力の設定を表示
		/// </summary>
		private void CMB_PJ_Out_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1, which a ComboBox reports when nothing is selected, would make the
			// PJ_Data lookups below throw.
			PJNum = this.CMB_PJ_Out.SelectedIndex;
			// Clears the ack box and file label before showing the newly selected output's stored
			// commands.
			SetPJAckFormInit();
			PJDataSet();
		}

		/// <summary>
		/// コンボボックスと値の受け渡し
		/// </summary>
		/// <param name="Show">true:値を表示（項目番号＝値） false:表示を値に取込</param>
		private static void CmbLink(System.Windows.Forms.ComboBox Cmb, ref byte Value, bool Show)
		{
			// Shows by item position but reads back from the displayed text, so a round trip only
			// works when each item's text is its own index, e.g. the fourth item reads "3".
			if(Show)
			{
				// Throws ArgumentOutOfRangeException when Value is not below the combo's item
				// count.
				Cmb.SelectedIndex = Value;
			}else{
				// Fails with FormatException while the combo still shows "No Data" or any other
				// non-numeric text; because Value is passed by ref, the result goes straight into
				// the settings field or array element.
				Value = byte.Parse(Cmb.Text);
			}
		}

		/// <summary>
		/// ユーザー設定の表示（Show=false:表示を取込）
		/// </summary>
		private void UserDataSet(bool Show = true)
		{
			// Only these fields have combos; the others keep the values from the last load when
			// saving.
			CmbLink(this.CMB_Out1, ref this.US_Data.btPj_ctl_mode[0], Show);			// PJ方式
			CmbLink(this.CMB_Out2, ref this.US_Data.btPj_ctl_mode[1], Show);
			CmbLink(this.CMB_Out3, ref this.US_Data.btPj_ctl_mode[2], Show);
			CmbLink(this.CMB_Lansu, ref this.US_Data.btLansu, Show);					// LAN方式
			CmbLink(this.CMB_Off, ref this.US_Data.btOff, Show);						// 終了時の動作
			CmbLink(this.CMB_Ini_ch, ref this.US_Data.btIni_ch[0], Show);				// 起動時のCH
			CmbLink(this.CMB_Ini_ch2, ref this.US_Data.btIni_ch[1], Show);
			CmbLink(this.CMB_Ini_ch3, ref this.US_Data.btIni_ch[2], Show);
			CmbLink(this.CMB_Audio_out_ch, ref this.US_Data.btAudio_out_ch, Show);		// 音声出力の出力先選択
			CmbLink(this.CMB_Vol_Sel_1, ref this.US_Data.btVol_sel[0], Show);			// 音量切替
			CmbLink(this.CMB_Vol_Sel_2, ref this.US_Data.btVol_sel[1], Show);
			CmbLink(this.CMB_Vol_Sel_3, ref this.US_Data.btVol_sel[2], Show);
			CmbLink(this.CMB_Vol_Sel_4, ref this.US_Data.btVol_sel[3], Show);
			CmbLink(this.CMB_Vol_Sel_5, ref this.US_Data.btVol_sel[4], Show);
			CmbLink(this.CMB_Vol_Sel_6, ref this.US_Data.btVol_sel[5], Show);
			CmbLink(this.CMB_Vol_Sel_7, ref this.US_Data.btVol_sel[6], Show);
			CmbLink(this.CMB_Vol_Sel_8, ref this.US_Data.btVol_sel[7], Show);
			CmbLink(this.CMB_Vol_Sel_9, ref this.US_Data.btVol_sel[8], Show);
			CmbLink(this.CMB_Vol_Sel_10, ref this.US_Data.btVol_sel[9], Show);
			CmbLink(this.CMB_Vol_Sel_11, ref this.US_Data.btVol_sel[10], Show);
			// The projector command combo grid maps cell for cell onto btPj_cmd[i,j], so both need
			// the same dimensions.
			for (int i=0;i<CMB_PjCmd_Ary_Out.GetLength(0);i++)
			{for (int j=0;j<CMB_PjCmd_Ary_Out.GetLength(1);j++)
			{CmbLink(this.CMB_PjCmd_Ary_Out[i,j], ref this.US_Data.btPj_cmd[i,j], Show);}}	// プロジェクタコマンド
		}

		/// <summary>
		/// 入出力調整設定の表示（Show=false:表示を取込）
		/// </summary>
		private void EncDecDataSet(bool Show = true)
		{
			// The output format and aspect fields of the same settings object are linked
			// separately by SetDataSet.
			CmbLink(this.CMB_Out_size, ref this.EncDec_Data.btOut_size, Show);			// 出力サイズ
			CmbLink(this.CMB_HDCP_mask, ref this.EncDec_Data.btHDCP_mask, Show);		// HDCPマスク
			CmbLink(this.CMB_HDMI_av_out, ref this.EncDec_Data.btHDMI_av_out, Show);	// HDMIアナログ　音声
			CmbLink(this.CMB_btSDI_av_out1, ref this.EncDec_Data.btSDI_av_out[0], Show);	// SDIアナログ音声
			CmbLink(this.CMB_btSDI_av_out2, ref this.EncDec_Data.btSDI_av_out[1], Show);
			CmbLink(this.CMB_btSDI_av_out3, ref this.EncDec_Data.btSDI_av_out[2], Show);
			CmbLink(this.CMB_Line_gain1, ref this.EncDec_Data.btLine_gain[0], Show);	// アナログ音声入力レベル
			CmbLink(this.CMB_Line_gain2, ref this.EncDec_Data.btLine_gain[1], Show);
			CmbLink(this.CMB_SDI_out1_1, ref this.EncDec_Data.btSDI_out[0,0], Show);	// SDI出力サイズ
			CmbLink(this.CMB_SDI_out1_2, ref this.EncDec_Data.btSDI_out[0,1], Show);
			CmbLink(this.CMB_SDI_out2_1, ref this.EncDec_Data.btSDI_out[1,0], Show);
			CmbLink(this.CMB_SDI_out2_2, ref this.EncDec_Data.btSDI_out[1,1], Show);
			CmbLink(this.CMB_Off_color, ref this.EncDec_Data.btOff_color, Show);		// カラーオフ
			CmbLink(this.CMB_EDID_GetTime, ref this.EncDec_Data.btEDID_GetTime, Show);	// EDIDデータ吸い出しタイミング
		}

		/// <summary>
		/// ﾄﾗｯｷﾝｸﾞ・ｽｸﾘｰﾝ画面の表示（Show=false:表示を取込）
		/// </summary>
		private void SetDataSet(bool Show = true)
		{
			// Both values belong to the input/output adjustment settings even though they are
			// shown on the tracking and screen page.
			CmbLink(this.CMB_resolution, ref this.EncDec_Data.btOut_format, Show);		// 出力フォーマット
			CmbLink(this.CMB_scaler, ref this.EncDec_Data.btScl_aspct, Show);			// 縦横比
		}

		/// <summary>
		/// EDID選択の表示（Show=false:表示を取込）
		/// </summary>
		private void EDIDDataSet(bool Show = true)
		{
			// Nine combos map to EDID selections 0 to 8; any further elements are only loaded and
			// saved, never shown.
			CmbLink(this.CMB_HDMI1_EDID, ref this.EDID_Data.btEDID_sel[0], Show);
			CmbLink(this.CMB_HDMI2_EDID, ref this.EDID_Data.btEDID_sel[1], Show);
			CmbLink(this.CMB_HDMI3_EDID, ref this.EDID_Data.btEDID_sel[2], Show);
			CmbLink(this.CMB_HDMI4_EDID, ref this.EDID_Data.btEDID_sel[3], Show);
			CmbLink(this.CMB_HDMI5_EDID, ref this.EDID_Data.btEDID_sel[4], Show);
			CmbLink(this.CMB_HDMI6_EDID, ref this.EDID_Data.btEDID_sel[5], Show);
			CmbLink(this.CMB_VGA1_EDID, ref this.EDID_Data.btEDID_sel[6], Show);
			CmbLink(this.CMB_VGA2_EDID, ref this.EDID_Data.btEDID_sel[7], Show);
			CmbLink(this.CMB_VGA3_EDID, ref this.EDID_Data.btEDID_sel[8], Show);
		}

		/// <summary>
		/// 値を一行に一つ書く（配列は要素順、二次元配列は行ごと）
		/// </summary>
		private static void FileDataWrite(StreamWriter WR, params object[] Data)
		{
			// Arguments are written in the order given; a non-array argument writes its ToString
			// form, e.g. the byte 7 becomes the line "7".
			foreach(object o in Data)
			{
				// Each element is unboxed as a byte, so every array passed here must be a byte
				// array; two-dimensional arrays come out row by row.
				if(o is Array)
				{foreach(byte b in (Array)o){WR.WriteLine(b);}}
				else
				{WR.WriteLine(o);}
			}
		}

		/// <summary>
		/// <para>ファイル書き込み</para>
		/// <para>ユーザー設定，エンコード設定，EDID設定用</para>
		/// </summary>
		/// <param name="filename">保存するファイル</param>
		/// <remarks>各フォームの表示を取り込み、FileDataSetと同じ順に書く</remarks>
		private void FileDataWrite_Usr_Mnt_Encdec(string filename)
		{
			//各フォームの表示を取込（"No Data"のままなら例外）
			UserDataSet(false);
			// The four pull calls run before the StreamWriter is created, so a non-numeric combo
			// stops the save with no file written, but fields already pulled keep their new
			// values.
			EncDecDataSet(false);
			SetDataSet(false);
			EDIDDataSet(false);
			// Passing false for append overwrites any existing file at that path.
			StreamWriter WR = new StreamWriter(filename, false, System.Text.Encoding.Default);
			// The finally block closes the writer whether or not a write fails, which also flushes
			// what was written.
			try
			{
				//先頭行はFile_Selectが確認する
				WR.WriteLine("ELMEVIO-7083");
				// ユーザーデータ
				FileDataWrite(WR, US_Data.btPj_use, US_Data.btPj_ctl_mode, US_Data.btLansu, US_Data.btSousa_mode, US_Data.btStandby,
					US_Data.btPower_link, US_Data.btOff, US_Data.btPwrcon_timing, US_Data.btPj_off_mode, US_Data.btOn_blink,
					US_Data.btInchg_link, US_Data.btOption_link, US_Data.btKey_lock, US_Data.btLast_mem, US_Data.btIni_ch,
					US_Data.btExt_power, US_Data.btStandby_led, US_Data.btAll_vol_ei, US_Data.btOption_ctl1, US_Data.btSaisho_chg,
					US_Data.btOff_led, US_Data.btEnc_Lock, US_Data.btVol_ini, US_Data.btVol, US_Data.btVol_sel, US_Data.btPj_cmd,
					US_Data.btCh_link, US_Data.btPower_dly, US_Data.btPj_on_mode, US_Data.btAna_oto_mode, US_Data.btVol_mode,
					US_Data.btAudio_out_sel, US_Data.btAudio_out_ch, US_Data.btEnc_sel_ini, US_Data.btLAN_kind, US_Data.btIn_chg_auto,
					US_Data.btAuto_ch, US_Data.bLog, US_Data.btOff_wait, US_Data.bOff_set, US_Data.btDummy);
				// 入出力調整データ
				FileDataWrite(WR, EncDec_Data.btOut_size, EncDec_Data.btOut_format, EncDec_Data.btScl_aspct, EncDec_Data.btHDCP_kind,
					EncDec_Data.btHDCP_mask, EncDec_Data.btHDCP_retry, EncDec_Data.btHDMI_av_out, EncDec_Data.btSDI_out,
					EncDec_Data.btLine_gain, EncDec_Data.btSDI_av_out, EncDec_Data.btOver_scan, EncDec_Data.btOff_color,
					EncDec_Data.btEDID_GetTime, EncDec_Data.btHDMIOUT_SELECT, EncDec_Data.btHDCP_OnOff_1, EncDec_Data.btHDCP_OnOff_2,
					EncDec_Data.btHDCP_OnOff_3, EncDec_Data.btDummy);
				//EDID
				FileDataWrite(WR, EDID_Data.btEDID_sel);
			}finally{
				WR.Close();
			}
		}

		/// <summary>
		/// プロジェクタ設定の表示を消去
		/// </summary>
		private void SetPJAckFormInit()
		{
			// Used before showing another output's commands and at the start of a projector file
			// load.
			this.TXT_PJ_Ack.Text = "";
			this.LBL_PJ_FileName.Text = "";
		}

		/// <summary>
		/// プロジェクタ設定ファイルの値を選択中の出力へ代入
		/// </summary>
		/// <remarks>全行が値になってから代入（数値でない行は例外）</remarks>
		private void PJFileDataSete(System.Collections.ArrayList FileList)
		{
			// Builds the whole array before assigning it, so a bad line throws and leaves the
			// output's previous commands in place; an empty list gives a zero-length array.
			byte[] Cmd = new byte[FileList.Count];
			for(int i=0;i<Cmd.Length;i++)
			{Cmd[i] = byte.Parse((string)FileList[i]);}
			// Replaces the array instead of writing into it, so the array length follows the line
			// count of the file or text box.
			PJ_Data[PJNum].btCmd = Cmd;
		}

		/// <summary>
		/// 選択中の出力のプロジェクタ設定を表示（一行に一つ）
		/// </summary>
		private void PJDataSet()
		{
			// One text line per stored byte in decimal, e.g. bytes 1 and 20 show as the lines "1"
			// and "20".
			string[] Lines = new string[PJ_Data[PJNum].btCmd.Length];
			for(int i=0;i<Lines.Length;i++)
			{Lines[i] = PJ_Data[PJNum].btCmd[i].ToString();}
			// Showing values parsed by byte.Parse means saving and reloading turns text like " 7"
			// into "7".
			this.TXT_PJ_Ack.Lines = Lines;
		}

		/// <summary>
		/// プロジェクタ設定ファイル書き込み（表示を取り込み、見出し行なしで一行に一つ）
		/// </summary>
		/// <param name="filename">保存するファイル</param>
		private void FileDataWrite_PJ(string filename)
		{
			// Reads the text box into the selected output's btCmd first; an empty line, such as
			// the one after a trailing line break, throws FormatException before the file is
			// opened.
			PJFileDataSete(new System.Collections.ArrayList(this.TXT_PJ_Ack.Lines));
			// Overwrites the chosen file, using the same encoding File_Select reads with.
			StreamWriter WR = new StreamWriter(filename, false, System.Text.Encoding.Default);
			try
			{
				// No header is written, which matches File_Select taking every line of a projector
				// file as data.
				FileDataWrite(WR, PJ_Data[PJNum].btCmd);
			}finally{
				WR.Close();
			}
		}
		
	}
}
