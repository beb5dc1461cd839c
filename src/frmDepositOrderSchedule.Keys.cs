using System;
using System.Windows.Forms;
using TRE.Extensions;
using TRIAL.WELLATRA.ClassLibrary;

namespace TRIAL.WELLATRA.OrderPurchase
{
	/// <summary>
	/// frmDepositOrderSchedule の概要の説明です。
	/// </summary>
	public partial class frmDepositOrderSchedule : System.Windows.Forms.Form
	{
		private delegate  void WriteLogHandler(bool isErrLog,String simpleMsg,String DetialMsg);
		#region ボタン選択（矢印）
//	<summary>
//	//矢印キー選択を無効
//	</summary>
//	<param name="msg"></param>
//	<param name="keyData"></param>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			// Returning true consumes the four arrow keys before any control sees them, so arrows
			// never move focus or selection here. Every other key goes on to the base handler.
			switch(keyData)
			{
				case Keys.Left :
				{
					//矢印キー "←" の場合                              
					return true;
				}
				case Keys.Right :
				{
					//矢印キー "→" の場合
					return true;
				}
				case Keys.Up :
				{
					//矢印キー "↑" の場合
					return true;
				}
				case Keys.Down :
				{
					//矢印キー "↓" の場合
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
//	<summary>
//	//仕入先CD変更時、空の場合は初期化する
//	</summary>
//	<param name="sender"></param>
//	<param name="e"></param>
		private void txtPurchaserCD_TextChanged(object sender, System.EventArgs e)
		{
			//「仕入先CD」が空の場合、
			if (this.txtPurchaserCD.Text == String.Empty)
			{
				//仕入先の情報を初期化
				frmDepositOrderScheduleIni();
				
				//ログイン区分を選択不可にする
				this.txtLoginType.Enabled =false;
			}
		}
//	<summary>
//	//仕入先CDがフォーカスを失う時、（未入力の場合、そこで空白になる）
//	</summary>
//	<param name="sender"></param>
//	<param name="e"></param>
		private void txtPurchaserCD_Leave(object sender, System.EventArgs e)
		{
			//仕入先CDが未入力の場合、そこで空白になる
			if (this.txtPurchaserCD.Text.Length == 0)
				this.txtPurchaserCD.Focus();
		}
		#endregion
//	<summary>
//	//回数が数値でない場合、クリアする
//	</summary>
//	<param name="sender"></param>
//	<param name="e"></param>
		private void cboTimes_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Only whether the conversion succeeds matters, and the result is discarded. Empty
				// text, non-numeric text or a number outside the Int16 range (-32768 to 32767)
				// throws.
				Convert.ToInt16(this.cboTimes.Text);
			}
			catch 
			{
				// For example, "40000" or "abc" is cleared on leaving the box.
				cboTimes.Text = "";
			}
		}
	}
}
