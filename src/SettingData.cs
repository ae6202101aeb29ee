namespace CaldeRex
{
	/// <summary>
	/// ユーザー設定データ（FileDataSetの読込み順）
	/// </summary>
	public class US_DATA
	{
		public byte btPj_use;								// 使用PJ設定
		public byte[] btPj_ctl_mode = new byte[3];			// PJ方式
		public byte btLansu;								// LAN方式
		public byte btSousa_mode;							// 操作方式
		public byte btStandby;								// DC出力待機
		public byte btPower_link;							// COM出力ﾘﾝｸ
		public byte btOff;									// 終了時の動作
		public byte btPwrcon_timing;						// DC・PWRCON切替タイミング
		public byte btPj_off_mode;							// PJ終了後のDC制御
		public byte btOn_blink;								// 起動時のDC_OUT
		public byte btInchg_link;							// PJ切替時の動作
		public byte[] btOption_link = new byte[3];			// 他機器連動
		public byte btKey_lock;								// 操作ロック
		public byte[] btLast_mem = new byte[3];				// ラストメモリ
		public byte[] btIni_ch = new byte[3];				// 起動時のCH
		public byte btExt_power;							// 外部電源切クリア
		public byte btStandby_led;							// 待機状態のLED
		public byte btAll_vol_ei;							// 全音量規制
		public byte[] btOption_ctl1 = new byte[3];			// 他機器連動（自動ﾓｰﾄﾞ）
		public byte[] btSaisho_chg = new byte[3];			// 最初からchange
		public byte btOff_led;								// 終了状態のLED
		public byte[] btEnc_Lock = new byte[3];				// 操作ロック対象外
		public byte[,] btVol_ini = new byte[11,2];			// 起動時の音量初期
		public byte[,] btVol = new byte[11,2];				// 音量記憶
		public byte[] btVol_sel = new byte[11];				// 音量切替
		public byte[,] btPj_cmd = new byte[3,4];			// プロジェクタコマンド
		public byte btCh_link;								// サブ記憶
		public byte btPower_dly;							// 電源OUTディレイ
		public byte btPj_on_mode;							// PJ起動後のDC制御
		public byte[] btAna_oto_mode = new byte[3];			// ｱﾅﾛｸﾞ入力音量同時
		public byte btVol_mode;								// 音量記憶モード
		public byte btAudio_out_sel;						// 音声出力の出力元選択(末尾Lの場合)
		public byte btAudio_out_ch;							// 音声出力の出力先選択
		public byte[] btEnc_sel_ini = new byte[3];			// 入力調整適用位置
		public byte btLAN_kind;								// LAN制御方式
		public byte[] btIn_chg_auto = new byte[3];			// 入力切替え自動判別
		public byte[] btAuto_ch = new byte[3];				// 自動入力＆アナログ自動調整の設定
		public byte bLog;									// 稼動ログのｵﾝｵﾌ
		public byte[] btOff_wait = new byte[3];				// プロジェクタOFF後シャットダウン
		public byte bOff_set;								// PJOFFディレイ文追加
		public byte[] btDummy = new byte[8];				// ダミー
	}

	/// <summary>
	/// 入出力調整データ
	/// </summary>
	public class ENCDEC_DATA
	{
		public byte btOut_size;								// 出力サイズ
		public byte btOut_format;							// 出力フォーマット
		public byte btScl_aspct;							// 縦横比
		public byte btHDCP_kind;							// HDCP方式
		public byte btHDCP_mask;							// HDCPマスク
		public byte btHDCP_retry;							// HDCP再試行
		public byte btHDMI_av_out;							// HDMIアナログ　音声
		public byte[,] btSDI_out = new byte[2,2];			// SDI出力サイズ保存変数
		public byte[] btLine_gain = new byte[2];			// アナログ音声入力レベル
		public byte[] btSDI_av_out = new byte[3];			// SDIアナログ音声
		public byte[] btOver_scan = new byte[3];			// オーバースキャン
		public byte btOff_color;							// カラーオフ
		public byte btEDID_GetTime;							// EDIDデータ吸い出しタイミング
		public byte btHDMIOUT_SELECT;						// HDMI切替え有無
		public byte btHDCP_OnOff_1;							// HDCP ON/OFF変数
		public byte btHDCP_OnOff_2;
		public byte btHDCP_OnOff_3;
		public byte[] btDummy = new byte[8];				// ダミー
	}

	/// <summary>
	/// EDID設定データ
	/// </summary>
	public class EDID_DATA
	{
		public byte[] btEDID_sel = new byte[9];				// EDID選択（HDMI1～6，VGA1～3）
	}

	/// <summary>
	/// プロジェクタ設定データ（出力ごと）
	/// </summary>
	public class PJ_DATA
	{
		public byte btKansi_cd;								// 監視コード（0＝リセット中でない）
		public byte btMkcd;									// 0＝AC送る場合
		public byte[] btCmd = new byte[0];					// プロジェクタ設定ファイルの値
	}
}
