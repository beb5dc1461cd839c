/*
 * Manages the order schedule screen for one purchaser. When the purchaser code changes, the form
 * looks up a start period, runs a deposit or non-deposit initialisation, sets the number of sends,
 * writes the purchaser settings back, and refreshes the send-time combo and both spread grids. A
 * dispatcher picks one of seven update procedures, depending on which combination of region, price
 * list, department and delivery destination is filled in. Schedule reads and writes build the same
 * set of key codes. They come from the m_ fields when intLoginTypeIndex is -1 and from the form's
 * controls otherwise, with "-1" standing for a blank control.
 */
using System;
using System.Windows.Forms;
using System.Data;
using FarPoint.Win.Spread;
using FarPoint.Win;
using FarPoint.Win.Spread.CellType;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using TRIAL.WELLATRA.ClassLibrary;

namespace TRIAL.WELLATRA.OrderPurchase
{
	public partial class frmDepositOrderSchedule : System.Windows.Forms.Form
	{/// <summary>
		/// 变更用户代码时对应的处理
		/// </summary>
		///
		private void funPurchaserCDChanges()
		{
            System.Data.DataTable dtPeriod;
            string strSqlGetTime;
            System.Data.DataTable dtSchedule;
            System.Data.SqlClient.SqlParameter[] myparameter;
            System.Data.SqlClient.SqlParameter[] myParameter3;
            clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

            try
            {
                // A blank purchaser code only shows a warning and moves focus to txtPurchaserCD,
                // not to the combo. No query or update runs.
                if (cboPurchaserCD.Text.ToString().Trim() == "")
                {
                    MessageBox.Show(strPurchaserCD, strLabel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaserCD.Focus();
                }
                else
                {
                    // The purchaser code must parse as Int32. Non-numeric text throws a
                    // FormatException here, the catch at the end of the method shows it, and none
                    // of the later steps run.
                    myparameter = clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()), "@PurchaserCD");
                    // Query 19 is built by replacing the @supplier token with the trimmed combo
                    // text. The myparameter array built above is passed only to the stored
                    // procedures.
                    strSqlGetTime = this.getstrSql(19);
                    strSqlGetTime = strSqlGetTime.Replace("@supplier", cboPurchaserCD.Text.ToString().Trim());

                    dtPeriod = this.getDeDataTable(strSqlGetTime, "GetTime");
                    // A non-empty period result selects the Deposit variants of both the init
                    // procedure and the name-update procedure further down, and keeps the first
                    // cell as strStartDate. An empty result clears strStartDate and uses the plain
                    // variants. Both init calls store their result under the same table name.
                    if (dtPeriod.Rows.Count != 0)
                    {
                        this.strStartDate = dtPeriod.Rows[0][0].ToString();

                        dtSchedule = this.getRunStoredTable("sp_DepositOrdSchedsPurchChanInit", myparameter, "DepositOrdSchedsPurchChanInit");
                    }
                    else
                    {
                        this.strStartDate = "";
                        dtSchedule = this.getRunStoredTable("sp_OrdSchedsPurchChanInit", myparameter, "DepositOrdSchedsPurchChanInit");
                    }

                                // When the setting is on, the largest TimesID of 1 or more is
                                // shown. With no such row, the count falls back to 1.
                                if (this.labTimesCorrespond.Text == "1")
                    {
                        cboNumberOfTimes.Visible = true;
                        String filterExpression = "TimesID>=1";
                        String sortOrder = "TimesID DESC";
                        DataRow[] foundRows;
                        // Select returns only rows with TimesID of 1 or more, largest first. For
                        // TimesID values 1, 2 and 3, foundRows[0] is the row with 3, and the combo
                        // gets that row's first column.
                        foundRows = dtSchedule.Select(filterExpression, sortOrder);
                        // The check counts the filtered rows, so rows that all have a TimesID
                        // below 1 also fall back to 1.
                        if (foundRows.Length == 0)
                        {
                            cboNumberOfTimes.Text = "1";
                        }
                        else
                        {
                            cboNumberOfTimes.Text = foundRows[0][0].ToString().Trim();
                        }
                    }

                    // Every numeric field goes through Convert.ToInt32, so a blank txtEOSFAX or
                    // cboNumberOfTimes throws here. The six values come first, then their six
                    // parameter names in the same order.
                    myParameter3 = clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()), this.txtPurchaserNM.Text.ToString().Trim(), System.Convert.ToInt32(this.txtEOSFAX.Text.ToString().Trim()), System.Convert.ToInt32(this.labAppointmentCorrespond.Text.ToString().Trim()), System.Convert.ToInt32(this.labTimesCorrespond.Text.ToString().Trim()), System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()), "@PurchaserCD", "@PurchaserName", "@EOSClassification", "@AppointmentCorrespond", "@TimesCorrespond", "@NumberOfTimes");
                    if (dtPeriod.Rows.Count != 0)
                    {
                        this.getRunStoredTable("sp_DepositOrdSchedsPurchChanNameUpd", myParameter3, "DepositOrdSchedsPurchChanNameUpd");
                    }
                    else
                    {
                        this.getRunStoredTable("sp_OrdSchedsPurchChanNameUpd", myParameter3, "OrdSchedsPurchChanNameUpd");
                    }

