/*
 * Event handlers for a WinForms screen that edits and registers a supplier's reserved order
 * schedule. Loading fills the supplier combo. Picking a supplier loads its reservation dates and
 * EOS settings, snapshots the current schedule into ScheduleTable and enables the grid. The
 * region, price list, delivery and group combos then each refresh the grid through the same
 * getTypeIndex, funSelectedLoginIndex, funOrderSelect, fpspreadformat and funMatchColorChange
 * chain. Registration checks the grid, compares it with the snapshot through CheckSchedule, asks
 * for confirmation by date case, then runs a SQL batch on one connection and two stored procedures
 * on another. Print passes the form's data to a report form through DepositSingleton, and Stop or
 * a successful registration resets the screen through frmDepositOrderScheduleIni.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;
using System.ComponentModel;
using System.IO;

using TRIAL.WELLATRA.ClassLibrary;

namespace TRIAL.WELLATRA.OrderPurchase
{
    public partial class frmDepositOrderSchedule : System.Windows.Forms.Form
    {
        //メインメソッド
        [STAThread]
        static void Main(string[] arg)
        {
            // The first command-line argument goes to the form constructor. With no arguments,
            // arg[0] throws IndexOutOfRangeException before any form exists.
            Application.Run(new frmDepositOrderSchedule(arg[0]));
        }

        //終了ボタンクリック事
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Close raises the Closing event first, and that handler asks the user to confirm.
            // This log line is written only when the user confirmed and the form closed.
            this.Close();
            if (!this.Visible)
                this.WriteLog(false, "予約スケジュール画面閉じる", "");
        }

        private void frmDepositOrderSchedule_Load(object sender, System.EventArgs e)
        {
            try
            {
                // One empty ContextMenu is shared by the five code text boxes, so right-clicking
                // them shows no items instead of the default edit menu.
                ContextMenu contextMenu = new ContextMenu();
                this.txtPurchaserCD.ContextMenu = contextMenu;
                this.txtRegionCD.ContextMenu = contextMenu;
                this.txtPriceList.ContextMenu = contextMenu;
                this.txtNouHinCD.ContextMenu = contextMenu;
                this.txtDepCD.ContextMenu = contextMenu;

                this.lblUserName.Text = PubSection.Instance.UserName; //ユーザ名

                this.txtPurchaserCD.Focus();

                // Query 1 is the supplier lookup base. It is reused in the selection handler,
                // which appends a name filter to it instead of this ORDER BY.
                string strStrSqlBase = this.getstrSql(1);
                string nouhinnSelect = this.getstrSql(2);
                //ベンダーCD
                strStrSqlBase = strStrSqlBase + "ORDER BY case  when [V_EOS区分]=0 then 9 else 1 end, MST_VENDOR.V_ベンダーCD,MST_VENDOR.V_ベンダー名カナ";
                // The ORDER BY sorts suppliers whose V_EOS区分 is 0 after all others (key 9 against
                // 1), then by code and kana name. A supplier with EOS 0 and code 100 therefore
                // lists after one with EOS 2 and code 500.
                this.setExtComboBoxData(this.cboPurchaserCD, this.getDataTable(strStrSqlBase, "OrderSchedulePurchaser"));
                // The returned table is not used here. The supplier selection handler later reads
                // ds.Tables["OrderScheduleLoginType"], the name passed here, so this load has to
                // happen first.
                this.getDataTable(nouhinnSelect, "OrderScheduleLoginType");
                this.fpnouhinnList.Sheets[0].RowCount = 0;
                this.fpspreadformat();
                // Both time combos stay disabled until a supplier whose times flag is "1" is
                // selected.
                this.cboTimes.Enabled = false;
                this.cboNumberOfTimes.Enabled = false;
                WriteLog(false, "予約スケジュール画面開く", "");
            }
            catch (System.Exception ex)
            {
                // A load failure is logged and shown, and the form stays open with whatever
                // controls were filled before the error.
                WriteLog(true, "予約スケジュール画面開くとき、エラー発生", ex.Message);
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.WriteLog(false, "印刷開始", "");
                frmDepositOrderScheduleRPT rpt = new frmDepositOrderScheduleRPT();
                // An empty supplier code stops printing before the dataset or the dates are
                // checked.
                if (this.cboPurchaserCD.Text.ToString().Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("データがないです", this.strLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.cboPurchaserCD.Focus();
                }
                else
                {
                    // The named table in ds must exist at this point. If it is missing, the
                    // NullReferenceException lands in the catch below and is shown as an error.
                    if (this.ds.Tables["DepositOrdSchedsPurchChanInit"].Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("データがないです。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (this.txtStartDate.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("変更日を入力してください。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The report form gets its data only through DepositSingleton, so all six
                    // values must be set before ShowDialog.
                    DepositSingleton.Instance.ds = this.ds;
                    DepositSingleton.Instance.strPurchaserCD = this.cboPurchaserCD.Text.ToString().Trim();
                    DepositSingleton.Instance.strPurchaserName = this.txtPurchaserNM.Text.ToString().Trim();
                    DepositSingleton.Instance.strEOSClassification = this.txtEOSClassification.Text.ToString().Trim();
                    DepositSingleton.Instance.strStartDate = this.txtStartDate.Text;
                    DepositSingleton.Instance.strEndDate = this.txtEndDate.Text;

                    // ShowDialog blocks until the report form closes. The control changes below
                    // happen afterward, so the grid is enabled and both dates are locked after any
                    // print.
                    rpt.ShowDialog(this);
                    this.fpnouhinnList.Enabled = true;
                    this.txtStartDate.Enabled = false;
                    this.txtEndDate.Enabled = false;
                    this.WriteLog(false, "印刷完了", "");
                }
            }
            catch (System.Exception ex)
            {
                // A print failure is logged as an error under the same message text as the start
                // entry.
                this.WriteLog(true, "印刷開始", ex.Message);
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            this.WriteLog(false, "中止開始", "");
            if (this.cboPurchaserCD.Text.ToString().Trim() == "")
            {
                // Shows the form's strPurchaserCD message, not a supplier code, and focuses the
                // code text box.
                System.Windows.Forms.MessageBox.Show(strPurchaserCD, this.strLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.txtPurchaserCD.Focus();
            }
            else
            {
                // Button2 makes No the default, so pressing Enter does not reset the screen.
                DialogResult result = System.Windows.Forms.MessageBox.Show("中止します、よろしいですか？", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                    frmDepositOrderScheduleIni();
            }
            // The completion entry is written on every path, including an empty supplier or a No
            // answer.
            this.WriteLog(false, "中止完了", "");
        }

        private void frmDepositOrderSchedule_Closing(object sender, CancelEventArgs e)
        {

            // Runs for every close, including btnClose_Click. Choosing Cancel sets e.Cancel and
            // keeps the form open.
            if (System.Windows.Forms.MessageBox.Show(this.strCancel, this.strLabel, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
        //======================
        // 発注者刷新イベント
        //======================
        private void cboPurchaserCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Every key is swallowed, so the supplier combo changes only through list selection.
            e.Handled = true;
        }


        private void cboPurchaserCD_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the supplier text resets the whole screen through
            // frmDepositOrderScheduleIni in the else branch.
            if (this.cboPurchaserCD.Text.ToString().Trim() != "")
            {
                try
                {
                    string strStrSqlBase = this.getstrSql(1);
                    string strPurchaserNamestr = "";

                    // The combo's value holds the supplier name and its text holds the code. Both
                    // are copied to the text boxes before the lookups below use them.
                    this.txtPurchaserNM.Text = this.cboPurchaserCD.SelectedValue.ToString();
                    this.txtPurchaserCD.Text = this.cboPurchaserCD.Text; //ベンダーCD

                    string strPurchaserJuge = string.Empty;
                    DataTable dt;

                    string strPurchaser = this.cboPurchaserCD.Text.ToString().Trim();

                    INIFile iniFile = new INIFile(System.IO.Directory.GetCurrentDirectory(), "setting.ini");

                    // Query 19 is filled by replacing @supplier with the code. Row 0 columns 0 and
                    // 1 become the existing start and end dates, and no row clears both dates.
                    strPurchaserJuge = this.getstrSql(19);
                    strPurchaserJuge = strPurchaserJuge.Replace("@supplier", strPurchaser);
                    dt = this.getDeDataTable(strPurchaserJuge, "GetPurCD");
                    if (dt.Rows.Count != 0)
                    {
                        this.txtStartDate.Text = dt.Rows[0][0].ToString();
                        this.txtEndDate.Text = dt.Rows[0][1].ToString();
                    }
                    else
                    {
                        this.txtStartDate.Text = string.Empty;
                        this.txtEndDate.Text = string.Empty;
                    }
                    //ベンダーの名前
                    strPurchaserNamestr = this.txtPurchaserNM.Text.ToString().Trim();
                    //ログインTYPE
                    this.setLoginTypeData(this.ds.Tables["OrderScheduleLoginType"]);
                    // An empty name skips every EOS lookup, clears the EOS text and both
                    // checkboxes, and blanks the supplier combo.
                    if (strPurchaserNamestr != "")
                    {
                        strStrSqlBase += " and MST_VENDOR.[V_ベンダー名]='";
                        // Single quotes in the name are doubled for the SQL literal, so O'Hara
                        // becomes O''Hara.
                        strStrSqlBase += strPurchaserNamestr.Replace("'", "''");
                        strStrSqlBase += "' ORDER BY case  when [V_EOS区分]=0 then 9 else 1 end, MST_VENDOR.V_ベンダー名カナ, MST_VENDOR.V_ベンダーCD";
                        DataTable OBJdt = this.getDataTable(strStrSqlBase, "GetEOSClass");
                        // Row 0 must exist. With no matching supplier, Rows[0] throws and the
                        // catch below shows the message. Columns 2 to 5 give the EOS class, FAX,
                        // times flag and appointment flag.
                        this.txtEOSClassification.Text = OBJdt.Rows[0][2].ToString();
                        this.txtEOSFAX.Text = OBJdt.Rows[0][3].ToString();
                        this.labTimesCorrespond.Text = OBJdt.Rows[0][4].ToString();
                        this.labAppointmentCorrespond.Text = OBJdt.Rows[0][5].ToString();

                        if (this.txtEOSClassification.Text != "")
                            this.txtEOSClassification.Visible = true;

                        // A times flag of "1" checks the box and enables both time combos. Any
                        // other value locks the count combo at "1".
                        if (this.labTimesCorrespond.Text.ToString() == "1")
                        {
                            this.chkTimesCorrespond.Checked = true;
                            this.cboNumberOfTimes.Enabled = true;
                            this.cboTimes.Enabled = true;
                        }
                        else
                        {
                            this.cboNumberOfTimes.Enabled = false;
                            this.cboNumberOfTimes.Text = "1";
                            this.chkTimesCorrespond.Checked = false;
                        }

                        // This check runs after the times check, so a FAX supplier with times flag
                        // "1" ends with cboTimes disabled and cboNumberOfTimes enabled. The else
                        // branch re-enables only cboTimes and txtGetLetterTime, and txtTime keeps
                        // its current state.
                        if (this.txtEOSClassification.Text.ToString().Trim() == "FAX")
                        {
                            this.cboTimes.Enabled = false;
                            this.txtTime.Enabled = false;
                            this.txtGetLetterTime.Enabled = false;
                        }
                        else
                        {
                            this.cboTimes.Enabled = true;
                            this.txtGetLetterTime.Enabled = true;
                        }

                        if (this.labAppointmentCorrespond.Text.ToString() == "1")
                            this.chkAppointmentCorrespond.Checked = true;
                        else
                            this.chkAppointmentCorrespond.Checked = false;
                        this.funPurchaserCDChanges();

                        string strScheduleSelect = string.Empty;
                        // Query 22's result is kept in ScheduleTable as the snapshot that
                        // CheckSchedule compares against when registering. dbOrder is opened
                        // before the query and closed after it.
                        strScheduleSelect = this.getstrSql(22);
                        DBAccess dbOrder = new DBAccess(iniFile, "dbOrder_TM");
                        dbOrder.Open();
                        this.ScheduleTable = this.getDataTable(strScheduleSelect, "GetSchedlue");
                        dbOrder.Close();
                        this.txtLoginType.Enabled = true;
                        // Selecting index 0 of the login type combo can raise
                        // txtLoginType_SelectedValueChanged, which reloads the grid for that type.
                        this.txtLoginType.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cboPurchaserCD.Text = "";
                        this.txtEOSClassification.Text = "";
                        this.chkTimesCorrespond.Checked = false;
                        this.chkAppointmentCorrespond.Checked = false;
                    }
                    // These run whether or not the name was found, so the grid and both dates
                    // become editable in either case.
                    this.fpspreadformat();
                    this.fpnouhinnList.Enabled = true;
                    this.txtStartDate.Enabled = true;
                    this.txtEndDate.Enabled = true;
                }
                catch (System.Exception q)
                {
                    // Errors here are shown without being logged.
                    System.Windows.Forms.MessageBox.Show(q.Message);
                }
            }
            else
            {
                this.frmDepositOrderScheduleIni();
            }
        }

        //==================
        // コンボボックスイベント
        //==================

        //発注スケジュールログインタイプ
        private void txtLoginType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                string strLoginTypeItemValue = "";
                int intTypeIndex = 0;

                strLoginTypeItemValue = this.txtLoginType.SelectedValue.ToString();

                // The "基本" type moves the active grid cell to row 0, column 2 before the grid
                // reloads.
                if (strLoginTypeItemValue == "基本")
                    this.fpsShow.ActiveSheet.SetActiveCell(0, 2);

                // The selected value is mapped to an index, which setLoginType applies before
                // funOrderSelect reloads and fpspreadformat formats the grid.
                intTypeIndex = this.setLoginTypeIndex(strLoginTypeItemValue);

                this.setLoginType(intTypeIndex);
                this.funOrderSelect();
                this.fpspreadformat();
            }
            catch (Exception ex)
            {
                // On any failure the error is shown and the login type index falls back to 0.
                this.intLoginTypeIndex = 0;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //地域コード
        private void cboRegionCD_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The value is the region name and the text is the code. The grid refresh below
                // uses the current login type index kept in intLoginTypeIndex.
                this.txtRegionNM.Text = this.cboRegionCD.SelectedValue.ToString();
                this.txtRegionCD.Text = this.cboRegionCD.Text;
                // The price list, delivery and group handlers use this same refresh chain.
                int intsetType = this.getTypeIndex(this.intLoginTypeIndex);
                this.funSelectedLoginIndex(intsetType);
                this.funOrderSelect();
                this.fpspreadformat();
                this.funMatchColorChange();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //価格表    
        private void cboPriceList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string strPriceList = "";

                // Query 4 gets a filter on V_売価リスト名. The closing quote is added only when a name
                // exists, and the query runs only in that case.
                string strPriceListSql = this.getstrSql(4);
                strPriceListSql += " and VEOS_LEVELS_CAT.[V_売価リスト名]='";

                this.txtPriceListNM.Text = this.cboPriceList.SelectedValue.ToString();
                this.txtPriceList.Text = this.cboPriceList.Text;
                strPriceList = this.txtPriceListNM.Text.ToString().Trim();
                if (strPriceList != "")
                {
                    strPriceListSql += strPriceList.Replace("'", "''");
                    strPriceListSql += "'";

                    // Column 2 of the first matching row is the catalogue. With no match, Rows[0]
                    // throws and the catch shows the error.
                    this.txtCatalogue.Text = this.getDataTable(strPriceListSql, "GetCatalogue").Rows[0][2].ToString();
                }
                else
                {
                    // An empty name clears the code, the text box and the catalogue, but the grid
                    // is still refreshed below.
                    this.cboPriceList.Text = "";
                    this.txtPriceList.Text = "";
                    this.txtCatalogue.Text = "";
                }
                int intsetType = this.getTypeIndex(this.intLoginTypeIndex);
                this.funSelectedLoginIndex(intsetType);
                this.funOrderSelect();
                this.fpspreadformat();
                this.funMatchColorChange();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //納入先LIST    
        private void cboDeliveryDestinationCD_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.txtDeliveryDestinationNM.Text = this.cboDeliveryDestinationCD.SelectedValue.ToString();
                this.txtNouHinCD.Text = this.cboDeliveryDestinationCD.Text;
                int intsetType = this.getTypeIndex(this.intLoginTypeIndex);
                this.funSelectedLoginIndex(intsetType);
                this.funOrderSelect();
                this.fpspreadformat();
                this.funMatchColorChange();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //商品グループ  
        private void cboDepCD_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string strDepCD = "";

                // Query 6 is filtered on V_商品階層_2 by the typed code and ordered by the two
                // hierarchy levels.
                string strDepSql = this.getstrSql(6);
                strDepSql += " and VEOS_LEVELS_PROD.[V_商品階層_2]='";

                this.txtDepCD.Text = this.cboDepCD.Text;
                strDepCD = this.txtDepCD.Text.ToString().Trim();
                if (strDepCD != "")
                {
                    strDepSql += strDepCD.Replace("'", "''");
                    strDepSql += "' ORDER BY [V_商品階層_2],[V_商品階層_1]";

                    // The same query runs twice. Column 3 of row 0 becomes the group code, and
                    // column 1 plus "/" plus the combo value becomes the name. Column 1 "A" and
                    // value "B" give "A/B".
                    this.txtGroupCD.Text = this.getDataTable(strDepSql, "GetGroupCD").Rows[0][3].ToString();
                    this.txtDepNM.Text = this.getDataTable(strDepSql, "GetGroupCD").Rows[0][1].ToString() + "/";
                    this.txtDepNM.Text += this.cboDepCD.SelectedValue.ToString();
                }
                else
                {
                    this.cboDepCD.Text = "";
                    this.txtDepCD.Text = "";
                    this.txtGroupCD.Text = "";
                }
                int intsetType = this.getTypeIndex(this.intLoginTypeIndex);
                this.funSelectedLoginIndex(intsetType);
                this.funOrderSelect();
                this.fpspreadformat();
                this.funMatchColorChange();

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //何回連絡  
        private void cboNumberOfTimes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                SqlParameter[] objParams;
                clsDepositSetStoredParameter setParm = new clsDepositSetStoredParameter();

                // Convert.ToInt32 throws FormatException for non-numeric text, and the catch then
                // only shows the message.
                objParams = setParm.setDepositSqlParameter(Convert.ToInt32(this.cboNumberOfTimes.Text.ToString().Trim()), "@NumberOfTimes");
                // The count is written first, then the grid is reloaded and formatted, then the
                // supplier's times are saved and funSetTime runs. The supplier code must also be
                // numeric.
                this.getRunStoredTable("sp_OrderSchedulesUpdateNumberOfTimes", objParams, "OrdSchedsNumberOfTimes");

                this.funOrderSelect();
                this.fpspreadformat();

                objParams = setParm.setDepositSqlParameter(Convert.ToInt32(this.cboPurchaserCD.Text.ToString().Trim()), this.cboNumberOfTimes.Text.ToString().Trim(), "@PurchaserCD", "@ScheduleTimes");
                this.getRunStoredTable("sp_SetOrderSchedulesTimes", objParams, "OrdSchedsNumberOfTimes");

                this.funSetTime();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboNumberOfTimes_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // An empty count defaults to "1" before it is saved.
                if (this.cboNumberOfTimes.Text == string.Empty)
                    this.cboNumberOfTimes.Text = "1";

                SqlParameter[] objParams;
                clsDepositSetStoredParameter setParm = new clsDepositSetStoredParameter();

                // The Leave handler repeats the whole update sequence even when the value did not
                // change. A selection followed by leaving the combo therefore runs both procedures
                // twice.
                objParams = setParm.setDepositSqlParameter(Convert.ToInt32(this.cboNumberOfTimes.Text.ToString().Trim()), "@NumberOfTimes");
                this.getRunStoredTable("sp_OrderSchedulesUpdateNumberOfTimes", objParams, "OrdSchedsNumberOfTimes");

                this.funOrderSelect();
                this.fpspreadformat();

                objParams = setParm.setDepositSqlParameter(Convert.ToInt32(this.cboPurchaserCD.Text.ToString().Trim()), this.cboNumberOfTimes.Text.ToString().Trim(), "@PurchaserCD", "@ScheduleTimes");
                this.getRunStoredTable("sp_SetOrderSchedulesTimes", objParams, "OrdSchedsNumberOfTimes");

                this.funSetTime();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After any failure the count is put back to "1" in the combo only. Nothing is
                // saved for that value.
                this.cboNumberOfTimes.Text = "1";
            }
        }

        private void cboTimes_Validated(object sender, System.EventArgs e)
        {
            // The selected time value is copied into txtTime before funSetTime uses it.
            this.txtTime.Text = this.cboTimes.SelectedValue.ToString();
            this.funSetTime();
        }
        private void cboRegionCD_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, backspace and Enter pass. Any other key, such as 'a', sets Handled to
            // true and is dropped.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '\b' || e.KeyChar == '\r')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        private void cboPriceList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same key filter as the region combo: digits, backspace and Enter.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '\b' || e.KeyChar == '\r')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        //============================
        // 登録タンクリックイベント
        //============================

        private bool CheckSchedule()
        {
            int i;
            int j;
            string strOld = string.Empty;
            string strNew = string.Empty;
            string strScheduleSelect = string.Empty;
            strScheduleSelect = this.getstrSql(22);
            DataTable dt;

            INIFile iniFile = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");

            DBAccess dbOrder = new DBAccess(iniFile, "dbOrder_TM");
            dbOrder.Open();
            // Query 22 runs again, giving the current state to compare against the snapshot.
            dt = this.getDataTable(strScheduleSelect, "GetSchedlu");
            dbOrder.Close();

            int intRowCount = dt.Rows.Count;
            int intColumns = dt.Columns.Count;
            int intScheduleTableRowCount = ScheduleTable.Rows.Count;

            // A different row count counts as a change without comparing any cells.
            if (intRowCount == intScheduleTableRowCount)
            {
                for (i = 0; i < intRowCount; i++)
                {
                    // Columns are indexed by dt's count, so ScheduleTable must have at least as
                    // many columns.
                    for (j = 0; j < intColumns; j++)
                    {
                        // Trimmed blank cells are read as "False". An old "" and a new "False" are
                        // equal, but an old "True" and a new "" are a change.
                        strOld = (ScheduleTable.Rows[i][j].ToString().Trim() == "") ? "False" : ScheduleTable.Rows[i][j].ToString().Trim();
                        strNew = (dt.Rows[i][j].ToString().Trim() == "") ? "False" : dt.Rows[i][j].ToString().Trim();
                        if (strOld != strNew)
                            return true;
                    }
                }

                return false;
            }
            else
                return true;
        }
        private void btnRegist_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.cboPurchaserCD.Text.ToString().Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show(this.strPurchaserCD, this.strLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.txtPurchaserCD.Focus();
                    return;
                }

                //フスプリット-一時テンブルに入ります
                this.funsetFpScheduleData();
                this.fpspreadformat();

                DataTable thisDataTable;

                DialogResult pUp = DialogResult.No;

                //OBJ年月日-年月日
                string strStartDate = this.txtStartDate.Text.ToString();
                string strEndDate = this.txtEndDate.Text.ToString();
                string strPurchaserCD = this.cboPurchaserCD.Text.ToString().Trim();
                string strPurchaserNm = this.txtPurchaserNM.Text.ToString().Trim();
                string strUserData;
                string strSql;
                string strDelScheduleSql = string.Empty;
                int i;
                int j;

                // The log text is built before validation and written only after a successful
                // registration.
                string strMessage = "予約スケジュール  ベンダーCD：" + strPurchaserCD + "  ベンダー名：" + strPurchaserNm + "  変更期間：" + strStartDate + "～" + strEndDate + "  登録されました。";

                if (this.txtStartDate.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("変更日を入力してください。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.txtStartDate.Focus();
                    return;
                }
                else
                {

                    strUserData = string.Empty;
                    // Scans each row from column 4 for the first non-empty cell. Both breaks exit
                    // once one is found, and a grid with no rows leaves strUserData empty.
                    for (i = 0; i < this.fpsShow.Sheets[0].Rows.Count; i++)
                    {
                        for (j = 4; j < this.fpsShow.Sheets[0].Columns.Count; j++)
                        {
                            strUserData = this.fpsShow.Sheets[0].Cells[i, j].Text.ToString().Trim();
                            if (strUserData != string.Empty)
                            {
                                break;
                            }
                        }
                        if (strUserData != string.Empty)
                        {
                            break;
                        }
                    }

                    if (strUserData == string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show("予約スケジュールを設定してください\u001D", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                        return;
                    }
                    else
                    {
                        strSql = string.Empty;

                        string strPurchaserJuge = string.Empty;


                        INIFile iniFile = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");

                        // dba targets dbSqllive_TM for the schedule SQL, while dbOrder targets
                        // dbOrder_TM for the stored procedures.
                        DBAccess dba = new DBAccess(iniFile, "dbSqllive_TM");

                        // Query 19 is run again to see whether the supplier already has a
                        // reservation. Row 0 holds its start and end dates.
                        strPurchaserJuge = this.getstrSql(19);
                        strPurchaserJuge = strPurchaserJuge.Replace("@supplier", strPurchaserCD);
                        thisDataTable = this.getDeDataTable(strPurchaserJuge, "GetPurCD");

                        SqlParameter[] objParams = new SqlParameter[0];
                        clsDepositSetStoredParameter setParm = new clsDepositSetStoredParameter();

                        DBAccess dbOrder = new DBAccess(iniFile, "dbOrder_TM");

                        if (thisDataTable.Rows.Count != 0)
                        {
                            string strOldStartDate = thisDataTable.Rows[0][0].ToString();
                            string strOldEndDate = thisDataTable.Rows[0][1].ToString();

                            // Both dates go through Convert.ToDateTime, so unparseable text throws
                            // into the outer catch.
                            DateTime vntHenkou = Convert.ToDateTime(strOldStartDate);
                            DateTime vntStartDate = Convert.ToDateTime(this.txtStartDate.Text.ToString().Trim());
                            DateTime vntToday = System.DateTime.Today;

                            // This branch covers an existing start date on or before today. A
                            // later start date skips to the else below, where only query 15 runs,
                            // with no delete, after the strReserveLoginMessage confirmation.
                            if (DateTime.Compare(vntHenkou, vntToday) <= 0)
                            {
                                // Same start and same end refuses the registration. Same start
                                // with a new end asks for confirmation. A different start requires
                                // a changed schedule.
                                if (vntStartDate == vntHenkou)
                                {
                                    if (strOldEndDate == strEndDate)
                                    {
                                        System.Windows.Forms.MessageBox.Show("変更日を修正しませんでした。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    else
                                    {
                                        pUp = System.Windows.Forms.MessageBox.Show("変更日が変更されていませんが、よろしいですか？", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                                    }
                                }
                                else
                                {
                                    // When the start date has changed, the schedule content must
                                    // also differ. After the user confirms, query 20's delete of the
                                    // supplier's rows is put before query 15, so both run in one
                                    // transaction and a failure of the update keeps the rows.
                                    if (!CheckSchedule())
                                    {
                                        System.Windows.Forms.MessageBox.Show("スケジュール内容は変更してないので、登録できません。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    pUp = System.Windows.Forms.MessageBox.Show(this.strReserveOverwriteMessage, "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);

                                    if (pUp == DialogResult.Yes)
                                    {
                                        try
                                        {
                                            // Query 20 gets the supplier code. It stays empty
                                            // unless this path is confirmed.
                                            strDelScheduleSql = this.getstrSql(20);
                                            strDelScheduleSql = strDelScheduleSql.Replace("@supplier", strPurchaserCD);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            this.WriteLog(true, "登録の間、エラー発生", ex.Message);
                                            System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                                pUp = System.Windows.Forms.MessageBox.Show(this.strReserveLoginMessage, "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);

                            if (pUp == DialogResult.Yes)
                                strSql = strDelScheduleSql + this.getstrSql(15);
                            else
                                return;
                        }
                        else
                        {
                            // With no existing reservation, the schedule must differ from the
                            // snapshot, and query 17 is used after the strLoginMessage
                            // confirmation.
                            if (!CheckSchedule())
                            {
                                System.Windows.Forms.MessageBox.Show("スケジュール内容は変更してないので、登録できません。", "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return;
                            }

                            strSql = this.getstrSql(17);
                            pUp = System.Windows.Forms.MessageBox.Show(this.strLoginMessage, "発注スケジュール予約", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                        }
                        // A No answer ends the handler with nothing written.
                        if (pUp == DialogResult.Yes)
                        {
                            try
                            {
                                this.WriteLog(false, "登録開始", "");
                                // ScheduleIsNullDelete runs before the placeholders are filled and
                                // the SQL is executed.
                                this.ScheduleIsNullDelete();
                                if (strEndDate == string.Empty)
                                {
                                    // An empty end date replaces the quoted placeholder
                                    // '@strEndDate' with null, so the column gets NULL instead of
                                    // an empty string. The start date is replaced before it
                                    // because neither placeholder contains the other.
                                    strSql = strSql.Replace("@strStartDate", strStartDate.Replace("'", "''"));
                                    strSql = strSql.Replace("@supplier", strPurchaserCD);
                                    strSql = strSql.Replace("'@strEndDate'", "null");
                                }
                                else
                                {
                                    strSql = strSql.Replace("@strStartDate", strStartDate.Replace("'", "''"));
                                    strSql = strSql.Replace("@supplier", strPurchaserCD);
                                    strSql = strSql.Replace("@strEndDate", strEndDate.Replace("'", "''"));
                                }

                                dba.Open();
                                // The whole built batch, including any prepended delete, runs as
                                // one ExecuteSQL call with TranType.Transaction.
                                dba.ExecuteSQL(strSql, TranType.Transaction);
                                dba.Close();

                                // The stored procedures run afterward on the separate dbOrder_TM
                                // connection. The Del procedure takes the numeric supplier code,
                                // and the Reg procedure takes no parameters.
                                dbOrder.Open();
                                objParams = setParm.setDepositSqlParameter(Convert.ToInt32(this.cboPurchaserCD.Text.ToString().Trim()), "@PurchaserCD");
                                dbOrder.ExecuteStoredProcedure("sp_DepositOrderSchedulesRegisterDel", objParams, TranType.Transaction);
                                dbOrder.ExecuteStoredProcedure("sp_DepositOrderSchedulesRegisterReg", new SqlParameter[0], TranType.Transaction);
                                dbOrder.Close();

                                this.WriteLog(false, strMessage, "");

                                this.WriteLog(false, "登録完了", "");
                                System.Windows.Forms.MessageBox.Show(this.strLoginedMess, "発注スケジュール予約を登録しました", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                // Only a successful registration resets the screen.
                                this.frmDepositOrderScheduleIni();
                            }
                            catch (System.Exception ex)
                            {
                                this.WriteLog(true, "登録の間、エラー発生", ex.Message);
                                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // On failure the form is not reset. The grid's row 0, column 2
                                // becomes active so the user can correct the data and try again.
                                this.fpsShow.ActiveSheet.SetActiveCell(0, 2);
                            }
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Outer catch for failures outside the inner registration block, such as date
                // conversion or query 19.
                this.WriteLog(true, "登録の間、エラー発生", ex.Message);
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
