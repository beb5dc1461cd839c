/*
 * Lists reserved order schedules in a locked grid and lets the user pick one or delete one. On
 * load, a SQL script from the Script folder under the parent of the working directory is run
 * through frmDepositOrderSchedule.getDeDataTable and the result is bound to the grid.
 * Double-clicking a row copies its vendor code and dates into DepositSingleton and closes the
 * form, while the close button clears those three values. Delete runs a second script and removes
 * the active row, and WriteLog records errors and deletions in a Log folder beside the Script
 * folder.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TRIAL.WELLATRA.ClassLibrary;


namespace TRIAL.WELLATRA.OrderPurchase
{
	/// <summary>
	/// frmDepositOrderScheduleShow の概要の説明です。
	/// </summary>
	public class frmDepositOrderScheduleShow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private FarPoint.Win.Spread.SheetView fpShow_Sheet1;
		private System.Windows.Forms.Button btnClose;
		private FarPoint.Win.Spread.FpSpread fpsShowTime;
		private FarPoint.Win.Spread.SheetView fpsShowTime_Sheet1;
		/// <summary>
		/// Log 操作用
		/// </summary>
		private LogFile logWriter;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblUserName;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Trimmed column 0 text of the row picked by the last mouse-up on the grid.
		/// </summary>
		private string m_strVendorCD = string.Empty;
		/// <summary>
		/// Confirmation prompt used when the schedule's start date is still in the future.
		/// </summary>
		private string strDelete ="発注スケジュールを削除します。よろしいですか？";
		private string strDeleted = "発注スケジュールを削除しました。";
		/// <summary>
		/// タイトル
		/// </summary>
		private string strLabel = "発注スケジュール予約情報一覧";
		/// <summary>
		/// Same signature as WriteLog, so WriteLog can hand itself to Invoke when called off the UI
		/// thread.
		/// </summary>
		private delegate  void WriteLogHandler(bool isErrLog,String simpleMsg,String DetialMsg);
		
		public frmDepositOrderScheduleShow()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			string strLogPath= Directory.GetCurrentDirectory();
			// The log folder sits under the parent of the working directory, so a working
			// directory of X\bin writes to X\Log.
			this.logWriter = new LogFile(Directory.GetParent(strLogPath).FullName+"\\Log");
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.fpShow_Sheet1 = new FarPoint.Win.Spread.SheetView();
			this.btnClose = new System.Windows.Forms.Button();
			this.fpsShowTime = new FarPoint.Win.Spread.FpSpread();
			this.fpsShowTime_Sheet1 = new FarPoint.Win.Spread.SheetView();
			this.btnDelete = new System.Windows.Forms.Button();
			this.lblUserName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.fpShow_Sheet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsShowTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsShowTime_Sheet1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.Navy;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(620, 56);
			this.label1.TabIndex = 0;
			this.label1.Text = "発注スケジュール予約情報一覧";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fpShow_Sheet1
			// 
			this.fpShow_Sheet1.Reset();
			this.fpShow_Sheet1.SheetName = "";
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.btnClose.Location = new System.Drawing.Point(504, 645);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 35);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// fpsShowTime
			// 
			this.fpsShowTime.About = "1.1.0.0";
			this.fpsShowTime.AccessibleDescription = "fpsShowTime";
			this.fpsShowTime.AllowUserZoom = false;
			this.fpsShowTime.AutoClipboard = false;
			this.fpsShowTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.fpsShowTime.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
			this.fpsShowTime.Location = new System.Drawing.Point(16, 71);
			this.fpsShowTime.Name = "fpsShowTime";
			this.fpsShowTime.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
			this.fpsShowTime.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
																					 this.fpsShowTime_Sheet1});
			this.fpsShowTime.Size = new System.Drawing.Size(584, 561);
			this.fpsShowTime.TabIndex = 2;
			this.fpsShowTime.TextTipDelay = 4;
			this.fpsShowTime.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpsShowTime_CellDoubleClick);
			this.fpsShowTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fpsShowTime_MouseUp);
			// 
			// fpsShowTime_Sheet1
			// 
			this.fpsShowTime_Sheet1.Reset();
			this.fpsShowTime_Sheet1.SheetName = "Sheet1";
			// Formulas and custom names must be loaded with R1C1 reference style
			this.fpsShowTime_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
			this.fpsShowTime_Sheet1.ColumnCount = 4;
			this.fpsShowTime_Sheet1.RowCount = 0;
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 0).ColumnSpan = 2;
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 0).Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "ベンダー";
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 1).Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "ベンダー";
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 2).Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "変更日";
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 3).Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.fpsShowTime_Sheet1.ColumnHeader.Cells.Get(0, 3).Text = "戻す日";
			this.fpsShowTime_Sheet1.ColumnHeader.Columns.Default.Resizable = false;
			this.fpsShowTime_Sheet1.Columns.Default.Resizable = false;
			this.fpsShowTime_Sheet1.Columns.Get(0).BackColor = System.Drawing.Color.White;
			this.fpsShowTime_Sheet1.Columns.Get(0).Label = "ベンダー";
			this.fpsShowTime_Sheet1.Columns.Get(0).Locked = true;
			this.fpsShowTime_Sheet1.Columns.Get(0).Width = 78F;
			this.fpsShowTime_Sheet1.Columns.Get(1).BackColor = System.Drawing.Color.White;
			this.fpsShowTime_Sheet1.Columns.Get(1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
			this.fpsShowTime_Sheet1.Columns.Get(1).Label = "ベンダー";
			this.fpsShowTime_Sheet1.Columns.Get(1).Locked = true;
			this.fpsShowTime_Sheet1.Columns.Get(1).Width = 186F;
			this.fpsShowTime_Sheet1.Columns.Get(2).Label = "変更日";
			this.fpsShowTime_Sheet1.Columns.Get(2).Locked = true;
			this.fpsShowTime_Sheet1.Columns.Get(2).Width = 148F;
			this.fpsShowTime_Sheet1.Columns.Get(3).Label = "戻す日";
			this.fpsShowTime_Sheet1.Columns.Get(3).Locked = true;
			this.fpsShowTime_Sheet1.Columns.Get(3).Width = 148F;
			this.fpsShowTime_Sheet1.RowHeader.Columns.Default.Resizable = false;
			this.fpsShowTime_Sheet1.RowHeader.Rows.Default.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
			this.fpsShowTime_Sheet1.RowHeader.Visible = false;
			this.fpsShowTime_Sheet1.Rows.Default.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
			this.fpsShowTime_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// btnDelete
			// 
			this.btnDelete.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.btnDelete.Location = new System.Drawing.Point(400, 645);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(96, 35);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "削除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// lblUserName
			// 
			this.lblUserName.BackColor = System.Drawing.Color.Navy;
			this.lblUserName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.lblUserName.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblUserName.Location = new System.Drawing.Point(496, 32);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(112, 24);
			this.lblUserName.TabIndex = 4;
			this.lblUserName.Text = "山田さん";
			this.lblUserName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// frmDepositOrderScheduleShow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(612, 693);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.fpsShowTime);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(620, 720);
			this.MinimumSize = new System.Drawing.Size(620, 720);
			this.Name = "frmDepositOrderScheduleShow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "発注スケジュール予約情報一覧";
			this.Load += new System.EventHandler(this.frmDepositOrderScheduleShow_Load);
			((System.ComponentModel.ISupportInitialize)(this.fpShow_Sheet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsShowTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fpsShowTime_Sheet1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// 画面の初期化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDepositOrderScheduleShow_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Replaces the designer's placeholder text with the user name held by PubSection.
				this.lblUserName.Text =PubSection.Instance.UserName;
				//宣言
				frmDepositOrderSchedule frmDepOrderSch = new frmDepositOrderSchedule();
				DirectoryInfo di = new DirectoryInfo(Directory.GetCurrentDirectory());
				string strOrderSchedule = di.Parent.FullName+"\\Script\\getSchuduleTime.sql";
				string strSql = DBAccess.GetSQLString(strOrderSchedule);
				
				//DataTable　作成
				System.Data.DataTable dataTable = frmDepOrderSch.getDeDataTable(strSql, "GetPurCD");
				
				//DataTableを表示正しく
				fpsShowTime.DataSource = dataTable;
				
				//列幅とリサイズ禁止を設定
				SetSpread();		
			}
				//エラーが発生した場合、
			catch (Exception ex) 
			{
				// Delete is disabled after a load failure, so no delete can act on a grid that was
				// never filled.
				WriteLog(true, "発注スケジュール予約情報一覧を開くとき、エラー発生",ex.Message);
				//エラー情報を表示
				MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				//削除できません。
				this.btnDelete.Enabled=false;
			}
		}
		
		/// <summary>
		/// Reapplies after binding the widths the designer set (78, 186, 148 and 148, which sum to
		/// 560 within the 584-wide grid) and turns off resizing.
		/// </summary>
		private void SetSpread()
		{
			fpsShowTime_Sheet1.Columns.Get(0).Width = 78F;
			fpsShowTime_Sheet1.Columns.Get(1).Width = 186F;
			fpsShowTime_Sheet1.Columns.Get(2).Width = 148F;
			fpsShowTime_Sheet1.Columns.Get(3).Width = 148F;
			fpsShowTime_Sheet1.RowHeader.Columns.Default.Resizable = false;
			fpsShowTime_Sheet1.ColumnHeader.Columns.Default.Resizable = false;
			fpsShowTime_Sheet1.Columns.Default.Resizable = false;
		}
			
	  #region 画面を閉じるボタンクリック時
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Runs after Close returns and clears the selection values that a row double-click
			// would otherwise leave behind.
			DepositSingleton.Instance.strPurchaserCD= string.Empty;
			DepositSingleton.Instance.strStartDate = string.Empty;
			DepositSingleton.Instance.strEndDate = string.Empty;
		}
		#endregion 

              #region 　発注スケジュールの行をダブルクリック時
		/// <summary>
		/// Header double-clicks do nothing. For a cell, the active row is read, not the clicked
		/// cell's row, and columns 0, 2 and 3 are stored as trimmed text with no date parsing.
		/// </summary>
		private void fpsShowTime_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
		{
			//　=false  Cellの場合、
			if(e.ColumnHeader== false)
			{
				try
				{
					//　アクティブセルのインデックスを取得
					int	rowNo  = this.fpsShowTime.Sheets[0].ActiveRowIndex;

					//ベンダーCD
					string strSupplierCD = this.fpsShowTime.Sheets[0].Cells[rowNo,0].Text.ToString().Trim();
					//変更日			
					string strStartDate = this.fpsShowTime.Sheets[0].Cells[rowNo,2].Text.ToString().Trim();
					//戻す日
					string strEndDate = this.fpsShowTime.Sheets[0].Cells[rowNo,3].Text.ToString().Trim();

						DepositSingleton.Instance.strPurchaserCD = strSupplierCD;
						DepositSingleton.Instance.strStartDate = strStartDate;
						DepositSingleton.Instance.strEndDate = strEndDate;

					this.Close();
				}
					//エラーが発生した場合、
				catch (Exception ex) 
				{
					WriteLog(true, "発注スケジュール予約情報画面がエラー発生",ex.Message);
					//エラー情報を表示
					MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else
			{
						
			}
		}
		#endregion
	//行選択マークを表示
		private void fpsShowTime_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// The row-count check keeps an empty grid from being indexed by ActiveRowIndex.
				if(this.fpsShowTime.Sheets[0].Rows.Count!=0)
				{
					int	rowNo = this.fpsShowTime.Sheets[0].ActiveRowIndex;
					m_strVendorCD=this.fpsShowTime.Sheets[0].Cells[rowNo,0].Text.ToString().Trim();
					for(int i=0;i<this.fpsShowTime.Sheets[0].Rows.Count;i++)
					{
						this.fpsShowTime.Sheets[0].Rows[i].BackColor = Color.White;
					}
					// Every row is reset to white first, so only one row is ever shown in light
					// blue.
					this.fpsShowTime.Sheets[0].Rows[rowNo].BackColor = Color.FromArgb(135,206,250);
				}
			}
			catch (Exception ex) 
			{
				WriteLog(true, "発注スケジュール予約情報画面がエラー発生",ex.Message);
				//エラー情報を表示
				MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			}
			
	#region 削除クリックする行削除を実行します
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no rows the click does nothing. If the start date text cannot be parsed,
				// Convert.ToDateTime throws before any prompt appears, and the catch below reports
				// it.
				if(this.fpsShowTime.Sheets[0].Rows.Count!=0)
				{
					int	rowNo  = this.fpsShowTime.Sheets[0].ActiveRowIndex;

					//ベンダー名
					string strSupplierName = this.fpsShowTime.Sheets[0].Cells[rowNo,1].Text.ToString().Trim();
					//変更日
					string strStartDate = this.fpsShowTime.Sheets[0].Cells[rowNo,2].Text.ToString().Trim();
					//戻す日
					string strEndDate = this.fpsShowTime.Sheets[0].Cells[rowNo,3].Text.ToString().Trim();
					//ベンダーCD
					string strSupplierCD = this.fpsShowTime.Sheets[0].Cells[rowNo,0].Text.ToString().Trim();
					//ログ出力用メッセージ
					string sPutTitle = "予約スケジュール ベンダーCD：" + strSupplierCD + "  ベンダー名：" + strSupplierName +
									 "  変更期間：" +strStartDate + "～" + strEndDate +"  削除されました。";
					//比較対象日
					DateTime dt = Convert.ToDateTime(strStartDate);
					//System日付
					DateTime datNow = System.DateTime.Today;
					// Starts as No so that only an explicit OK in one of the prompts leads to a
					// delete.
					DialogResult iRet = System.Windows.Forms.DialogResult.No;
					//選択行を強調表示
					for(int i=0;i<this.fpsShowTime.Sheets[0].Rows.Count;i++)
					{
						this.fpsShowTime.Sheets[0].Rows[i].BackColor = Color.White;
					}
					this.fpsShowTime.Sheets[0].Rows[rowNo].BackColor = Color.FromArgb(135,206,250);
					//予約情報を使用していましたが、削除されます。よろしいですか？
					if (dt <= datNow)
					{
						// A start date on or before today, even one equal to today, means the
						// schedule is already in use, so this stronger warning is shown instead.
						string strprint = "その予約を使用していますが、削除してよろしいですか？";
						iRet = System.Windows.Forms.MessageBox.Show(strprint,this.strLabel,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					}
					else
						iRet = System.Windows.Forms.MessageBox.Show(this.strDelete,this.strLabel,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(iRet == DialogResult.OK)
					{
						//log出力
						WriteLog(false,"削除開始","");
						#region//発注スケジュールの予約情報を削除する
						
						DirectoryInfo di = new DirectoryInfo(Directory.GetCurrentDirectory());
						string strOrderSchedule = di.Parent.FullName+"\\Script\\deleteDepositOrdershcedle.sql";
						string strSql = DBAccess.GetSQLString(strOrderSchedule);
						// Only @supplier is substituted, with single quotes doubled, so a code O'B
						// becomes O''B. The dates play no part in the delete statement.
						strSql = strSql.Replace("@supplier",strSupplierCD.Replace("'","''"));
						
						//DB接続を実行する
						INIFile		iniFile  = new INIFile(System.IO.Directory.GetCurrentDirectory(),"setting.ini");
						// Connection settings come from setting.ini in the working directory
						// itself, not its parent, under the dbSqllive_TM key.
						DBAccess	dbAccess = new DBAccess(iniFile,"dbSqllive_TM");
						dbAccess.Open();
						try
						{
							// If this throws, finally still closes the connection. The exception
							// then reaches the outer catch, so the row stays in the grid and
							// nothing is logged as deleted.
							dbAccess.ExecuteSQL(strSql, TranType.DataAccess);
						}
						finally
						{
							dbAccess.Close();
						}
						#endregion
						// The vendor and period are written to the log only after the statement
						// succeeded.
						WriteLog(false,sPutTitle,"");
						WriteLog(false,"削除完了","");
						System.Windows.Forms.MessageBox.Show(strDeleted,strLabel,
							MessageBoxButtons.OK,
							MessageBoxIcon.Question);
						//行を削除する
						this.fpsShowTime.ActiveSheet.ActiveRow.Remove();
						//	最後の一行を削除後、削除は使用できがたい
	
							if(this.fpsShowTime.ActiveSheet.RowCount==0)
							{
								// Once the last row is gone Delete is disabled, which stops
								// ActiveRowIndex being used on an empty sheet.
								this.btnDelete.Enabled=false;
							}
					}
				}		
			}
			catch (Exception ex) 
			{
				// Covers date parse failures, script reading and database errors alike, and shows
				// the message after logging it.
				WriteLog(true, "発注スケジュール予約情報を削除するとき、エラー発生",ex.Message);
				MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
		}
		#endregion

		#region 矢印キー選択を無効
//	<summary>
//	//矢印キー選択を無効
//	</summary>
//	<param name="msg"></param>
//	<param name="keyData"></param>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			// Returning true marks arrow keys as handled before the grid sees them, so the active
			// row cannot drift away from the highlighted row that Delete acts on.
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
			
			// Every other key takes the normal command-key path.
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion
	//ログ出力
		private void WriteLog(bool isErrLog,String simpleMsg,String DetialMsg)
		{
			if(this.InvokeRequired==false)
			{
			// The log is opened and closed around each message rather than held open for the
			// form's lifetime.
			this.logWriter.Open();
			if(isErrLog)
				this.logWriter.PutLog(simpleMsg,DetialMsg);//错误日志
			else
				this.logWriter.PutLog(isErrLog,simpleMsg);//正确日志
			this.logWriter.Close();
		}
			else
			{
				WriteLogHandler writeLog = new WriteLogHandler(WriteLog);
				// Invoke blocks until the UI thread has run WriteLog again, where InvokeRequired
				// is false.
				this.Invoke(writeLog,new object[]{isErrLog,simpleMsg,DetialMsg});
			}
		}
		
	}
}
