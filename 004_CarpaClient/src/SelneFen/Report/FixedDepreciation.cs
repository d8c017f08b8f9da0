/*
 * Runs one page in three modes, chosen by the page parameter mode: posting depreciation for the
 * selected fixed asset cards (1), reversing it (2), and a read-only accumulated-depreciation
 * report (3). The mode decides the permission code, the grid columns and which controls InitPage
 * shows; grid events and buttons then act on the loaded rows. Posting goes from DoOperateClick
 * through DoDepreciation, which checks the selected rows and builds comma-terminated lists, to
 * CheckDateSaveDepreciation, which compares the entry date with the server's last posting date,
 * and then to SaveDepreciation, which calls the service and reloads the page. Controls are looked
 * up again by Name, so the names set in InitPage must match those lookups.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Report.ReportPage;
using CarpaClient.Utils;
using CarpaClient.Vch;
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Common;
using SelneFen.Report;
using SelneFen.Report.ReportPage;
using SelneFen.Utils;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;

namespace SelneFen.Report
{
    /// <summary>
    /// 固定资产计提折旧
    /// </summary>
    public class FixedDepreciation : CarpaClientScheme.Report.ReportPage<FixedDepreciationServiceProxy>
    {
        /// <summary>
        /// 1：计提折旧；2：反计提；3：累计折旧表
        /// </summary>
        public int mode
        {
            // Read on every access, with 0 when the parameter is absent; 0 or any value other than
            // 1–3 matches no case below, so such a page gets permission code 0, and InitPage sets
            // no title and hides nothing.
            get { return PageParams.GetHashObject("mode", 0); }
        }

        /// <summary>
        /// 帐套年份
        /// </summary>
        public int iYear
        {
            // The finance edition takes the year from SysData.AcYearPeriod through
            // Convert.ToInt32, and the other editions take SysData.YearPeriod as is.
            get
            {
                if (!SysData.FINANCE)
                {
                    return SysData.YearPeriod;
                }
                return Convert.ToInt32(SysData.AcYearPeriod);
            }
        }

        /// <summary>
        /// 不允许查看凭证
        /// </summary>
        public bool NoViewVoucher
        {
            get
            {
                // True only when the page was opened with NoViewVoucher set to 1;
                // DoFixedAssetsInfoClick passes that value, so it is set on pages opened from a
                // card view. In mode 3 it hides the period label, the query button and the voucher
                // button.
                return PageParams.GetHashObject("NoViewVoucher", 0) == 1;
            }
        }

        /// <summary>
        /// 帐套月份
        /// </summary>
        public int iPeriod
        {
            get
            {
                // In the finance edition an empty AcPeriod gives period 0 rather than a failed
                // conversion; the other editions read SysData.Period directly.
                if (SysData.FINANCE)
                {//财务版
                    if (!SysData.AcPeriod.ToString().Empty())
                    {
                        return Convert.ToInt32(SysData.AcPeriod);
                    }
                    return 0;
                }
                return SysData.Period;
            }
        }

        public override int Limit()
        {
            // Each mode maps to its own permission code; a mode outside 1–3 keeps 0.
            int iLimit = 0;
            switch (mode)
            {
                case 1://计提折旧
                    iLimit = 747;
                    break;
                case 2://反计提
                    iLimit = 748;
                    break;
                case 3://累计折旧表
                    iLimit = 758;
                    break;
            }
            return iLimit;
        }

        public override OperatorLimit LimitType()
        {
            // All three modes check their permission code as an operate right, not a view right.
            return OperatorLimit._operate;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Setting the grid flags here makes every page start read-only; which cells can still
            // be edited is decided per cell in DoGridCellBeginEdit.
            MainForm.Grid.NeedRowIndex = true;
            MainForm.Grid.IsReadOnly = true;
            MainForm.Grid.IsModifyOnly = true;
            IList<Column> cols = new List<Column>();
            // Modes 1 and 2 start with a checkbox column bound to "selected", which DoDepreciation
            // reads to pick rows; the two modes pass a different last argument. Mode 3 has no
            // selection column.
            if (mode == 1)
            {
                cols.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true));
            }
            else if (mode == 2)
            {
                cols.Add(HHColumn.MultSelectColumn(false, "选择", "selected", false));
            }
            cols.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode"));
            cols.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname"));
            // The posting and reversal modes share the card columns; the report mode shows usage
            // and balance columns instead.
            if (mode == 1 || mode == 2)
            {
                cols.Add(HHColumn.TextColumn("所属部门", "dfullname"));
                cols.Add(HHColumn.DateColumn("入账日期", "date"));
                cols.Add(HHColumn.TotalColumn("入账原值", "originalvalue"));
                cols.Add(HHColumn.TotalColumn("累计折旧", "accumulatedepreciation"));
                // The method codes in ListItems are the same strings compared elsewhere: code "1"
                // (manual depreciation) is the only one whose current-period value can be typed
                // in.
                cols.Add(new DropDownColumn
                {
                    Caption = "折旧方法",
                    DataField = "depreciationmethod",
                    ListItems = "0=不折旧,1=手工折旧,2=平均年限法,3=双倍余额递减法,4=工作量法",
                    IsReadOnly = true
                });
                cols.Add(HHColumn.TotalColumn("预计净残值", "residual"));
                cols.Add(HHColumn.TotalColumn("净值", "netvalue"));
                // Posting binds the period column to curdepreciationvalue, the field
                // DoDepreciation reads and checks, while reversal shows the stored
                // depreciationvalue.
                if (mode == 1)
                {
                    var colCurVal = (XWNumberColumn)HHColumn.TotalColumn("本期折旧", "curdepreciationvalue", true, false);
                    cols.Add(colCurVal);
                }
                else
                {
                    cols.Add(HHColumn.TotalColumn("本期折旧", "depreciationvalue", true, false));
                }
            }
            else
            {
                // The report columns show the usage base, months or workload already depreciated,
                // the monthly rate, and opening, period and total depreciation.
                cols.Add(HHColumn.NumberColumn("预计使用月份/工作量", "expecteduse"));
                cols.Add(HHColumn.NumberColumn("已计提月份/工作量", "accrued"));
                cols.Add(HHColumn.CentRateColumn("月折旧率(%)", "depreciationrate"));
                cols.Add(HHColumn.TotalColumn("期初原值", "originalvalue"));
                cols.Add(HHColumn.TotalColumn("期初累计折旧", "iniaccumulatedepreciation"));
                cols.Add(HHColumn.TotalColumn("本期计提折旧", "depreciationvalue"));
                cols.Add(HHColumn.TotalColumn("总累计折旧", "thisdepreciationvalue"));
            }
            return cols;
        }

        protected override void InitPage()
        {
            // Clearing IsReadOnly turns cell editing back on, and DoGridCellBeginEdit then cancels
            // every edit except allowed ones.
            MainForm.Grid.IsReadOnly = false;
            //期间
            var colPeriod = new GraspLabel
            {//用于查询时修改月份和账套年度
                Label = "业务期间:",
                Text = PageParams.GetValue<string>("monthname"),
                Name = "Period"
            };
            // Each control goes into MainForm.Controls as well as a toolbar, so FindControl can
            // locate it by Name later.
            MainForm.Controls.Add(colPeriod);
            MainForm.SecondLeft.Items.Add(colPeriod);
            //日期
            var dateEdit = new GraspDateEdit
            {
                Label = "计提日期:",
                Name = "Date",
                Text = UserInfo.LoginDate
            };
            MainForm.Controls.Add(dateEdit);
            MainForm.SecondLeft.Items.Add(dateEdit);

            var btnQry = new GraspButton
            {
                Text = "查询条件",
                Name = "ConditionQuery"
            };
            btnQry.Click += DoConditionQueryClick;
            MainForm.Controls.Add(btnQry);
            MainForm.BottomLeft.Items.Add(btnQry);

            var btnInfo = new GraspButton
            {
                Text = "卡片详情",
                Name = "FixedAssetsInfo"
            };
            MainForm.Controls.Add(btnInfo);
            btnInfo.Click += DoFixedAssetsInfoClick;
            MainForm.BottomLeft.Items.Add(btnInfo);

            // The voucher button is created hidden and shown only in mode 3; its caption follows
            // the edition, since DoShowVoucher opens a voucher in the finance edition and a list
            // of account amounts otherwise.
            var btnViewVoucher = new GraspButton
            {
                Text = SysData.FINANCE ? "调阅凭证" : "科目详情",
                Name = "ShowVoucher",
                IsVisible = false
            };
            MainForm.Controls.Add(btnViewVoucher);
            btnViewVoucher.Click += DoShowVoucher;
            MainForm.BottomLeft.Items.Add(btnViewVoucher);

            var btnChoseAll = new GraspButton
            {
                Text = "全选",
                Name = "ChoseAll"
            };
            MainForm.Controls.Add(btnChoseAll);
            btnChoseAll.Click += DoChoseAllClick;
            MainForm.BottomLeft.Items.Add(btnChoseAll);

            var btnCancelAll = new GraspButton
            {
                Text = "全消",
                Name = "CancleAll"
            };
            MainForm.Controls.Add(btnCancelAll);
            btnCancelAll.Click += DoCancleAllClick;
            MainForm.BottomLeft.Items.Add(btnCancelAll);

            var btnOperate = new GraspButton
            { Text = "操作", Name = "Operate" };
            MainForm.Controls.Add(btnOperate);
            btnOperate.Click += DoOperateClick;
            MainForm.BottomLeft.Items.Add(btnOperate);

            // Each mode hides the controls it does not use: posting keeps the date and select
            // buttons, reversal keeps only the operate button and card details, and the report
            // keeps the query and voucher buttons unless NoViewVoucher is set.
            var title = string.Empty;
            switch (mode)
            {
                case 1://计提折旧
                    title = "固定资产计提折旧";
                    btnOperate.Text = "计提折旧";
                    btnQry.IsVisible = false;
                    colPeriod.IsVisible = false;  //period
                    break;
                case 2://反计提
                    title = "固定资产反折旧";
                    btnOperate.Text = "反折旧";
                    btnQry.IsVisible = false;
                    // Reversal hides the date field, but the control still holds the login date,
                    // and CheckDateSaveDepreciation reads it whenever the server returns a last
                    // posting date.
                    dateEdit.IsVisible = false;
                    colPeriod.IsVisible = false;  //period
                    btnChoseAll.IsVisible = false;
                    btnCancelAll.IsVisible = false;
                    break;
                case 3://累计折旧表
                    title = "固定资产累计折旧表";
                    colPeriod.Label = "业务期间:";
                    dateEdit.IsVisible = false;
                    btnOperate.IsVisible = false;
                    btnChoseAll.IsVisible = false;
                    btnCancelAll.IsVisible = false;
                    btnViewVoucher.IsVisible = true;
                    if (NoViewVoucher)
                    {
                        colPeriod.IsVisible = false;  //period
                        btnQry.IsVisible = false;
                        btnViewVoucher.IsVisible = false;
                    }
                    break;
            }
            MainForm.Title = MainForm.PageTitle.Text = title;
            // These handlers are attached in every mode; each one checks the mode itself.
            MainForm.Grid.CellBeginEdit += DoGridCellBeginEdit;
            MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
            MainForm.Grid.RowEnterPress += DoGridRowEnterPress;

        }

        private void DoGridRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the event turns off the grid's own Enter-key action on a row for this
            // page.
            e.Cancel = true;
        }

        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // Only in posting mode does a double-click flip the row's selection; if no row is
            // current nothing happens.
            if (mode == 1)
            {
                var hashRow = this.MainForm.Grid.SelectedRowData;
                if (hashRow == null)
                {
                    return;
                }
                MainForm.Grid.SetRowSelected(MainForm.Grid.SelectedRowIndex,
                                             !MainForm.Grid.SelectedRowSelected);
            }
        }

        internal void DoShowVoucher(object sender, EventArgs e)
        {
            var hashRow = this.MainForm.Grid.SelectedRowData;
            if (hashRow == null)
            {
                return;
            }
            // Both codes default to 0 when the row lacks the field. The finance edition opens the
            // voucher from the card document code, the other editions query account details by the
            // voucher code.
            var fixedvchcode = hashRow.GetValue<int>("fixedvchcode", 0);//固定资产卡片单据编号
            var pvchcode = hashRow.GetValue<int>("pvchcode", 0);//相应凭证编号
            if (SysData.FINANCE)
            {
                VoucherHelp.FixedCallFormVoucher(fixedvchcode, (int)VchType.FixedVchCard, false);
                return;
            }
            string strDlyName = ClientBillUtils.GetDlyName(BillOpenState._query, VchType.AccountingDetail,
                                                           BillBlock._noblock);
            // The reply arrives in a callback; the empty-list case goes to CheckError with its
            // message before the permission check.
            Service.GetAccountDetail(strDlyName, pvchcode, list =>
            {
                string strDebit = string.Empty;
                if (list == null || list.Count == 0)
                {
                    UIUtils.CheckError(list == null || list.Count == 0, "本张单据没有产生会计科目的变化");
                }
                // The account list is built only if the user has view right under permission code
                // 403; otherwise nothing is shown.
                if (!LimitUtils.Limit(403, OperatorLimit._view, 1))
                {
                    return;
                }
                foreach (IHashObject item in list)
                {
                    // Each account adds one entry of account name from the base-info cache and its
                    // formatted total, followed by a blank line, so two accounts give two
                    // paragraphs in one message box.
                    strDebit += String.Format("{0}：{1}\n\n", AppUtilsClient.GetBaseInfoCacheKeyValue("atype", item.GetValue<string>("atypeid")), FormatData.FormatTotal(item.GetValue<decimal>("total", 0)));
                }
                GraspMessageBox.Show(strDebit, "科目");
            });
        }

        private void DoGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Edits are allowed only in posting mode, only in the two depreciation value columns,
            // and only on rows whose method is the string "1"; every other case falls through to
            // Cancel = true.
            if (mode == 1)
            {
                if (e.Column.DataField == "curdepreciationvalue" || e.Column.DataField == "depreciationvalue")
                {
                    if ((e.RowData as IHashObject).GetValue<string>("depreciationmethod") == "1")
                    {
                        e.Cancel = false;
                        return;
                    }
                }
            }
            e.Cancel = true;
        }

        private void DoOperateClick(object sender, EventArgs e)
        {
            // The service expects 0 for posting and 1 for reversal; mode 1 maps to 0, and any
            // other mode reaching here maps to 1, which in practice is mode 2 because mode 3 hides
            // this button.
            const int DepreciationModes = 0; //0计提折旧保存 1反折旧保存

            var DepreciationMode = mode == 1 ? DepreciationModes : DepreciationModes + 1;
            DoDepreciation(DepreciationMode);
        }

        private void DoDepreciation(int DepreciationMode)
        {
            // SaveData returns the grid rows, including edited depreciation values; only rows
            // whose "selected" flag is true go on.
            var iDataGridSave = MainForm.Grid.SaveData();
            var ErrFixedassetsNameList = new HashObjectList();
            var RowList = new HashObjectList();
            foreach (IHashObject row in iDataGridSave)
            {
                if (row.GetValue<bool>("selected", false))
                {
                    RowList.Add(row);//获取选择的固定资产卡片要执行的行集合
                }
            }

            // An empty selection raises an error only when posting; in reversal the next line just
            // returns without a message.
            UIUtils.CheckError(DepreciationMode == 0 && RowList.Count <= 0, "请选择固定资产卡片！");

            if (RowList.Count <= 0)
                return;
            // Every check below runs only after the user confirms; any early return inside the
            // callback cancels the whole batch, so nothing is sent.
            GraspMessageBox.ConfirmOk(DepreciationMode == 0 ? "您确定要对本期的固定资产进行计提折旧吗？" : "您确定要对本期的固定资产进行反计提折旧吗？", () =>
            {
                var FixedAssetsIDs = string.Empty;//获取固定资产卡片编号的集合
                var FixedVchcodes = string.Empty;//固定资产卡片单据编号的集合
                var RowId = string.Empty; //获取固定资产卡片所在行的行号集合
                var DepreciationValues = string.Empty;//获取固定资产卡片本期折旧的集合
                // Rows without a fixeddepreciationid are skipped entirely, so they add nothing to
                // any list.
                foreach (IHashObject row in RowList)
                {
                    if (!string.IsNullOrEmpty(row.GetValue<string>("fixeddepreciationid", string.Empty)))
                    {
                        // Posting builds three parallel lists in row order: row index, asset id
                        // and period value, each item followed by a comma. For rows 3 and 7 with
                        // values 100 and 250 they read "3,7," and "100,250," in the form
                        // FormatData.TotalToString gives.
                        if (DepreciationMode == 0)
                        {
                            RowId += row.GetValue<int>("__rowIndex") + ",";
                            FixedAssetsIDs += row.GetValue<string>("fixedassetsid", string.Empty) + ",";
                            decimal curdepreciationvalue = row.GetHashObject("curdepreciationvalue", decimal.Zero);
                            // The method is fetched from the service by asset id; a manual-method
                            // asset with value 0 stops the batch, shows its name and focuses its
                            // depreciation cell so it can be filled in.
                            if (Service.GetFixedAssetDepreciationMethod(row.GetValue<string>("fixedassetsid", string.Empty)) == "1" && curdepreciationvalue == 0)
                            {
                                var curdepreciationvalueMsg = string.Format("手工折旧的固定资产【{0}】需要录入本期折旧值！", row.GetValue<string>("fixedassetsname", string.Empty));
                                GraspMessageBox.Show(curdepreciationvalueMsg, () => { MainForm.Grid.SelectedRowIndex = row.GetValue<int>("__rowIndex"); MainForm.Grid.FocusSelectedRowColumn("curdepreciationvalue"); });
                                return;
                            }

                            // This check uses the row's own depreciationmethod field; a negative
                            // value on a manual-method row also stops the batch and focuses the
                            // cell.
                            if (row.GetValue<string>("depreciationmethod", string.Empty) == "1" && curdepreciationvalue < 0)
                            {
                                var curdepreciationvalueMsg = string.Format("手工折旧的固定资产【{0}】录入本期折旧值不能小于0！", row.GetValue<string>("fixedassetsname", string.Empty));
                                GraspMessageBox.Show(curdepreciationvalueMsg, () => { MainForm.Grid.SelectedRowIndex = row.GetValue<int>("__rowIndex"); MainForm.Grid.FocusSelectedRowColumn("curdepreciationvalue"); });
                                return;
                            }
                            // Flags an asset in its last month whose net value would still exceed
                            // the residual after this period, whatever its method: expecteduse 60,
                            // accrued 59, netvalue 1000, residual 50 and a value of 900 leave 50 >
                            // 0, so it is flagged; a value of 950 leaves 0, so it is not.
                            if (row.GetValue<decimal>("expecteduse", 0) - row.GetValue<decimal>("accrued", 0) == 1 && (row.GetValue<decimal>("netvalue", 0) - row.GetValue<decimal>("residual", 0) - curdepreciationvalue) > 0)
                            {
                                var tempErrNameList = new HashObject();
                                tempErrNameList["name"] = row.GetValue<string>("fixedassetsname", string.Empty);
                                tempErrNameList["rowindex"] = row.GetValue<int>("__rowIndex");

                                ErrFixedassetsNameList.Add(tempErrNameList);
                            }
                            DepreciationValues += FormatData.TotalToString(curdepreciationvalue) + ",";
                        }
                        // The card document codes are collected in both modes, but
                        // SaveDepreciation sends them only for reversal.
                        FixedVchcodes += row.GetValue<string>("fixedvchcode", string.Empty) + ",";
                    }
                }

                // Flagged rows do not stop posting; the names are joined as 【name】 items and the
                // trailing comma is cut off before the user is asked whether to go on.
                if (ErrFixedassetsNameList.Count > 0 && mode == 1)
                {
                    var tempStr = string.Empty;
                    foreach (var item in ErrFixedassetsNameList)
                    {
                        tempStr += "【" + item.GetValue<string>("name", string.Empty) + "】,";
                    }
                    var tempStrAll = string.Format("手工折旧的固定资产{0}月份已计提完，但金额未折旧完，是否继续？", tempStr.Substring(0, tempStr.Length - 1));
                    GraspMessageBox.Confirm(tempStrAll, (ok) =>
                    {
                        // Declining saves nothing and moves focus to the first flagged row's
                        // depreciation cell; accepting carries on with the date check.
                        if (!ok)
                        {
                            MainForm.Grid.SelectedRowIndex = ErrFixedassetsNameList[0].GetValue<int>("rowindex", 0);
                            MainForm.Grid.FocusSelectedRowColumn("curdepreciationvalue");
                        }
                        else
                        {

                            CheckDateSaveDepreciation(DepreciationMode, RowId, FixedAssetsIDs, DepreciationValues, FixedVchcodes);
                        }
                    });
                    return;
                }


                // No flagged rows means the date check and save follow directly.
                CheckDateSaveDepreciation(DepreciationMode, RowId, FixedAssetsIDs, DepreciationValues, FixedVchcodes);
            });
        }

        private void CheckDateSaveDepreciation(int DepreciationMode, string RowId, string FixedAssetsIDs, string DepreciationValues, string FixedVchcodes)
        {
            // With no last posting date from the service, the date checks are skipped and the save
            // goes ahead.
            var LastDate = Service.GetLastDate();
            if (!string.IsNullOrEmpty(LastDate))
            {
                var examineDate = Convert.ToDateTime(Form.FindControl<GraspDateEdit>("Date").Text);
                // The error is raised when the entry year is two or more years after the last
                // posting year: a last date in year Y and an entry in year Y+2 fail, while an
                // entry in Y+1 passes.
                UIUtils.CheckError(examineDate.Year - Convert.ToDateTime(LastDate).Year >= 2, "您的录单日期有严重错误，不能保存！");
                var TS = Convert.ToDateTime(Form.FindControl<GraspDateEdit>("Date").Text) - Convert.ToDateTime(LastDate);
                // TimeSpan.Days counts whole days, so an entry 10 days after the last posting
                // needs confirmation, 6 days saves directly, and an earlier entry gives a negative
                // count and also saves directly.
                if (TS.Days >= 7)
                {
                    GraspMessageBox.Confirm("录单日期比上次过账日期超过7天，是否保存？", (ok) =>
                    {
                        if (ok)
                        {
                            SaveDepreciation(DepreciationMode, RowId, FixedAssetsIDs, DepreciationValues, FixedVchcodes);
                        }
                    });
                }
                else
                {
                    SaveDepreciation(DepreciationMode, RowId, FixedAssetsIDs, DepreciationValues, FixedVchcodes);
                }
            }
            else
            {
                SaveDepreciation(DepreciationMode, RowId, FixedAssetsIDs, DepreciationValues, FixedVchcodes);
            }
        }



        static private WebServiceSucceedEventHandler<System.Collections.IList> dlw;
        private void SaveDepreciation(int DepreciationMode, string RowId, string FixedAssetsIDs, string DepreciationValues, string FixedVchcodes)
        {
            // The service reads DepreciationMode to choose between posting and reversal, and the
            // other keys depend on it.
            var FixedDepreciationInfo = new HashObject();
            FixedDepreciationInfo["DepreciationMode"] = DepreciationMode;
            // Posting sends the three lists from DoDepreciation with their trailing commas, the
            // user as etypeid, and the date from the "Date" control in short date form; RetMsg,
            // PVchcode and FixedVchcode start empty or zero.
            if (DepreciationMode == 0)
            {
                FixedDepreciationInfo["RetMsg"] = string.Empty;
                FixedDepreciationInfo["PVchcode"] = string.Empty;
                FixedDepreciationInfo["FixedVchtype"] = (int)VchType.FixedVchCard;
                FixedDepreciationInfo["etypeid"] = UserInfo.UserID;
                FixedDepreciationInfo["date"] = Form.FindControl<GraspDateEdit>("Date").Date.Value.ToShortDateString();
                FixedDepreciationInfo["szRowId"] = RowId;
                FixedDepreciationInfo["FixedAssetsIDs"] = FixedAssetsIDs;
                FixedDepreciationInfo["DepreciationValues"] = DepreciationValues;
                FixedDepreciationInfo["FixedVchcode"] = 0;
            }
            else
            {
                FixedDepreciationInfo["RetMsg"] = string.Empty;

                // Reversal sends only the card document codes, with the final comma removed:
                // "12,15," becomes "12,15", and an empty string stays empty.
                FixedVchcodes = FixedVchcodes.Length > 0 ? FixedVchcodes.Substring(0, FixedVchcodes.Length - 1) : string.Empty;
                FixedDepreciationInfo["FixedVchcodes"] = FixedVchcodes;
            }

            Service.FixedDepreciation(FixedDepreciationInfo, delegate(IHashObject FixedDepreciationResult)
            {
                // A negative result goes to CheckError with the service's @retmsg text.
                var iResult = FixedDepreciationResult.GetValue<int>("result");
                UIUtils.CheckError(iResult < 0, FixedDepreciationResult.GetValue<string>("@retmsg", string.Empty));
                // The returned card document code and voucher code default to 0 and are used if
                // the user opens the voucher afterwards.
                var ReOutVchcode = FixedDepreciationResult.GetHashObject("@fixedvchcode", 0);
                var ReOutPVchcode = FixedDepreciationResult.GetHashObject("@pvchcode", 0);
                // In posting mode @pvchcode is also read as a comma-separated string, and each
                // code in it is passed to UpdateVchCountNumber with the posting date and the
                // machine's MAC address.
                if (mode == 1)
                {
                    var strVchcode = FixedDepreciationResult.GetValue<string>("@pvchcode", string.Empty);
                    var strArr = strVchcode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in strArr)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            Service.UpdateVchCountNumber(Convert.ToInt32(item), Form.FindControl<GraspDateEdit>("Date").Date.Value, AppUtilsClient.MacAddress, false);//判断打印次数
                        }
                    }
                }
                if (iResult >= 0)
                {
                    // Reloading the same page changes its rows, so the old row index is saved
                    // first and selected again once the refresh finishes.
                    var rowindex = MainForm.Grid.SelectedRowIndex;
                    var pageIndex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                    if (DepreciationMode == 0)
                    {
                        GraspMessageBox.Show("本期固定资产计提折旧完成！", () =>
                                                                              {
                                                                                  // The offer to open the voucher comes only when the
                                                                                  // FixedAutoCrateVoucher setting is on, and only
                                                                                  // after the completion message is dismissed.
                                                                                  if (SysCon.FixedAutoCrateVoucher)
                                                                                      GraspMessageBox.ConfirmOk("是否立即调阅凭证？", () =>
                                                                                                          {
                                                                                                              // Same two paths as DoShowVoucher, but using the
                                                                                                              // codes returned by this save instead of the
                                                                                                              // selected row.
                                                                                                              if (SysData.FINANCE)
                                                                                                              {
                                                                                                                  VoucherHelp.FixedCallFormVoucher(ReOutVchcode,
                                                                                                                                                   (int) VchType.FixedVchCard);
                                                                                                                  return;
                                                                                                              }
                                                                                                              var strDlyName = ClientBillUtils.GetDlyName(
                                                                                                                  BillOpenState._query, VchType.AccountingDetail,
                                                                                                                  BillBlock._noblock);
                                                                                                              Service.
                                                                                                                  GetAccountDetail(
                                                                                                                      strDlyName, ReOutPVchcode,
                                                                                                                      list =>
                                                                                                                          {
                                                                                                                              string strDebit =
                                                                                                                                  string.Empty;
                                                                                                                              if (list == null
                                                                                                                                  ||
                                                                                                                                  list.Count == 0)
                                                                                                                                  UIUtils.CheckError(
                                                                                                                                      list == null ||
                                                                                                                                      list.Count == 0,
                                                                                                                                      "本张单据没有产生会计科目的变化");
                                                                                                                              // As in DoShowVoucher, the account list needs view
                                                                                                                              // right under permission code 403.
                                                                                                                              if (!LimitUtils.Limit(
                                                                                                                                  403,
                                                                                                                                  OperatorLimit._view, 1))
                                                                                                                                  return;
                                                                                                                              foreach (IHashObject item
                                                                                                                                  in list)
                                                                                                                                  strDebit +=
                                                                                                                                      String.Format(
                                                                                                                                          "{0}：{1}\n\n",
                                                                                                                                          AppUtilsClient
                                                                                                                                              .
                                                                                                                                              GetBaseInfoCacheKeyValue(
                                                                                                                                                  "atype",
                                                                                                                                                  item.
                                                                                                                                                      GetValue
                                                                                                                                                      <
                                                                                                                                                      string
                                                                                                                                                      >(
                                                                                                                                                          "atypeid")),
                                                                                                                                          FormatData
                                                                                                                                              .
                                                                                                                                              FormatTotal
                                                                                                                                              (item.
                                                                                                                                                   GetValue
                                                                                                                                                   <
                                                                                                                                                   decimal
                                                                                                                                                   >(
                                                                                                                                                       "total",
                                                                                                                                                       0)));
                                                                                                                              GraspMessageBox.Show(
                                                                                                                                  strDebit,
                                                                                                                                  "科目");
                                                                                                                          });
                                                                                                          });
                                                                              });
                    }
                    else
                    {
                        GraspMessageBox.Show("本期固定资产反折旧完成！");
                    }
                }
            });
        }

        private void DoFixedAssetsInfoClick(object sender, EventArgs e)
        {
            // Nothing opens when no row is selected or the row has no fixedassetsid.
            var hashRow = this.MainForm.Grid.SelectedRowData;
            if (hashRow == null)
            {
                return;
            }
            var fixedassetsid = hashRow.GetValue<string>("fixedassetsid",string.Empty);//固定资产编号
            if (string.IsNullOrEmpty(fixedassetsid))
            {
                return;
            }

            var fixedAssetsInfo = new FixedAssetsAction();
            var FixedAssets = new HashObject();
            // The card page opens in view mode "V" with NoViewVoucher set to 1, so a depreciation
            // report opened from it hides its voucher controls.
            FixedAssets["cMode"] = "2";
            FixedAssets["Mode"] = "V";
            FixedAssets["NoViewVoucher"] = 1;
            FixedAssets["FixedAssetsID"] = fixedassetsid;
            FixedAssets["IsAll"] = 1;
            fixedAssetsInfo.PageParams = FixedAssets;
            // The card is shown modally, on top of this page.
            fixedAssetsInfo.ExecuteModal();
        }

        private void DoConditionQueryClick(object sender, EventArgs e)
        {
            // NeedAll is set to false before the query dialog opens.
            var action = new FixedDepreciationQryAction();
            action.PageParams["NeedAll"] = false;
            action.ExecuteModal();
            action.Form.Ok += ((sender1, e1) =>
            {
                // The chosen asset id and date range go into this page's parameters, each "0" when
                // the dialog gave no value, so the next refresh uses them.
                PageParams["FixedAssetsID"] = action.DateParms.GetValue("fixedassetsid", "0");
                PageParams["startdate"] = action.DateParms.GetValue("startdate", "0");
                PageParams["enddate"] = action.DateParms.GetValue("enddate", "0");
                // The "Period" label created in InitPage shows the month name the dialog returns,
                // or empty text.
                MainForm.FindControl<GraspLabel>("Period").Text = action.DateParms.GetValue("monthname",string.Empty);

                // The current page number and row are kept so the reloaded grid opens on the same
                // page and row.
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
            });
        }

        /// <summary>
        /// 全选
        /// </summary>
        internal void DoChoseAllClick(object sender, EventArgs e)
        {
            // With no current row, as in an empty grid, nothing is changed.
            var hashRow = this.MainForm.Grid.SelectedRowData;
            if (hashRow == null)
            {
                return;
            }
            // Every row index from 0 to RowCount - 1 is set to selected, which is the flag
            // DoDepreciation later reads.
            for (int i = 0; i < MainForm.Grid.RowCount; i++)
            {
                MainForm.Grid.SetRowSelected(i, true);
            }
        }

        /// <summary>
        /// 全消
        /// </summary>
        internal void DoCancleAllClick(object sender, EventArgs e)
        {
            // As with select-all, an empty grid or no current row leaves everything unchanged.
            var hashRow = this.MainForm.Grid.SelectedRowData;
            if (hashRow == null)
            {
                return;
            }
            // Clears the selection of every row so that no card is passed to DoDepreciation.
            for (int i = 0; i < MainForm.Grid.RowCount; i++)
            {
                MainForm.Grid.SetRowSelected(i, false);
            }
        }
    }
}
