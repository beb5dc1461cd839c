/*
 * Runs the rptDepositOrderSchedule report when the form loads and shows its pages in a viewer that
 * fills the maximized form. If running the report throws, only the exception message is shown and
 * the viewer stays empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

namespace TRIAL.WELLATRA.OrderPurchase
{
	/// <summary>
	/// frmDepositOrderScheduleRPT の概要の説明です。
	/// </summary>
	public class frmDepositOrderScheduleRPT : System.Windows.Forms.Form
	{
		private DataDynamics.ActiveReports.Viewer.Viewer viewer1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDepositOrderScheduleRPT()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, the one case where the designer
			// components may still be released.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.viewer1 = new DataDynamics.ActiveReports.Viewer.Viewer();
			this.SuspendLayout();
			// 
			// viewer1
			// 
			this.viewer1.BackColor = System.Drawing.SystemColors.Control;
			this.viewer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.viewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewer1.Location = new System.Drawing.Point(0, 0);
			this.viewer1.Name = "viewer1";
			this.viewer1.ReportViewer.CurrentPage = 0;
			this.viewer1.ReportViewer.MultiplePageCols = 3;
			this.viewer1.ReportViewer.MultiplePageRows = 2;
			this.viewer1.Size = new System.Drawing.Size(848, 540);
			this.viewer1.TabIndex = 0;
			this.viewer1.TableOfContents.Text = "Contents";
			this.viewer1.TableOfContents.Width = 200;
			this.viewer1.Toolbar.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.viewer1.Load += new System.EventHandler(this.viewer1_Load);
			// 
			// frmDepositOrderScheduleRPT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(848, 540);
			this.Controls.Add(this.viewer1);
			this.Cursor = System.Windows.Forms.Cursors.No;
			this.Name = "frmDepositOrderScheduleRPT";
			this.Text = "frmOrderScheduleRPT";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmDepositOrderScheduleRPT_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// レポートを実行して表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDepositOrderScheduleRPT_Load(object sender, System.EventArgs e)
		{
			try
			{
				rptDepositOrderSchedule frprt = new rptDepositOrderSchedule();
				// Run must finish before its Document is handed to the viewer, because the viewer
				// displays the pages Run produced.
				frprt.Run();

				this.viewer1.Document = frprt.Document;
				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		private void viewer1_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
