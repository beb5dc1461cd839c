/*
 * Maintains the order-deadline schedule screen. It removes schedule bins whose time cells in the
 * fpsShow grid are all blank, saves a typed letter time, and resets the form. It also loads SQL
 * text from script files and fills the filter combo boxes according to the selected order mode.
 * Each database step builds its own DBAccess from setting.ini in the working directory, opens it,
 * runs one statement and closes it. Query results are stored by name in the shared DataSet ds, and
 * a later query with the same name replaces the earlier table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.IO;
using System.Configuration;
using TRIAL.WELLATRA.ClassLibrary;
using System.Data.SqlClient;

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using TRE.Extensions;



namespace TRIAL.WELLATRA.OrderPurchase
{
    public partial class frmDepositOrderSchedule : Form
    {
        #region 方法
        /// <summary>
        ///発注締切日時－（クリック発注部分を削除する）
        /// </summary>
        private void ScheduleIsNullDelete()
        {
            // Bin starts at the number chosen in cboNumberOfTimes; non-numeric or empty text makes
            // Convert.ToInt32 throw, and nothing here catches it.
            int Bin = 0;
            bool isDelete = true;
            Bin = System.Convert.ToInt32(cboNumberOfTimes.Text);

            // Deletes bins from the highest number downward and stops at the first bin that still
            // has a time. Example: with 3 bins where bin 3 is blank and bin 2 has a time, bin 3 is
            // deleted, bin 2 returns false, and bin 1 is never checked.
            do
            {
                isDelete = DeleteNotNeedBin(Bin);
                --Bin;
            } while (Bin >= 1 && isDelete != false);

            // Both counters are reused by the per-entry scan below, so they are reset here.
            Bin = 0;
            isDelete = true;

            // Each row whose bin column (3) is "1" is treated as the start of one entry. Columns 0
            // to 2 (id, group code and vendor code) identify the entry.
            for (int i = 0; i < fpsShow.ActiveSheet.RowCount; i++)
            {
                if (fpsShow.ActiveSheet.Cells[i, 3].Text.ToString().Trim() == "1")
                {
                    string strId = fpsShow.ActiveSheet.Cells[i, 0].Text.ToString().Trim();
                    string strGroupCD = fpsShow.ActiveSheet.Cells[i, 1].Text.ToString().Trim();
                    string strVendorCD = fpsShow.ActiveSheet.Cells[i, 2].Text.ToString().Trim();
                    // Counts every row of the same entry, wherever it is in the grid, and checks
                    // its time cells in columns 4 to 10.
                    for (int j = 0; j < fpsShow.ActiveSheet.RowCount; j++)
                    {
                        if (fpsShow.ActiveSheet.Cells[j, 0].Text.ToString().Trim() == strId
                            && fpsShow.ActiveSheet.Cells[j, 1].Text.ToString().Trim() == strGroupCD
                            && fpsShow.ActiveSheet.Cells[j, 2].Text.ToString().Trim() == strVendorCD)
                        {
                            Bin++;
                            // Any non-blank time cell means the entry is still in use, so it is
                            // kept.
                            if (fpsShow.ActiveSheet.Cells[j, 4].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 5].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 6].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 7].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 8].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 9].Text.ToString().Trim() != ""
                                || fpsShow.ActiveSheet.Cells[j, 10].Text.ToString().Trim() != "")
                            {
                                isDelete = false;
                            }

                            // Resets the counter and flag before leaving the inner loop, so the
                            // next starting row begins from zero.
                            if (isDelete == false)
                            {
                                Bin = 0;
                                isDelete = true;
                                break;
                            }

                            // The entry is deleted only when the number of matching rows seen so
                            // far equals the number of bins and every one of those rows was blank.
                            // Example: with 2 bins, two blank rows for the same id, group and
                            // vendor reach Bin == 2 and trigger the delete.
                            if (isDelete == true && Bin == System.Convert.ToInt32(cboNumberOfTimes.Text))
                            {

                                // Moves the active cell to the matched row before getInfo runs.
                                // The parameters built next read cboPurchaserCD and the m_ fields,
                                // and each value except m_level goes through Convert.ToInt32, so
                                // any non-numeric value throws.
                                fpsShow.ActiveSheet.SetActiveCell(j, 2);
                                getInfo();
                                SqlParameter[] objParams;
                                clsDepositSetStoredParameter objDSSP = new clsDepositSetStoredParameter();
                                objParams = objDSSP.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim())
                                   , System.Convert.ToInt32(m_strRegionCD), System.Convert.ToInt32(m_strCatalogue), System.Convert.ToInt32(m_strPriceList), System.Convert.ToInt32(m_strGroupCD), System.Convert.ToInt32(m_strDepCD), System.Convert.ToInt32(m_strDeliveryDestinationCD), m_level
                                    , "@PurchaserCD", "@RegionCD", "@Catalogue", "@PriceList", "@GroupCD", "@DepartmentCD", "@DeliveryDestinationCD", "@Level");

                                // Opens a fresh connection for this single stored procedure call
                                // and closes it straight after.
                                INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");
                                DBAccess objDBOB = new DBAccess(objIniFileOB, "dbOrder_TM");
                                objDBOB.Open();
                                // 得意先発注締日テーブル削除
                                objDBOB.ExecuteStoredProcedure("sp_OrderSchedulesDelete", objParams, TranType.Required);
                                objDBOB.Close();

                                // Resets the counter and flag after a delete so the next starting
                                // row is counted on its own.
                                Bin = 0;
                                isDelete = true;
                                break;
                            }


                        }
                    }

                }


            }
        }
        /// <summary>
        ///発注締切日時－（クリック発注部分を削除する）
        /// </summary>
        /// <returns>bool</returns>
        private bool DeleteNotNeedBin(int nBin)
        {
            // Starts true, so a bin number that matches no grid row at all also counts as
            // deletable, and its delete script still runs.
            bool blIsDelete = true;
            for (int i = 0; i < fpsShow.ActiveSheet.RowCount; i++)
            {
                // Compares the bin column as trimmed text with the bin number, so "2" matches 2
                // but " 2" also matches after trimming.
                if (fpsShow.ActiveSheet.Cells[i, 3].Text.ToString().Trim() == nBin.ToString())
                {
                    if (fpsShow.ActiveSheet.Cells[i, 4].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 5].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 6].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 7].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 8].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 9].Text.ToString().Trim() != ""
                        || fpsShow.ActiveSheet.Cells[i, 10].Text.ToString().Trim() != "")
                    {
                        // The first row of this bin with any time stops the scan, and no delete is
                        // issued.
                        blIsDelete = false;
                        break;
                    }
                }
            }
            if (blIsDelete)
            {
                INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");
                string strSql = string.Empty;
                // Loads DeleteNotNeedBin.sql and replaces the @TimesID placeholder in the text
                // with the bin number, instead of passing it as a parameter.
                strSql = getstrSql(23);
                strSql = strSql.Replace("@TimesID", nBin.ToString());
                DBAccess objDBOB = new DBAccess(objIniFileOB, "dbOrder_TM");
                objDBOB.Open();
                objDBOB.ExecuteSQL(strSql, TranType.Required);
                objDBOB.Close();

            }
            // The caller's do-while loop goes on to the next lower bin only while this returns
            // true.
            return blIsDelete;
        }
        private void cboTimes_SelectedIndexChanged(object sender, EventArgs eu)
        {
            // Copies the chosen time value into txtTime before funSetTime runs.
            txtTime.Text = cboTimes.SelectedValue.ToString();
            funSetTime();
        }
        private void txtGetLetterTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, the colon and backspace (8) are passed through to the text box
                // unchanged.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == ':' || e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else if (e.KeyChar == 8 || e.KeyChar == 13)
                {
                    SqlParameter[] objParams;
                    clsDepositSetStoredParameter objDSSP = new clsDepositSetStoredParameter();
                    // Without a selected bin in cboTimes the Enter key does nothing.
                    if (cboTimes.Text.ToString().Trim() == "")
                    {
                        return;
                    }
                    // IsTimes decides whether the typed text is a valid time. Only then is it
                    // saved through sp_OrderSchedulesUpdateTimes, with @Times set to the bin
                    // number and @GetLetterTime set to the text.
                    if (IsTimes(txtGetLetterTime.Text.ToString().Trim()))
                    {
                        objParams = objDSSP.setDepositSqlParameter(System.Convert.ToInt32(cboTimes.Text.ToString().Trim()), txtGetLetterTime.Text.ToString().Trim()
                            , "@Times", "@GetLetterTime");

                        getRunStoredTable("sp_OrderSchedulesUpdateTimes", objParams, "OrdSchedsUpdateTimes");
                        // After a successful save the same time is mirrored into txtTime,
                        // funSetTime runs, and focus moves back to the grid.
                        txtTime.Text = txtGetLetterTime.Text.ToString().Trim();
                        e.Handled = false;
                        funSetTime();
                        fpsShow.Focus();
                    }
                    else
                    {
                        // An invalid time shows the warning and the Enter key is swallowed.
                        MessageBox.Show(strTimesError, strLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Handled = true;
                    }
                }
                else
                {
                    // Every other key is suppressed, so only digits and colons can be typed.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a non-numeric cboTimes value are shown in a message box and not
                // rethrown.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the screen to its start state: inputs are cleared, the bin and time controls are
        /// disabled, the grid is left with one unbound row and 16 columns, and the delivery list is
        /// left with no rows.
        /// </summary>
        private void frmDepositOrderScheduleIni()
        {
            cboPurchaserCD.Text = "";
            txtPurchaserCD.Text = "";
            txtPurchaserNM.Text = "";
            txtStartDate.Text = "";
            txtEndDate.Text = "";
            txtEOSClassification.Visible = false;
            cboNumberOfTimes.Enabled = false;
            cboTimes.Enabled = false;
            txtTime.Enabled = false;
            txtGetLetterTime.Enabled = false;

            cboTimes.Enabled = false;
            cboNumberOfTimes.Enabled = false;
            fpsShow.Sheets[0].RowCount = 1;
            fpsShow.Sheets[0].DataSource = null;
            fpsShow.Sheets[0].ColumnCount = 16;
            fpnouhinnList.Sheets[0].RowCount = 0;
            DirectoryInfo dirObject = new DirectoryInfo(Directory.GetCurrentDirectory());
            // Loads delOrderSchedeleDate.sql from the Script folder beside the working directory
            // and runs it against dbOrder_TM. The returned data set is not kept.
            string strSql=DBAccess.GetSQLString(dirObject.Parent.FullName + "\\Script", "delOrderSchedeleDate.sql");
            INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "Setting.ini");

            DBAccess objDBOB = new DBAccess(objIniFileOB, "dbOrder_TM");
            objDBOB.Open();
            objDBOB.ExecuteForDataSet(CommandType.Text,strSql, "delOrderSchedeleDate");
            objDBOB.Close();

            // Runs last so that the order-mode filter controls also end up disabled and empty.
            setLoginTypeEnableAndNull();
        }
        /// <summary>
        /// strSql
        /// </summary>
        private string getstrSql(int intSqlType)
        {
            // Starts empty so that an unknown code, or a failure while reading the file, gives
            // back an empty string.
            string strSql="";
            try
            {
                // Script files are read from a Script folder under the parent of the working
                // directory. For example, when the program runs in ...\bin, the files come from
                // ...\Script.
                DirectoryInfo dirObject = new DirectoryInfo(Directory.GetCurrentDirectory());
                switch (intSqlType)
                {
                    case 1:
                        strSql = DBAccess.GetSQLString(dirObject.Parent.FullName + "\\Script", "gertVendor.sql");
                        break;
                    case 2:
                         strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getLoginType.sql");
                        break;
                    case 3:
                       strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getRegion.sql");
                        break;
                    case 4:
                       strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getPriceList.sql");
                        break;
                    case 5:
                       strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getDeliveryDestination.sql");
                        break;
                    case 6:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getDepartment.sql");
                        break;
                    case 7:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "sqGetDealDate.sql");
                        break;
                    case 8:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getMaxTimesID.sql");
                        break;
                    case 9:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getNumberOfTimes.sql");
                        break;
                    case 10:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getOrderScheduleData.sql");
                        break;
                    case 11:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getMaxNumberOfTimes.sql");
                        break;
                    case 12:
                        strSql = DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "selectRegionCD.sql");
                        break;
                    case 13:
                       strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "selectDepCD.sql");
                        break;
                    case 14:
                       strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "selectPriceListCD.sql");
                        break;
                    case 15:
                       strSql= DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "updateDate.sql");
                        break;
                    case 16:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "selectVendorCD.sql");
                        break;
                    case 17:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "insertDate.sql");
                        break;
                    // Codes 17 and 18 both load insertDate.sql.
                    case 18:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "insertDate.sql");
                        break;
                    case 19:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getTime.sql");
                        break;
                    case 20:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "deleteOldSchedule.sql");
                        break;
                    case 21:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "getSchuduleTime.sql");
                        break;
                    case 22:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "GetSchedule.sql");
                        break;
                    case 23:
                        strSql=DBAccess.GetSQLString(dirObject.Parent.FullName+"\\Script", "DeleteNotNeedBin.sql");
                        break;
                    // Any code outside 1 to 23 gives an empty string and does not raise an error.
                    default:
                        strSql = "";
                        break;
                }

                return strSql;

            }
            catch (Exception ex)
            {
                // A read failure is reported here, and the caller gets the empty string, so it
                // must cope with empty SQL.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return strSql;
            }
 
        }
        /// <summary>
        /// 設置発注モード用コンボボックスデータ
        /// </summary>
        /// <param name="objectTable"></param>
        private void setLoginTypeData(DataTable objectTable)
        {

            try
            {
                // Binds the login-type combo only when the table has rows. Its values come from
                // the Name column.
                if (objectTable.Rows.Count > 0)
                {
                    txtLoginType.DataSource = objectTable;
                    txtLoginType.ValueMember = "Name";

                }
                else
                {
                    // An empty result shows the no-data message and leaves any earlier binding in
                    // place.
                    MessageBox.Show(strNoData, strLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // getDataTable returns null after reporting its own error. Reading Rows on null
                // then throws and is reported again here.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 取得正常数据的DataTable对象
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        private DataTable getDataTable(string strSql, string strTableName)
        {
            // Every call reads setting.ini and connects through the dbOrder_TM section.
            INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");

            DBAccess objDBOB = new DBAccess(objIniFileOB, "dbOrder_TM");
            try
            {
                objDBOB.Open();
                // Removes any table of the same name from ds first. DataTableCollection.Add throws
                // on a duplicate name, and this also keeps only the latest result under each name.
                if (ds.Tables.Contains(strTableName))
                {
                    ds.Tables.Remove(strTableName);
                }

                DataTable dt = objDBOB.ExecuteForDataTable(CommandType.Text, strSql);
                dt.TableName = strTableName;
                ds.Tables.Add(dt);
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Returns null after showing the error, so callers must check the result before
                // using it. The connection is still closed by the finally block.
                return null;
            }
            finally
            {
                objDBOB.Close();
            }
        }

        /// <summary>
        ///取得正常数据的DataTable对象
        /// </summary>
        /// <param name="strSql">sql语句</param>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        public DataTable getDeDataTable(string strSql, string strTableName)
        {
            INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");

            // Same as getDataTable, except it connects through the dbSqllive_TM section of
            // setting.ini.
            DBAccess objDBOB = new DBAccess(objIniFileOB, "dbSqllive_TM");
            try
            {
                objDBOB.Open();
                if (ds.Tables.Contains(strTableName))
                {
                    ds.Tables.Remove(strTableName);
                }

                DataTable dt = objDBOB.ExecuteForDataTable(CommandType.Text, strSql);
                dt.TableName = strTableName;
                ds.Tables.Add(dt);
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return null;
            }
            finally
            {
                objDBOB.Close();
            }
        }

        /// <summary>
        /// 设置EXTExtComboBox对象的数据
        /// </summary>
        /// <param name="cboObject">控件名</param>
        /// <param name="objectTable">数据集</param>
        private void setExtComboBoxData(ExtComboBox cboObject, DataTable objectTable)
        {
            try
            {
                // An empty table leaves the combo's earlier data source as it was.
                if (objectTable.Rows.Count > 0)
                {

                    cboObject.DataType = DataSourceView.DataTable;
                    cboObject.DataSource = objectTable;
                    // The bound combo shows three columns of each row.
                    cboObject.Cols = 3;
                }
                // Only the department combo gets its value column set here, taken from V_商品階層名_2.
                // If that column is missing, Columns returns null and the error is caught below.
                if (objectTable.Rows.Count > 0 && cboObject.Name.ToString().Trim() == cboDepCD.Name.ToString().Trim())
                {
                    cboObject.ValueMember = objectTable.Columns["V_商品階層名_2"].ColumnName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        private int getTypeIndex(int intType)
        {
            return intType;
        }
        /// <summary>
        /// 设置发注モード对应的索引值
        /// </summary>
        /// <param name="strLoginTypeValue">发注モード的值</param>
        /// <returns>對應發注模式的索引值</returns>
        private int setLoginTypeIndex(string strLoginTypeValue)
        {
            // The shared intLoginTypeIndex is reset to 0 on every call. On the empty-value path it
            // stays 0 even though the return value is -1.
            intLoginTypeIndex = 0;
            int intIndex = 0;
            // An empty mode value returns -1 without querying the database.
            if (strLoginTypeValue == "")
            {
                intIndex = -1;
            }
            else
            {

                string strSql = getstrSql(2);
                // Adds a Name filter to the getLoginType.sql text, so that query must end where an
                // extra "and" condition is valid. Single quotes are doubled so the value stays one
                // literal; for example A'B becomes 'A''B'.
                strSql += " and mstOrderBook_Level.[Name]='";
                strSql += (strLoginTypeValue ?? "").Replace("'", "''");
                strSql += "'";
                try
                {
                    DataTable dt = getDataTable(strSql, "GetLoginTypeIndex");
                    if (dt.Rows.Count != 0)
                    {
                        // The first column of the first row is taken as the index and converted
                        // through Int16, so a non-numeric value throws and is handled below.
                        intIndex = System.Convert.ToInt16(dt.Rows[0][0].ToString());
                        intLoginTypeIndex = intIndex;
                    }
                    else
                    {
                        // No matching mode gives -1, both in the return value and in the shared
                        // field.
                        intIndex = -1;
                        intLoginTypeIndex = -1;
                    }

                }
                catch (Exception ex)
                {
                    // This also covers a null table from getDataTable, whose Rows access throws;
                    // the result is then -1.
                    intIndex = -1;
                    intLoginTypeIndex = -1;
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return intIndex;
        }
        /// <summary>
        /// 选择不同的发注模式 其他控件的显示情况不一样
        /// </summary>
        /// <param name="intType"></param>
        private void setLoginType(int intType)
        {

            // Every mode starts from a state where all filter controls are disabled and empty.
            // Each case then enables only its own controls and loads their lists.
            setLoginTypeEnableAndNull();
            switch (intType)
            {

                case 0:
                    // Mode 0 applies its colour setting, clears the filters again, and formats the
                    // grid, with no list loading.
                    funColorChange(0);
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    setLoginTypeEnableAndNull();
                    fpspreadformat();
                    break;
                case 1://エリア－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboRegionCD.Enabled = true;
                    txtRegionCD.Enabled = true;
                    setExtComboBoxData(cboRegionCD, getDataTable(getstrSql(3), "OrderScheduleRegion"));
                    break;
                case 2://価格表－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboPriceList.Enabled = true;
                    txtPriceList.Enabled = true;
                    setExtComboBoxData(cboPriceList, getDataTable(getstrSql(4), "OrderSchedulePriceList"));
                    break;
                case 3://エリア－価格表－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboRegionCD.Enabled = true;
                    txtRegionCD.Enabled = true;
                    cboPriceList.Enabled = true;
                    txtPriceList.Enabled = true;
                    setExtComboBoxData(cboRegionCD, getDataTable(getstrSql(3), "OrderScheduleRegion"));
                    setExtComboBoxData(cboPriceList, getDataTable(getstrSql(4), "OrderSchedulePriceList"));
                    break;
                case 4://部門－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboDepCD.Enabled = true;
                    txtDepCD.Enabled = true;
                    // Department rows are sorted by casting V_商品階層_2 to int, so codes sort by
                    // number, with 10 after 9.
                    setExtComboBoxData(cboDepCD, getDataTable(getstrSql(6) + " ORDER BY cast([V_商品階層_2] as int)", "OrderScheduleDepartment"));
                    break;
                case 5://エリア－部門－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboRegionCD.Enabled = true;
                    txtRegionCD.Enabled = true;
                    cboDepCD.Enabled = true;
                    txtDepCD.Enabled = true;
                    setExtComboBoxData(cboRegionCD, getDataTable(getstrSql(3), "OrderScheduleRegion"));
                    setExtComboBoxData(cboDepCD, getDataTable(getstrSql(6) + " ORDER BY cast([V_商品階層_2] as int)", "OrderScheduleDepartment"));
                    break;
                case 6://価格表－部門－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboPriceList.Enabled = true;
                    txtPriceList.Enabled = true;
                    cboDepCD.Enabled = true;
                    txtDepCD.Enabled = true;
                    setExtComboBoxData(cboPriceList, getDataTable(getstrSql(4), "OrderSchedulePriceList"));
                    setExtComboBoxData(cboDepCD, getDataTable(getstrSql(6) + " ORDER BY cast([V_商品階層_2] as int)", "OrderScheduleDepartment"));
                    break;
                case 7://エリア－価格表－部門－発注
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    cboRegionCD.Enabled = true;
                    txtRegionCD.Enabled = true;
                    cboDepCD.Enabled = true;
                    txtDepCD.Enabled = true;
                    cboPriceList.Enabled = true;
                    txtPriceList.Enabled = true;
                    setExtComboBoxData(cboRegionCD, getDataTable(getstrSql(3), "OrderScheduleRegion"));
                    setExtComboBoxData(cboDepCD, getDataTable(getstrSql(6) + " ORDER BY cast([V_商品階層_2] as int)", "OrderScheduleDepartment"));
                    setExtComboBoxData(cboPriceList, getDataTable(getstrSql(4), "OrderSchedulePriceList"));
                    break;
                case 8://納品先－部門－発注
                    // Modes 8 and 9 leave the delivery destination name empty; the other modes
                    // fill it from strDestinationNM.
                    txtDeliveryDestinationNM.Text = "";
                    cboDeliveryDestinationCD.Enabled = true;
                    txtNouHinCD.Enabled = true;
                    setExtComboBoxData(cboDeliveryDestinationCD, getDataTable(getstrSql(5), "OrderScheduleDeliveryDestination"));
                    break;
                case 9://品番別
                    txtDeliveryDestinationNM.Text = strDestinationNM;
                    // The name set just above is overwritten, so mode 9 also ends with an empty
                    // destination name.
                    txtDeliveryDestinationNM.Text = "";
                    cboDepCD.Enabled = true;
                    txtDepCD.Enabled = true;
                    cboDeliveryDestinationCD.Enabled = true;
                    txtNouHinCD.Enabled = true;
                    setExtComboBoxData(cboDepCD, getDataTable(getstrSql(6) + " ORDER BY cast([V_商品階層_2] as int)", "OrderScheduleDepartment"));
                    setExtComboBoxData(cboDeliveryDestinationCD, getDataTable(getstrSql(5), "OrderScheduleDeliveryDestination"));
                    break;
                default:
                    // An unknown mode number leaves every filter control disabled and empty.
                    setLoginTypeEnableAndNull();
                    break;
            }
        }
        /// <summary>
        /// 设置一些控件不可用 及置空
        /// </summary>
        private void setLoginTypeEnableAndNull()
        {
            // Turns off all four filter pairs: region, price list, department and delivery
            // destination.
            cboRegionCD.Enabled = false;
            txtRegionCD.Enabled = false;
            cboPriceList.Enabled = false;
            txtPriceList.Enabled = false;
            cboDepCD.Enabled = false;
            txtDepCD.Enabled = false;
            cboDeliveryDestinationCD.Enabled = false;
            txtNouHinCD.Enabled = false;



            // The combo texts and name boxes are cleared. txtDepCD and txtNouHinCD are only
            // disabled here, so they keep their text.
            cboRegionCD.Text = "";
            txtRegionCD.Text = "";
            cboPriceList.Text = "";
            txtPriceList.Text = "";
            cboDepCD.Text = "";

            cboDeliveryDestinationCD.Text = "";
            txtRegionNM.Text = "";
            txtPriceListNM.Text = "";
            txtDepNM.Text = "";
        }
        /// <summary>
        /// 取得正常数据的DataTable对象 调用存储过程
        /// </summary>
        /// <param name="strStoredName">存储过程名</param>
        /// <param name="prms">参数</param>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        private DataTable getRunStoredTable(string strStoredName, SqlParameter[] prms, string strTableName)
        {
            // Works like getDataTable, but runs a stored procedure with the given parameters on
            // dbOrder_TM instead of plain SQL text.
            INIFile objIniFileOB = new INIFile(Directory.GetCurrentDirectory(), "setting.ini");

            DBAccess objDBOB = new DBAccess(objIniFileOB, "dbOrder_TM");
            try
            {
                objDBOB.Open();
                // Removes any earlier table of the same name before adding the new result to ds.
                if (ds.Tables.Contains(strTableName))
                {
                    ds.Tables.Remove(strTableName);
                }

                // The procedure's result set becomes the table that is returned and stored under
                // strTableName.
                DataTable dt = objDBOB.ExecuteForDataTable(strStoredName, prms);
                dt.TableName = strTableName;
                ds.Tables.Add(dt);
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // On failure the error is shown and null is returned. Callers that ignore the
                // result, such as the letter-time save, go on as if the update had run.
                return null;
            }
            finally
            {
                objDBOB.Close();
            }
        }
        #endregion
    }

}