                    // Order matters. funSetTime1 and funSetTime both load the table named
                    // OrderScheduleNumberOfTimes, and the later funSetTime fills cboTimes from the
                    // TimesID-limited query. The lines after it then read that table.
                    this.funSetTime1();
                    this.funOrderSelect();
                    if (labTimesCorrespond.Text.ToString() == "1")
                        cboNumberOfTimes.Enabled = true;

                    this.funSetTime();

                    this.cboTimes.SelectedIndex = 0;
                    // Rows[0] throws when the purchaser has no send-time rows, and the catch below
                    // reports it. txtTime takes the second column of the first row, which matches
                    // cboTimes being set to its first item.
                    txtTime.Text = this.ds.Tables["OrderScheduleNumberOfTimes"].Rows[0][1].ToString();
                    SqlParameter[] myparameter1;
                    myparameter1 =
                        clsgetSqlParater.setDepositSqlParameter(Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()), "@NumberOfTimes");
                    // The final step stores the current number of sends, after the grids and the
                    // send-time list have been refreshed with it.
                    this.getRunStoredTable("sp_OrderSchedulesUpdateNumberOfTimes", myparameter1, "NumberOfTimes");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		/// 变更发送时间顺序的的值对应的处理
		/// </summary>
		///
		private void funTimesChanges()
		{
            // Pairs the selected send order with the text in txtTime and stores them. cboTimes
            // must parse as an integer. There is no catch here, so a failure reaches the caller.
            System.Data.SqlClient.SqlParameter[] myparameter;
            clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

            myparameter =
                        clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboTimes.Text.ToString().Trim()), txtTime.Text.ToString().Trim(), "@Times", "@GetLetterTime");

            this.getRunStoredTable("sp_OrderSchedulesUpdateTimes", myparameter, "OrdSchedsPurchUpdateTimes");
        }
		/// <summary>
		/// intType picks which combination of codes is written. Cases 0, 3 and 7, and any other
		/// value, do nothing. Each active case calls its update only when both the code combo and
		/// its name box are non-blank. The inner else-break leaves the switch exactly as the
		/// following break would. Any exception from an update is shown in a plain message box.
		/// </summary>
		private void funSelectedLoginIndex(int intType)
		{
			try
			{
				switch(intType)
				{
					case 0:
						break;
					case 1:
                        if (cboRegionCD.Text.ToString().Trim() != "" && this.txtRegionNM.Text.ToString().Trim() != "")
                            funRegionChanges();
                        else
                            break;
						break;
					case 2:
                        if (cboPriceList.Text.ToString().Trim() != "" && this.txtPriceListNM.Text.ToString().Trim() != "")
							funPriListChanges();
						else
							break;
						break;
					case 3:
						break;
					case 4:
                        if (cboDepCD.Text.ToString().Trim() != "" && this.txtDepNM.Text.ToString().Trim() != "")
							funPurchDeptChanges();
						else
							break;
						break;
					case 5:
                        if (cboRegionCD.Text.ToString().Trim() != "" && this.txtRegionNM.Text.ToString().Trim() != "" && this.txtDepNM.Text.ToString().Trim() != "" && cboDepCD.Text.ToString().Trim() != "")
							funRegDptChanges();
						else
							break;
						break;
					case 6:
                        if (cboDepCD.Text.ToString().Trim() != "" && this.txtDepNM.Text.ToString().Trim() != "" && this.txtPriceListNM.Text.ToString().Trim() != "" && cboPriceList.Text.ToString().Trim() != "")
							funPriDepChanges();
						else
							break;
						break;
					case 7:
						break;
					case 8:
                        if (cboDeliveryDestinationCD.Text.ToString().Trim() != "" && txtDeliveryDestinationNM.Text.ToString().Trim() != "")
							funPurchStorChanges();
						else
							break;
						break;
					case 9:
                        if (cboDepCD.Text.ToString().Trim() != "" && txtDepNM.Text.ToString().Trim() != "" && txtDeliveryDestinationNM.Text.ToString().Trim() != "" && cboDeliveryDestinationCD.Text.ToString().Trim() != "")
						{
							// Case 9 writes in two steps: the purchaser's basic settings first,
							// then the purchaser-department row with destination, group and
							// department.
							funPurchBasChanges();
							funPurchaserDeptChanges();
						}
						else
							break;
						break;
					default:
						break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message.ToString());
			}
		}

		/// <summary>
		/// Sends the purchaser settings plus the region code. Like the six sibling update methods
		/// below, it lists the values first and then the parameter names in the same order,
		/// converting each numeric control with Convert.ToInt32. None of them catches errors
		/// itself. When called through funSelectedLoginIndex, that method's catch reports a
		/// conversion failure.
		/// </summary>
		private void funRegionChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboRegionCD.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@RegionCD","@NumberOfTimes");

			this.getRunStoredTable("sp_OrderSchedulesUpdateRegion",setParameter,"OrdSchedsPurchRegion");

		}

		private void funRegDptChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// Writes the department code to the console output only. It does not affect the
			// parameters.
			Console.WriteLine(cboDepCD.Text.ToString().Trim());

			// Adds the group code from txtGroupCD and the department from cboDepCD to the region
			// update.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboRegionCD.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),System.Convert.ToInt32(txtGroupCD.Text.ToString().Trim()),System.Convert.ToInt32(cboDepCD.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@RegionCD","@NumberOfTimes","@GroupCD","@DepartmentCD");

			this.getRunStoredTable("sp_OrderSchedulesUpdateRegAndDep",setParameter,"OrdSchedsPurchRegDpt");

		}

		private void funPriListChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// The catalogue comes from txtCatalogue and the price list from the combo. Both must
			// be numeric.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(txtCatalogue.Text.ToString().Trim()),System.Convert.ToInt32(cboPriceList.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@Catalogue","@PriceList","@NumberOfTimes");

			this.getRunStoredTable("sp_OrderSchedulesUpdatePriceList",setParameter,"OrdSchedsPurchPriList");

		}

		private void funPriDepChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// NumberOfTimes comes last here, after group and department. Its name is also last, so
			// values and names still line up.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(txtCatalogue.Text.ToString().Trim()),System.Convert.ToInt32(cboPriceList.Text.ToString().Trim()),System.Convert.ToInt32(txtGroupCD.Text.ToString().Trim()),System.Convert.ToInt32(cboDepCD.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@Catalogue","@PriceList","@GroupCD","@DepartmentCD","@NumberOfTimes");

			this.getRunStoredTable("sp_OrderSchedulesUpdatePriAndDep",setParameter,"OrdSchedsPurchPriDep");

		}

		private void funPurchBasChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// The same six values as the name update in funPurchaserCDChanges, sent to a different
			// procedure.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@NumberOfTimes");

			this.getRunStoredTable("sp_OrderSchedulesUpdatePurchaserBas",setParameter,"OrdSchedsPurchBas");

		}

		private void funPurchStorChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// Adds the delivery destination code, which must be numeric, after the number of
			// sends.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),System.Convert.ToInt32(cboDeliveryDestinationCD.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@NumberOfTimes","@DeliveryDestinationCD");

			this.getRunStoredTable("sp_OrderSchedulesUpdatePurchaserStor",setParameter,"OrdSchedsPurchStor");

		}

		private void funPurchaserDeptChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// Extends the delivery-destination update with group and department. In case 9 of the
			// dispatcher it runs after funPurchBasChanges.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),System.Convert.ToInt32(cboDeliveryDestinationCD.Text.ToString().Trim()),System.Convert.ToInt32(txtGroupCD.Text.ToString().Trim()),System.Convert.ToInt32(cboDepCD.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@NumberOfTimes","@DeliveryDestinationCD","@GroupCD","@DepartmentCD");

			this.getRunStoredTable("sp_OrderSchedulesUpdatePurchaserDept",setParameter,"OrdSchedsPurchaserDept");

		}

		private void funPurchDeptChanges()
		{
            System.Data.SqlClient.SqlParameter[] setParameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// Sends group and department without region or price list, for case 4 of the
			// dispatcher.
			setParameter=clsgetSqlParater.setDepositSqlParameter(System.Convert.ToInt32(cboPurchaserCD.Text.ToString().Trim()),txtPurchaserNM.Text.ToString().Trim(),System.Convert.ToInt32(txtEOSFAX.Text.ToString().Trim()),System.Convert.ToInt32(labAppointmentCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(labTimesCorrespond.Text.ToString().Trim()),System.Convert.ToInt32(cboNumberOfTimes.Text.ToString().Trim()),System.Convert.ToInt32(txtGroupCD.Text.ToString().Trim()),System.Convert.ToInt32(cboDepCD.Text.ToString().Trim()),"@PurchaserCD","@PurchaserName","@EOSClassification","@AppointmentCorrespond","@TimesCorrespond","@NumberOfTimes","@GroupCD","@DepartmentCD");

			this.getRunStoredTable("sp_OrderSchedulesUpdateDept",setParameter,"OrdSchedsPurchDept");
		}

		private Boolean IsTimes(String strTime)
		{
			// Only the exact form HH:MM with a two-digit hour can pass. Longer strings are
			// rejected here. Shorter ones make a Substring call throw, which the catch turns into
			// false. For example, "9:30" returns false, "09:30" returns true and "25:00" returns
			// false.
			if(strTime.Length>5)
				return false;
			else
			{
				try
				{
					String strHour=strTime.Substring(0,2);
					String strLevel=strTime.Substring(2,1);
					String strMinute=strTime.Substring(3,2);

					// An hour of 24 passes the test only as "24:00", while a minute of 60 or more
					// is rejected.
					if(Convert.ToInt16(strHour)>24 || strLevel!=":" || Convert.ToInt16(strMinute)>59
						|| (Convert.ToInt16(strHour)==24 && Convert.ToInt16(strMinute)>0))
						return false;
					else
						return true;
				}
				catch
				{
					return false;
				}
			}
		}

		private void funSetTime()
		{
            System.Data.DataTable dt2;
            string strTime;
            int intNumberOfTimes;
            // Query 9 is filtered by purchaser, with single quotes doubled, and by TimesID up to
            // the number of sends. Purchaser 123 with 3 sends appends "PurchaserCD='123' and
            // dbo.wrkOrderBook_GetLetter.TimesID <=3". The result fills cboTimes.
            strTime = this.getstrSql(9);
            strTime += " where dbo.wrkOrderBook_GetLetter.PurchaserCD='";
            strTime += cboPurchaserCD.Text.ToString().Trim().Replace("'", "''");
            strTime += "'";
            strTime += " and dbo.wrkOrderBook_GetLetter.TimesID <=";
            if (int.TryParse(cboNumberOfTimes.Text.ToString().Trim(), out intNumberOfTimes))
                strTime += intNumberOfTimes.ToString();

            dt2 = this.getDataTable(strTime, "OrderScheduleNumberOfTimes");
            this.setExtComboBoxData(cboTimes, dt2);

		}
		private void funSetTime1()
		{
            string strTime;
            // Loads query 11 for the purchaser from the input table under the name
            // OrderScheduleNumberOfTimes. The returned table is not kept, and funSetTime later
            // loads the same name.
            strTime = this.getstrSql(11);
            strTime += " where dbo.wrkOrderBook_Input.PurchaserCD='";
            strTime += cboPurchaserCD.Text.ToString().Trim().Replace("'", "''");
            strTime += "'";

            this.getDataTable(strTime, "OrderScheduleNumberOfTimes");

        }

        private void funsetFpScheduleData()
        {
            System.Data.DataTable dt4;
            string strSql1;
            
            // Query 10 gets no filter added and binds straight to fpsShow. funOrderSelect hides
            // column 3 afterwards.
            strSql1 = this.getstrSql(10);
            
    
            dt4 = this.getDataTable(strSql1, "FpScheduleData");
            
            fpsShow.DataSource = dt4;
        }


        /// <summary>
        /// 检查所有输入是否都为空白
        /// </summary>
        public Boolean IsAllEmpty
		{
			get
			{
				// Checks whether the four code boxes are enabled, not what they contain. The
				// property is true only when none of them is enabled.
				if( !(txtRegionCD.Enabled
					||txtPriceList.Enabled
					||txtNouHinCD.Enabled
					||txtDepCD.Enabled))
					return true;
				else
					return false;
			}
		}
		/// <summary>
		/// 取得显示的DATATABLE
		/// </summary>
		/// <param name="intSchedulelevel">管理级别 1:指定科目 4:生鲜 5:汽车配件 8:指定纳品</param>
		/// <param name="intWeeksDay">星期几</param>
		/// <returns>返回DataTable</returns>
		private DataTable getOrderScheduleTable(int intSchedulelevel,int intWeeksDay)
		{
            // Catalogue and price list default to "-1", while the other codes default to empty. An
            // order type that does not set a code therefore sends either "-1" or an empty string
            // for it.
            string strRegionCD = string.Empty;
			String strCatalogue="-1";
			String strPriceList="-1";
			String strGroupCD=string.Empty;
			String strDepCD=string.Empty;
			String strDeliveryDestinationCD=string.Empty;
			String strPurchaserCD=string.Empty;
			DataTable dt3;
			SqlParameter[] myparameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			strPurchaserCD=cboPurchaserCD.Text.ToString().Trim();

			// With intLoginTypeIndex at -1, the codes come from the m_ fields for m_strOrderType,
			// and each listed type replaces the caller's level. The default branch keeps the
			// caller's level and sends "-1" for every code. Otherwise the caller's level stays and
			// each code comes from a control.
			if(intLoginTypeIndex==-1)
			{
				switch (m_strOrderType)
				{
					// Generic sends "-1" for every code, as the writer does.
					case ("0"):      //generic
						intSchedulelevel = 0;
						strRegionCD="-1";
						strGroupCD="-1";
						strDepCD="-1";
						strDeliveryDestinationCD="-1";
                        break;
					case ("1"):      //regional
						intSchedulelevel = 1;
						strRegionCD=m_strRegionCD;
						break;
					case ("2"):      //price list
					case ("6"):      //price list + department
						// Types "2" and "6" share this branch, so the level is the numeric value
						// of the type string: 2 or 6.
						intSchedulelevel = Convert.ToInt32(m_strOrderType);
						strCatalogue=m_strCatalogue;
						strPriceList=m_strPriceList;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					case ("4"):      //fresh
						intSchedulelevel = 4;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					case ("5"):     //auto accessories
						intSchedulelevel = 5;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						strRegionCD=m_strRegionCD;
						break;
					case ("8"):     //specific classification + delivery dest
						intSchedulelevel = 8;
						strDeliveryDestinationCD=m_strDeliveryDestinationCD;
						break;
					case ("9"):     //specific classification + delivery dest (auto accessories)
						intSchedulelevel = 9;
						strDeliveryDestinationCD=m_strDeliveryDestinationCD;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					default:        // will match all
						strRegionCD = "-1";
						strCatalogue="-1";
						strPriceList="-1";
						strGroupCD="-1";
						strDepCD="-1";
						strDeliveryDestinationCD="-1";
						break;
				}
			}
			else
			{
				// Blankness is tested on cboRegionCD, while the value sent comes from txtRegionCD.
				if (cboRegionCD.Text.ToString().Trim() =="")
					strRegionCD="-1";
				else
			    	strRegionCD=txtRegionCD.Text.ToString().Trim();
				if(txtCatalogue.Text.ToString().Trim() =="")
					strCatalogue="-1";
				else
					strCatalogue=txtCatalogue.Text.ToString().Trim();
				if(cboPriceList.Text.ToString().Trim() =="")
					strPriceList="-1";
				else
					strPriceList=cboPriceList.Text.ToString().Trim();
				if(txtGroupCD.Text.ToString().Trim() =="")
					strGroupCD="-1";
				else
					strGroupCD=txtGroupCD.Text.ToString().Trim();
				if(cboDepCD.Text.ToString().Trim() =="")
					strDepCD="-1";
				else
					strDepCD=cboDepCD.Text.ToString().Trim();
				if(cboDeliveryDestinationCD.Text.ToString().Trim() =="")
					strDeliveryDestinationCD="-1";
				else
					strDeliveryDestinationCD=cboDeliveryDestinationCD.Text.ToString().Trim();

			}

			// Nine string values are followed by their nine names in the same order. @WeekDay
			// receives the day number from 1 to 7, and "@Cataloguel" is passed as it stands.
			myparameter= clsgetSqlParater.setDepositSqlParameter(intSchedulelevel.ToString(),strPurchaserCD,intWeeksDay.ToString(),strRegionCD,strCatalogue,strPriceList,strGroupCD,
				                                                                       strDepCD,strDeliveryDestinationCD,"@Schedulelevel","@PurchaserCD","@WeekDay","@RegionCD","@Cataloguel","@PriceList",
				                                                                       "@GroupCD","@DepCD","@DeliveryDestination");

			dt3=this.getRunStoredTable("sp_getOrderSchedulesData",myparameter,"SetOrderSchedulesData");

			return dt3;
		}


		/// <summary>
		/// DataTable取得的数据绑定到Spread
		/// </summary>
		/// <param name="intSchedulelevel">管理级别 1:指定科目 4:生鲜 5:汽车配件 8:指定纳品</param>
		/// <param name="intWeeksDay">星期几</param>
		private void funSetOrderSchedule(int intSchedulelevel,int intWeeksDay)
		{
			DataTable dt = getOrderScheduleTable(intSchedulelevel,intWeeksDay);

			// The grid's row count is set to the result's row count, so rows beyond it are dropped
			// and an empty result leaves an empty grid. Column 0 gets TimesID and columns 1 to 7
			// get Delivery_1 to Delivery_7.
			int i=dt.Rows.Count;
			fpnouhinnList.Sheets[0].RowCount=i;

			for(int j=0; j < i; j++)
			{
				fpnouhinnList.Sheets[0].Cells[j,0,j,0].Text=dt.Rows[j]["TimesID"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,1,j,1].Text=dt.Rows[j]["Delivery_1"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,2,j,2].Text=dt.Rows[j]["Delivery_2"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,3,j,3].Text=dt.Rows[j]["Delivery_3"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,4,j,4].Text=dt.Rows[j]["Delivery_4"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,5,j,5].Text=dt.Rows[j]["Delivery_5"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,6,j,6].Text=dt.Rows[j]["Delivery_6"].ToString();
				fpnouhinnList.Sheets[0].Cells[j,7,j,7].Text=dt.Rows[j]["Delivery_7"].ToString();
			}

		}

		/// <summary>
		/// 将Spread上的纳品日程逐行写回数据库
		/// </summary>
		/// <param name="intWeeksday">星期几</param>
		/// <param name="intTypeIndex">管理级别</param>
		private void funUpdataSchedule(int intWeeksday,int intTypeIndex)
		{
			int times;
			int type=0;
			string strTimesID=string.Empty;
			string strRegionCD=string.Empty;
			string strCatalogue="-1";
			string strPriceList="-1";
			string strGroupCD=string.Empty;
			string strDepCD=string.Empty;
			string strDeliveryDestinationCD=string.Empty;
			string strWeekDay=string.Empty;
			string strPurchaserCD=string.Empty;

			SqlParameter[] myparameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// The loop below covers the first cboNumberOfTimes rows of the grid. A blank or
			// non-numeric count throws here, before any write.
			times=Convert.ToInt16(cboNumberOfTimes.Text.ToString().Trim());
			strPurchaserCD=cboPurchaserCD.Text.ToString().Trim();


			if(intLoginTypeIndex==-1)
			{
				switch (m_strOrderType)
				{
					case ("0"):      //generic
						type = 0;
						strRegionCD="-1";
						strCatalogue="-1";
						strPriceList="-1";
						strGroupCD="-1";
						strDepCD="-1";                        
						strDeliveryDestinationCD="-1";
						break;
					// Only the region is set here. Catalogue and price list keep their "-1"
					// defaults, and group, department and destination stay empty, as in the reader.
					case ("1"):     //regional 
						type = 1;
						strRegionCD=m_strRegionCD;
						break;
					case ("2"):     //price list
					case ("6"):     //price list + department
						type = Convert.ToInt32(m_strOrderType);
						strCatalogue=m_strCatalogue;
						strPriceList=m_strPriceList;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					case ("4"):      //fresh 
						type = 4;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					case ("5"):     //auto accessories 
						type = 5;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						strRegionCD=m_strRegionCD;
						break;
					case ("8"):     //specific classification + delivery dest
						type = 8;
						strDeliveryDestinationCD=m_strDeliveryDestinationCD;
						break;
					case ("9"):     //specific classification + delivery dest (auto accessories)
						type = 9;
						strDeliveryDestinationCD=m_strDeliveryDestinationCD;
						strGroupCD=m_strGroupCD;
						strDepCD=m_strDepCD;
						break;
					default:        // will match all 
						strRegionCD="-1";
						strCatalogue="-1";
						strPriceList="-1";
						strGroupCD="-1";
						strDepCD="-1";
						strDeliveryDestinationCD="-1";
						break;
				}
			}
			else
			{
				// In this branch the level comes from the caller's intTypeIndex. Region blankness
				// is tested on txtRegionCD, while the value sent comes from cboRegionCD.
				type = intTypeIndex;
				if(txtRegionCD.Text.ToString().Trim() =="")
					strRegionCD="-1";
				else
					strRegionCD=cboRegionCD.Text.ToString().Trim();
				if(txtCatalogue.Text.ToString().Trim() =="")
					strCatalogue="-1";
				else
					strCatalogue=txtCatalogue.Text.ToString().Trim();
				if(cboPriceList.Text.ToString().Trim() =="")
					strPriceList="-1";
				else
					strPriceList=cboPriceList.Text.ToString().Trim();
				if(txtGroupCD.Text.ToString().Trim() =="")
					strGroupCD="-1";
				else
					strGroupCD=txtGroupCD.Text.ToString().Trim();
				if(cboDepCD.Text.ToString().Trim() =="")
					strDepCD="-1";
				else
					strDepCD=cboDepCD.Text.ToString().Trim();
				if(cboDeliveryDestinationCD.Text.ToString().Trim() =="")
					strDeliveryDestinationCD="-1";
				else
					strDeliveryDestinationCD=cboDeliveryDestinationCD.Text.ToString().Trim();
			}

			// One stored-procedure call runs for each of the eight columns of each row, so 3 sends
			// give 24 calls. Column 0 is included even though it holds TimesID.
			for(int row=0;row < times;row++)
			{
				for(int i=0;i < 8;i++)
				{
					strTimesID=fpnouhinnList.Sheets[0].Cells[row,0,row,0].Text.ToString();

					// A cell reading "True" sends its column number, and any other text sends "9"
					// in front of it. A checked column 3 sends "3", and an unchecked column 5
					// sends "95". This value goes to @Delivery, while @WeekDay gets intWeeksday.
					if(fpnouhinnList.Sheets[0].Cells[row,i,row,i].Text.ToString().Trim() =="True")
						strWeekDay=i.ToString();
					else
						strWeekDay="9"+i.ToString();

					myparameter=clsgetSqlParater.setDepositSqlParameter(type.ToString(),strPurchaserCD,intWeeksday.ToString(),strRegionCD,strCatalogue,strPriceList,strGroupCD,
						strDepCD,strDeliveryDestinationCD,strWeekDay,strTimesID,
						"@Schedulelevel","@PurchaserCD","@WeekDay","@RegionCD","@Cataloguel","@PriceList",
						"@GroupCD","@DepCD","@DeliveryDestination","@Delivery","@TimesID");

					this.getRunStoredTable("sp_SetOrderSchedulesData",myparameter,"SetSchedulesData");

				}
			}

		}

		/// <summary>
		/// 根据LABEL选择一周的日期显示商品投放注文
		/// </summary>
		private void funOrderSelect()
		{
			// Defaults to day 1. Each checked radio button overrides the value in turn, so if
			// several were checked, the highest-numbered one would win.
			int intWeeksDay=1;
            
			if(rbtnOrderWeekday1.Checked)
				intWeeksDay=1;
			if(rbtnOrderWeekday2.Checked)
				intWeeksDay=2;
			if(rbtnOrderWeekday3.Checked)
				intWeeksDay=3;
			if(rbtnOrderWeekday4.Checked)
				intWeeksDay=4;
			if(rbtnOrderWeekday5.Checked)
				intWeeksDay=5;
			if(rbtnOrderWeekday6.Checked)
				intWeeksDay=6;
			if(rbtnOrderWeekday7.Checked)
				intWeeksDay=7;

			// The grid is filled first, then funSetWorkWeekday runs, then the fpsShow data is
			// rebound.
			funSetOrderSchedule(getTypeIndex(intLoginTypeIndex),intWeeksDay);

			funSetWorkWeekday();
              
            funsetFpScheduleData();

            // The width is set to 0 after the new data source is bound, which keeps column 3 of
            // fpsShow hidden.
            fpsShow_Sheet1.Columns.Get(3).Width = 0;

		}

		/// <summary>
		/// Each Leave handler records the last weekday button that lost focus in intChkWeekDay.
		/// funOrderSelect reads the buttons' Checked state instead of this field.
		/// </summary>
		private void rbtnOrderWeekday1_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=1;
		}

		private void rbtnOrderWeekday2_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=2;
		}

		private void rbtnOrderWeekday3_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=3;
		}

		private void rbtnOrderWeekday4_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=4;
		}

		private void rbtnOrderWeekday5_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=5;
		}

		private void rbtnOrderWeekday6_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=6;
		}

		private void rbtnOrderWeekday7_Leave(object sender, System.EventArgs e)
		{
			intChkWeekDay=7;
		}
		private void funSetWorkWeekday()
		{
            
            System.Data.SqlClient.SqlParameter[] myparameter;
			clsDepositSetStoredParameter clsgetSqlParater = new clsDepositSetStoredParameter();

			// Only the schedule level from getTypeIndex is sent. The result is stored under the
			// same table name that funTimesChanges uses.
			myparameter=clsgetSqlParater.setDepositSqlParameter(this.getTypeIndex(this.intLoginTypeIndex),"@Schedulelevel");

			this.getRunStoredTable("sp_SetWorkNohinWeekday",myparameter,"OrdSchedsPurchUpdateTimes");

		}

	}
}
