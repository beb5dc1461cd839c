/*
 * Event handlers and helpers for a deposit order schedule form. The code boxes accept only digits.
 * On leave or validation each code is normalised and looked up in a table of the shared DataSet
 * ds, and the matching combo box is set or cleared. Clicking a row in the fpsShow grid highlights
 * it, and getInfo copies that row's order type and codes into the m_ fields. btnDelete_Click reads
 * those same fields, converts them to integers and passes them as sp_OrderSchedulesDelete
 * parameters, so getInfo must run first. The date boxes check start and end dates against today
 * and against each other, and WriteLog records progress from any thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using TRIAL.WELLATRA.ClassLibrary;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Drawing.Printing;
using System.Data;


namespace TRIAL.WELLATRA.OrderPurchase {
	public partial class frmDepositOrderSchedule : System.Windows.Forms.Form {
		
		/// <summary>
		/// Reloads the order data only when this weekday button ends up checked and a purchaser
		/// code is present. Column widths are reapplied after each reload. The six handlers below
		/// follow the same pattern.
		/// </summary>
		private void rbtnOrderWeekday1_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday1.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}
		private void rbtnOrderWeekday2_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday2.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}		
		}

		private void rbtnOrderWeekday3_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday3.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}

		private void rbtnOrderWeekday4_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday4.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}

		private void rbtnOrderWeekday5_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday5.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}

		private void rbtnOrderWeekday6_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday6.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}

		private void rbtnOrderWeekday7_Click(object sender, System.EventArgs e) {
			if (this.rbtnOrderWeekday7.Checked && cboPurchaserCD.Text.ToString().Trim()!=""){
				this.funOrderSelect();
				this.fpspreadformat();
			}
		}

		/// <summary>
		/// Runs only when the list has at least one row. Both the login type index and the checked
		/// weekday pass through getTypeIndex before funUpdataSchedule receives them, so the raw
		/// field values are never used directly.
		/// </summary>
		private void fpnouhinnList_Click(object sender, System.EventArgs e) {		
			if(fpnouhinnList.Sheets[0].RowCount>=1) {
				int intWeek;
				int intTypeIndex=getTypeIndex(intLoginTypeIndex);
				intWeek=getTypeIndex(intChkWeekDay);
				funUpdataSchedule(intWeek,intTypeIndex);
			}
		}

		/// <summary>
		/// Fixed pixel widths for the first eleven grid columns. Every reload path in this file
		/// calls this after funOrderSelect so the layout stays the same.
		/// </summary>
		private void fpspreadformat(){
			this.fpsShow.ActiveSheet.Columns[0].Width=40;
			this.fpsShow.ActiveSheet.Columns[1].Width=140;
			this.fpsShow.ActiveSheet.Columns[2].Width=188;
			this.fpsShow.ActiveSheet.Columns[3].Width=25;
			this.fpsShow.ActiveSheet.Columns[4].Width=55;
			this.fpsShow.ActiveSheet.Columns[5].Width=55;
			this.fpsShow.ActiveSheet.Columns[6].Width=55;
			this.fpsShow.ActiveSheet.Columns[7].Width=55;
			this.fpsShow.ActiveSheet.Columns[8].Width=55;
			this.fpsShow.ActiveSheet.Columns[9].Width=55;
			this.fpsShow.ActiveSheet.Columns[10].Width=55;
		}
	
		/// <summary>
		/// When called from a non-UI thread, Invoke marshals the call back onto the form's thread
		/// and waits for it, so logWriter is only used on the UI thread. Each call opens, writes
		/// and closes the log. Info entries use the overload that takes the flag and the short
		/// message, so DetialMsg is dropped when isErrLog is false.
		/// </summary>
		private void WriteLog(bool isErrLog,string simpleMsg,string DetialMsg){
			//ThreadSafe
			if(this.InvokeRequired){
				WriteLogHandler handler = new WriteLogHandler(WriteLog);
				base.Invoke(handler,new object[]{isErrLog,simpleMsg,DetialMsg});
			}else{
				this.logWriter.Open();
				if(isErrLog)
					this.logWriter.PutLog(simpleMsg,DetialMsg);
				else
					this.logWriter.PutLog(isErrLog,simpleMsg);
				this.logWriter.Close();
			}
		}

		/// <summary>
		/// Setting Handled to true discards the key. Only digits, backspace (char 8) and Enter get
		/// through to the combo box.
		/// </summary>
		private void cboTimes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
				if(((e.KeyChar>='0')&&(e.KeyChar<='9'))||(e.KeyChar==8)||(e.KeyChar=='\r'))
					e.Handled=false;
				else
					e.Handled = true;		
		}

		private void cboNumberOfTimes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(((e.KeyChar>='0')&&(e.KeyChar<='9'))||(e.KeyChar==8)||(e.KeyChar=='\r'))
				e.Handled=false;
			else
				e.Handled = true;
			// Enter is allowed through and also moves focus to the grid.
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		private void txtDepCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Enter is not in the allowed set, so the box never receives it. The check below still
			// moves focus to the grid when Enter is pressed.
			if((e.KeyChar>='0')&&(e.KeyChar<='9')||(e.KeyChar==8))
				e.Handled=false;
			else
				e.Handled = true;	
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		private void txtDepCD_Leave(object sender, System.EventArgs e) {
			if (this.txtDepCD.Text.Trim()=="")
				return;
			bool isDetIn=false;
			// Parsing to int and back removes leading zeros, so "007" becomes "7". That is the
			// form the department table is compared against, and the one written back into the
			// box.
			string strDepCd=Convert.ToInt32(this.txtDepCD.Text.Trim()).ToString().Trim();
			// Linear scan. The first row whose V_商品階層_2 equals the normalised code is treated as a
			// match.
			foreach (DataRow row in ds.Tables["OrderScheduleDepartment"].Rows) {
				if (row["V_商品階層_2"].ToString().Trim() == strDepCd) {
					isDetIn=true;
					break;
				}
			}
			// For an unknown code the box, its name field and the combo are cleared, and focus
			// returns so the user can re-enter the code.
			if (isDetIn==false) {
				MessageBox.Show(this, "部門cdがない", "発注更新スケジュール",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtDepCD.Text="";
				this.txtDepNM.Text="";
				this.txtDepCD.Focus();
				this.cboDepCD.Text="";
			}
			else{				
				// The combo receives the normalised code. Writing it back into the text box shows
				// the user the form without leading zeros.
				this.cboDepCD.Text=strDepCd;
				this.txtDepCD.Text=strDepCd;
			}
		}

		/// <summary>
		/// Same digit filter as the department box. Enter is swallowed but still sends focus to the
		/// grid.
		/// </summary>
		private void txtNouHinCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if((e.KeyChar>='0')&&(e.KeyChar<='9')||(e.KeyChar==8))
				e.Handled=false;
			else
				e.Handled = true;		
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		private void txtNouHinCD_Leave(object sender, System.EventArgs e) {
			if (this.txtNouHinCD.Text.Trim()=="")
				return;
			bool isDetIn=false;
			// Normalised the same way as the department code, e.g. "0012" becomes "12", before it
			// is compared with V_店舗CD in the delivery destination table.
			string strNouHinJpanCD=Convert.ToInt32(this.txtNouHinCD.Text.Trim()).ToString().Trim();
			foreach (DataRow row in ds.Tables["OrderScheduleDeliveryDestination"].Rows) {
				if (row["V_店舗CD"].ToString().Trim()== strNouHinJpanCD  ) {
					isDetIn=true;
					break;
				}
			}
			if (isDetIn==false) {
				MessageBox.Show(this, "納品先CDがない", "発注更新スケジュール",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtNouHinCD.Text="";
				this.txtDeliveryDestinationNM.Text="";
				this.txtNouHinCD.Focus();
				this.cboDeliveryDestinationCD.Text="";
			}
			else{
				this.cboDeliveryDestinationCD.Text=strNouHinJpanCD;
				this.txtNouHinCD.Text=strNouHinJpanCD;
			}
		}	

		/// <summary>
		/// Digit and backspace filter for the price list box. Enter moves focus to the grid.
		/// </summary>
		private void txtPriceList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if((e.KeyChar>='0')&&(e.KeyChar<='9')||(e.KeyChar==8))
				e.Handled=false;
			else
				e.Handled = true;	
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		private void txtPriceList_Validated(object sender, System.EventArgs e) {
		if (this.txtPriceList.Text.Trim()=="")
			return;
			bool isDetIn=false;
			// Normalised to its integer form before it is compared with V_売価リスト. A match sets both
			// the combo and the box to that normalised text.
			string strPriceList=Convert.ToInt32(this.txtPriceList.Text.Trim()).ToString().Trim();
			foreach (DataRow row in ds.Tables["OrderSchedulePriceList"].Rows) {
				if (row["V_売価リスト"].ToString().Trim() == strPriceList) {
					isDetIn=true;
					break;
				}
			}
			if (isDetIn==false) {
				MessageBox.Show(this, "売価リストCDがない", "発注更新スケジュール",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtPriceList.Text="";
				this.txtPriceListNM.Text="";
				this.txtPriceList.Focus();
				this.cboPriceList.Text="";
			}else{
				cboPriceList.Text=strPriceList;
				this.txtPriceList.Text=strPriceList;
			}	
		}

		private void txtRegionCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if((e.KeyChar>='0')&&(e.KeyChar<='9')||(e.KeyChar==8))
				e.Handled=false;
			else
				e.Handled = true;	
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		/// <summary>
		/// Same lookup pattern against V_地域階層_1 in OrderScheduleRegion. It runs on Validated rather
		/// than Leave, so it fires only after validation succeeds.
		/// </summary>
		private void txtRegionCD_Validated(object sender, System.EventArgs e) {
			if (this.txtRegionCD.Text.Trim()=="")
				return;
			bool isDetIn=false;
			string strRegionCD= Convert.ToInt32(this.txtRegionCD.Text.Trim()).ToString().Trim();
			foreach (DataRow row in ds.Tables["OrderScheduleRegion"].Rows) {
				if (row["V_地域階層_1"].ToString().Trim() == strRegionCD) {
					isDetIn=true;
					break;
				}
			}
			if (isDetIn==false) {
				MessageBox.Show(this, "地域CDがない", "発注更新スケジュール",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtRegionCD.Text="";
				this.txtRegionNM.Text="";
				this.txtRegionCD.Focus();
				this.cboRegionCD.Text="";
			}
			else{
				cboRegionCD.Text=strRegionCD;
				this.txtRegionCD.Text=strRegionCD;
			}

		}
		
		private void txtPurchaserCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if((e.KeyChar>='0')&&(e.KeyChar<='9')||(e.KeyChar==8))
				e.Handled=false;
			else
				e.Handled = true;	
			if (e.KeyChar=='\r')
				this.fpsShow.Focus();
		}

		private void txtPurchaserCD_Validated(object sender, System.EventArgs e) {
			// Nothing happens while strUserRole is empty, so the purchaser code stays as typed.
			if (this.strUserRole!= string.Empty) {
				try {
					// Clearing the purchaser code resets the form through
					// frmDepositOrderScheduleIni and sends focus to the combo, skipping the
					// lookup.
					if (this.txtPurchaserCD.Text.Trim()=="") {
						frmDepositOrderScheduleIni();
						this.cboPurchaserCD.Focus();
						return;
					}
					bool isDetIn=false;
					string strVenderCd=Convert.ToInt32(this.txtPurchaserCD.Text.Trim()).ToString().Trim();
					foreach (DataRow row in ds.Tables["OrderSchedulePurchaser"].Rows) {
						if (row["V_ベンダーCD"].ToString().Trim() == strVenderCd) {
							isDetIn=true;
							break;
						}
					}
					if (isDetIn==false) {
						MessageBox.Show(this, "仕入先CDがない", "発注更新スケジュール",MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.txtPurchaserCD.Text="";
						this.txtPurchaserNM.Text="";
						this.txtPurchaserCD.Focus();
						this.cboPurchaserCD.Text="";
						return;
					}else{
						this.cboPurchaserCD.Text=strVenderCd;
						this.txtPurchaserCD.Text=strVenderCd;
					}		
				}
				catch {
					txtPurchaserCD.Text="";
				}
			}
		}

		/// <summary>
		/// Swallows Ctrl+X and Ctrl+V in the grid. Other keys and shortcuts pass through.
		/// </summary>
		private void fpsShow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.Control) {
				if ((e.KeyCode==Keys.X)||(e.KeyCode==Keys.V)){
					e.Handled = true;
				}
			}	
		}

		/// <summary>
		/// Selects the whole time text on mouse down, so the next keystroke replaces it.
		/// </summary>
		private void txtGetLetterTime_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.txtGetLetterTime.SelectAll();
		}

		private void btnDelete_Click(object sender, System.EventArgs e) {
		//予約削除のイベント
			if (this.cboPurchaserCD.Text.ToString().Trim()=="") {
				MessageBox.Show(strPurchaserCD,strLabel,MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtPurchaserCD.Focus();
				return;
			}
			if (this.fpsShow.Sheets[0].Rows.Count==0)
				return;
			// The active row is highlighted before anything else, so the user can see which row
			// the confirmation refers to.
			int intRowIndex = fpsShow.Sheets[0].ActiveRowIndex;
			string strSpreadText = fpsShow.Sheets[0].Cells[intRowIndex,2].Text.ToString().Trim();
			funColorChange(intRowIndex);
			// For a row whose column 2 reads "全店", only the confirmation and completion messages
			// are shown. No stored procedure is called, and the row is not removed.
			if (strSpreadText=="全店") {
				if (MessageBox.Show(strDelete , strLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					MessageBox.Show(strDeleted,strLabel,MessageBoxButtons.OK, MessageBoxIcon.Question);
			}
			else {
				// Copies the active row's level and codes into the m_ fields. Scopes that do not
				// apply hold "-1", and these become the integer parameters below.
				this.getInfo();
				try {
					this.WriteLog(false,"削除開始","");
					clsDepositSetStoredParameter storedParameter=new clsDepositSetStoredParameter();
					if (this.cboPurchaserCD.Text.ToString().Trim()=="") {
						MessageBox.Show(strPurchaserCD,strLabel,MessageBoxButtons.OK, MessageBoxIcon.Warning);
						this.cboPurchaserCD.Focus();
						return;
					}
					if (MessageBox.Show(strDelete , strLabel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Argument order matches the parameter name order that follows: purchaser,
						// region, catalogue, price list, group, department, delivery destination,
						// then the integer level.
						SqlParameter[] sqlParameter=storedParameter.setDepositSqlParameter(Convert.ToInt32(this.cboPurchaserCD.Text.ToString().Trim()),
							Convert.ToInt32(this.m_strRegionCD),
							Convert.ToInt32(this.m_strCatalogue),
							Convert.ToInt32(this.m_strPriceList),
							Convert.ToInt32(this.m_strGroupCD),
							Convert.ToInt32(this.m_strDepCD),
							Convert.ToInt32(this.m_strDeliveryDestinationCD),
							this.m_level,
							"@PurchaserCD",
							"@RegionCD",
							"@Catalogue",
							"@PriceList",
							"@GroupCD",
							"@DepartmentCD",
							"@DeliveryDestinationCD",
							"@Level"
							);
						//使用一つのデータベース
						INIFile file=new INIFile(Directory.GetCurrentDirectory(),"setting.ini");
						// The connection settings come from setting.ini in the current working
						// directory, under the dbOrder_TM entry, so the result depends on the
						// process's start directory.
						DBAccess dba=new DBAccess(file,"dbOrder_TM");
						dba.Open();
						// The grid row is removed only after the stored procedure returns. If it
						// throws, the row stays, the connection is closed and the error is logged.
						try {
							dba.ExecuteStoredProcedure("sp_OrderSchedulesDelete",sqlParameter,TranType.NONE);
						}
						finally {
							dba.Close();
						}
						MessageBox.Show(strDeleted,strLabel,MessageBoxButtons.OK, MessageBoxIcon.Question);
						// Removes only the active grid row. The grid is not reloaded from the
						// database, and the login type selector goes back to its first entry.
						this.fpsShow.ActiveSheet.ActiveRow.Remove();
						txtLoginType.SelectedIndex=0;
						this.WriteLog(false,"削除完了","");
					}
					this.fpspreadformat();
				}
				catch (Exception ex) {
					this.WriteLog(true,"削除の間、エラー発生",ex.Message);
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// 画面のデータを保留
		/// </summary>
		private void getInfo() {
			// Column 0 holds the order type code, and that code decides which of columns 11 to 15
			// supply values. Types 3, 7 and any other unlisted value fall to default, which sets
			// every code to "-1" but leaves m_level as it was.
			string strText=string.Empty;
			int intRowIndex = fpsShow.Sheets[0].ActiveRowIndex;
			strText=fpsShow.Sheets[0].Cells[intRowIndex,2].Text.ToString().Trim();
			m_strOrderType=fpsShow.Sheets[0].Cells[intRowIndex,0].Text.ToString();
			// The case value and m_level differ from 4 upward: types 4, 5, 6, 8 and 9 map to
			// levels 3, 4, 5, 6 and 7.
			switch (Convert.ToInt32(m_strOrderType)) {
				case 0:
					this.m_level=0;
					this.m_strDepCD="-1";
					this.m_strGroupCD="-1";
					this.m_strRegionCD="-1";
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					break;
				case 1:
					this.m_level=1;
					this.m_strDepCD="-1";
					this.m_strGroupCD="-1";
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					this.m_strRegionCD=fpsShow.Sheets[0].Cells[intRowIndex,13].Text.ToString().Trim();
					break;
				case 2:
					this.m_level=2;
					this.m_strDepCD="-1";
					this.m_strGroupCD="-1";
					this.m_strRegionCD="-1";
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue=fpsShow.Sheets[0].Cells[intRowIndex,14].Text.ToString().Trim();
					this.m_strPriceList=fpsShow.Sheets[0].Cells[intRowIndex,15].Text.ToString().Trim();
					break;
				// Example: a type 4 row sets level 3. The department comes from column 12 and the
				// group from column 11, and region, delivery destination, catalogue and price list
				// are all "-1".
				case 4:
					this.m_level=3;
					this.m_strRegionCD="-1";
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					this.m_strDepCD=fpsShow.Sheets[0].Cells[intRowIndex,12].Text.ToString().Trim();
					this.m_strGroupCD=fpsShow.Sheets[0].Cells[intRowIndex,11].Text.ToString().Trim();
					break;
				case 5:
					this.m_level=4;
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					this.m_strRegionCD=fpsShow.Sheets[0].Cells[intRowIndex,13].Text.ToString().Trim();
					this.m_strDepCD=fpsShow.Sheets[0].Cells[intRowIndex,12].Text.ToString().Trim();
					this.m_strGroupCD=fpsShow.Sheets[0].Cells[intRowIndex,11].Text.ToString().Trim();
					break;
				case 6:
					this.m_level=5;
					this.m_strDeliveryDestinationCD="-1";
					this.m_strDepCD=fpsShow.Sheets[0].Cells[intRowIndex,12].Text.ToString().Trim();
					this.m_strGroupCD=fpsShow.Sheets[0].Cells[intRowIndex,11].Text.ToString().Trim();
					this.m_strRegionCD="-1";
					this.m_strCatalogue=fpsShow.Sheets[0].Cells[intRowIndex,14].Text.ToString().Trim();
					this.m_strPriceList=fpsShow.Sheets[0].Cells[intRowIndex,15].Text.ToString().Trim();
					break;
				case 8:
					this.m_level=6;
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					this.m_strDepCD="-1";
					this.m_strGroupCD="-1";
					this.m_strRegionCD="-1";
					// The delivery destination is the column 2 text before the first colon, e.g.
					// "1203:X" gives "1203". The text must contain ':', or Substring throws
					// because IndexOf returns -1.
					this.m_strDeliveryDestinationCD=strText.Substring(0,strText.IndexOf(":"));
					break;
				case 9:
					this.m_level=7;
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					this.m_strRegionCD="-1";
					// Type 9 combines the type 8 delivery destination parse with the department
					// and group columns used by type 4.
					this.m_strDeliveryDestinationCD=strText.Substring(0,strText.IndexOf(":"));
					this.m_strDepCD=fpsShow.Sheets[0].Cells[intRowIndex,12].Text.ToString().Trim();
					this.m_strGroupCD=fpsShow.Sheets[0].Cells[intRowIndex,11].Text.ToString().Trim();
					break;
				default:
					this.m_strDepCD="-1";
					this.m_strGroupCD="-1";
					this.m_strRegionCD="-1";
					this.m_strDeliveryDestinationCD="-1";
					this.m_strCatalogue="-1";
					this.m_strPriceList="-1";
					break;
			}

		}
		private void fpsShow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// With an empty grid there is no active row, so the handler exits before indexing into
			// the sheet.
			if (fpsShow.Sheets[0].Rows.Count==0)
				return;
			int intRowIndex = fpsShow.Sheets[0].ActiveRowIndex;
			funColorChange(intRowIndex);
			if (this.txtPurchaserCD.Text.ToString() != string.Empty) {
				// The login type index is reset to -1 before the row's data is loaded. The later
				// calls then start from no selected type, unless they set one.
				intLoginTypeIndex=-1;
				if (fpsShow.Sheets[0].Rows.Count>0) {
					try {
						string strPurchaser=this.txtPurchaserCD.Text.ToString().Trim();
						string strSpread=fpsShow.Sheets[0].Cells[intRowIndex,2].Text.ToString().Trim();
						// A reload happens only when both the purchaser and the row's column 2
						// text are present. getInfo must come before funOrderSelect so the m_
						// fields describe the clicked row.
						if (strSpread!="" && strPurchaser!="") {
							getInfo();
							setLoginTypeEnableAndNull();
							funOrderSelect();
							fpspreadformat();
						}
					}
					catch (Exception ex) {
						this.WriteLog(true,"spreadを選択の間、エラー発生",ex.Message);
						MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Resets every row to white and then paints one row light blue (RGB 135, 206, 250), so at
		/// most one row is highlighted. introwIndex must be a valid row index.
		/// </summary>
		private void funColorChange(int introwIndex) {
			for (int i =0 ; i<fpsShow.Sheets[0].Rows.Count;i++)
				fpsShow.Sheets[0].Rows[i].BackColor=Color.White;
			fpsShow.Sheets[0].Rows[introwIndex].BackColor=Color.FromArgb(135, 206, 250);
		}

		/// <summary>
		/// Exact, case-sensitive match on column 2. When several rows match, each one is
		/// highlighted and made active in turn, so the last match wins.
		/// </summary>
		private void funTextColorChange(string strText) {
			for (int i = 0; i < fpsShow.Sheets[0].Rows.Count; i++) {
				string strTemp = fpsShow.Sheets[0].Cells[i, 2].Text;
				if (strText == strTemp) {
						funColorChange(i);
                        fpsShow.ActiveSheet.SetActiveCell(i, 2);

				}
			}
		}

		private void funMatchColorChange() {
			int i=0;
			int intTypeIndex=getTypeIndex(intLoginTypeIndex);
			string strText=string.Empty;
			string strDepNM=string.Empty;
			string sJpanCenterName=string.Empty;
			string strJpanCodeSp=string.Empty;
			int mIndex=0;
			int cIndex=0;
			// Takes the text after the first '/' in txtDepNM. With no '/', IndexOf returns -1 and
			// the +1 gives 0, so the whole text is used.
			string strDepCd=this.txtDepNM.Text.Substring(this.txtDepNM.Text.IndexOf("/")+1).ToString().Trim();
			string strRegionNM=this.txtRegionNM.Text.ToString();
			string strDeliveryDestinationCD=this.txtNouHinCD.Text.ToString();
			// Only types 0, 1, 4, 5, 8 and 9 highlight anything. For any other index the grid
			// colours are left unchanged.
			switch(intTypeIndex){
				case 0://すべて
					funColorChange(0);
					break;
				case 1://地域
					funTextColorChange(strRegionNM);
					break;
				case 4://部門
					funTextColorChange(strDepCd);
					break;
				// For a row such as "A/B", the text before the slash must equal strDepCd and the
				// text after it must equal txtRegionNM. Rows with no slash, or a slash at position
				// 0, are skipped.
				case 5://部門＆地域
					for (i =0 ; i<fpsShow.Sheets[0].Rows.Count;i++) {
						strText=fpsShow.Sheets[0].Cells[i,2].Text;
						mIndex=strText.IndexOf("/");
						if (mIndex>0) {
							strDepNM=strText.Substring(strText.IndexOf("/")+1).ToString().Trim();
							strJpanCodeSp=strText.Substring(0,strText.IndexOf("/")).ToString().Trim();
							if (strJpanCodeSp == strDepCd && this.txtRegionNM.Text==strDepNM ) {
                                       funColorChange(i);
                                        fpsShow.ActiveSheet.SetActiveCell(i, 2);
							}
						}
					}
					break;
				case 8://納品日
					// Starts at row 1, so row 0 is never checked. Only rows with a colon and no
					// slash qualify, and the text before the colon is compared with the delivery
					// destination code.
					for (i =1 ; i<fpsShow.Sheets[0].Rows.Count;i++) {
						strText=fpsShow.Sheets[0].Cells[i,2].Text;
						mIndex=strText.IndexOf("/");
						cIndex=strText.IndexOf(":");
						if (cIndex>0 && mIndex==-1) {
							sJpanCenterName=strText.Substring(0,cIndex).ToString().Trim();
							if (strDeliveryDestinationCD == sJpanCenterName) {
                                funColorChange(i);
                                fpsShow.ActiveSheet.SetActiveCell(i, 2);
							}
						}
					}
					break;
				case 9://納品日＆地域
					// Needs both a slash and a colon. The text before the colon must equal
					// txtNouHinCD, and the text after the slash must equal the department code
					// from txtDepNM.
					for (i =0 ; i<fpsShow.Sheets[0].Rows.Count;i++) {
						strText=fpsShow.Sheets[0].Cells[i,2].Text;
						mIndex=strText.IndexOf("/");
						cIndex=strText.IndexOf(":");
						if (mIndex>0 && cIndex>0) {
							sJpanCenterName=strText.Substring(0,cIndex).ToString().Trim();
							strDepNM=strText.Substring(mIndex+1).ToString().Trim();
							if (strDepNM == strDepCd && this.txtNouHinCD.Text==sJpanCenterName ) {
										funColorChange(i);
                                        fpsShow.ActiveSheet.SetActiveCell(i, 2);
							}
						}
					}
					break;
			}
		}

		private void txtStartDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Date boxes also accept '/' so a separated date can be typed. In the start box, Enter
			// moves on to the end date box.
			if(((e.KeyChar>='0')&&(e.KeyChar<='9'))||(e.KeyChar==8)||(e.KeyChar=='\r')||(e.KeyChar=='/'))
				e.Handled=false;
			else
				e.Handled = true;	
			if (e.KeyChar=='\r')
				txtEndDate.Focus();
		}

		private void txtEndDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(((e.KeyChar>='0')&&(e.KeyChar<='9'))||(e.KeyChar==8)||(e.KeyChar=='\r')||(e.KeyChar=='/'))
				e.Handled=false;
			else
				e.Handled = true;	
		}

		private void txtStartDate_Leave(object sender, System.EventArgs e) {
			string strValue=this.txtStartDate.Text.ToString();
			string strMyEndDate=this.txtEndDate.Text.ToString();
			DateTime dtmyToday=System.DateTime.Today;                            //システム現在時間の取得のこと
			try {
				if(strValue!="") {
					//同じの時には、すぐreturnのこと
					if (strValue.Equals(this.strStartDate)) {
						return;
					}
					DateTime datMyFrom=Convert.ToDateTime(strValue);
					// A successful parse rewrites the box in the short date format of the current
					// culture.
					this.txtStartDate.Text=datMyFrom.ToShortDateString();
					//訂正日付の入力が今日以後性かどうか
					if(DateTime.Compare(datMyFrom,dtmyToday)<=0) {
						MessageBox.Show("今日以降の日付を入力してください。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
						this.txtStartDate.Text="";
						this.txtStartDate.Focus();
					}
					// An end date earlier than the start clears the start box. An equal end date
					// is accepted.
					if (this.txtEndDate.Text!=string.Empty) {
						DateTime datMyTO=Convert.ToDateTime(strMyEndDate);
						if(DateTime.Compare(datMyTO,datMyFrom)<0) {
							MessageBox.Show("戻し日より前の日付を設定してください。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
							this.txtStartDate.Text="";
							this.txtStartDate.Focus();
						}
					}
				}
			}
			catch (Exception) {
				MessageBox.Show("日付の設定が正しくありません。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				this.txtStartDate.Focus();
				this.txtStartDate.Text="";
			}
		}

		private void txtEndDate_Leave(object sender, System.EventArgs e) {
			string strEndDate=this.txtEndDate.Text.ToString();
			string strMyFrom=this.txtStartDate.Text.ToString();
			// An empty end date is accepted without checks.
			if (strEndDate=="")
				strEndDate="";
			else {
				try {
					DateTime datMyTO=Convert.ToDateTime(strEndDate);
					this.txtEndDate.Text=datMyTO.ToShortDateString();
					// Without a start date the end date is checked against today, where it must be
					// strictly later. Otherwise it only has to be on or after the start date.
					if (strMyFrom=="") {
						DateTime dtmyToday=System.DateTime.Today;
						//納入日付の入力が今日以後性かどうか
						if(DateTime.Compare(datMyTO,dtmyToday)<=0) {
							MessageBox.Show("今日以降の日付を入力してください。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
							this.txtEndDate.Text="";
							this.txtEndDate.Focus();
						}
					}
					else {
						DateTime datMyFrom=Convert.ToDateTime(strMyFrom);
						if(DateTime.Compare(datMyTO,datMyFrom)<0) {
							MessageBox.Show("変更日より後の日付を設定してください。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
							this.txtEndDate.Text="";
							this.txtEndDate.Focus();
						}
					}
				}
				catch (Exception) {
					MessageBox.Show("日付の設定が正しくありません。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
					this.txtEndDate.Focus();
					this.txtEndDate.Text="";
				}
			}
		}
	
		private void btnShow_Click(object sender, System.EventArgs e) {//一覧
			//予約一覧のイベント
			try {
				this.WriteLog(false,"一覧開始","");
				// Query 21 from getstrSql is run first only to see whether any schedule rows
				// exist. An empty SQL string or a null table ends the handler silently.
				string strSql=getstrSql(21); //時間一覧取得's
				if (strSql=="")
					return;
				DataTable dtMyTime=getDeDataTable(strSql,"getSchuduleTime");
				if (dtMyTime==null)
					return;
				if(dtMyTime.Rows.Count==0)
					MessageBox.Show("予約情報はありません。" ,"発注スケジュール予約" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);	
				else {
					// The list form is modal. After it closes, the purchaser and date fields are
					// overwritten with whatever DepositSingleton.Instance holds at that point.
					frmDepositOrderScheduleShow frm=new frmDepositOrderScheduleShow();
					frm.ShowDialog();
					this.WriteLog(false,"一覧完了","");
					this.cboPurchaserCD.Text=DepositSingleton.Instance.strPurchaserCD;
					this.txtStartDate.Text=DepositSingleton.Instance.strStartDate;
					this.txtEndDate.Text=DepositSingleton.Instance.strEndDate;
				}
			}
			catch (Exception ex) {
				this.WriteLog(true,"一覧の間、エラー発生",ex.Message);
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
