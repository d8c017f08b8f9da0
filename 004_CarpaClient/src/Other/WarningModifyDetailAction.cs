/*
 * Manages a page of warning records that the user can cancel, restore or postpone. The integer
 * mode passed in the page parameters decides the grid columns, the query parameters and the type
 * code sent to the service. On first load, DoLoading reads the mode, builds the grid columns and
 * fills PageParams with the login date, operator and warning mode. Later loads refresh the grid
 * through its pager, and the refresh callback resets the button states. Each alarm button confirms
 * with the user, sends one UpdateUnWarningList call per checked row with a code from GetTypeInfo,
 * then reloads the grid.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    public class WarningModifyDetailAction : PageAction<WarningModifyDetailForm, WarningModifyDetailServiceProxy>
    {
        /// <summary>
        /// Set from PageParams on first load only. It selects the column layout, the sztype code
        /// sent to the service and the fallback date used when postponing. Zero or any value not
        /// listed in the switches leaves the columns unchanged and maps to type 0.
        /// </summary>
        int mode = 0;
        /// <summary>
        /// Stays true until the first DoLoading run ends. The first run only prepares parameters,
        /// and every later run fetches data through LoadGridData.
        /// </summary>
        bool IsFirstLoad = true;

        public WarningModifyDetailAction(WarningModifyDetailForm form) : base(form) { }

        public WarningModifyDetailAction() { }

        protected override WarningModifyDetailForm CreateForm()
        {
            return GamlReader.LoadForm<WarningModifyDetailForm>("Other/WarningModifyDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // DoLoaded sets the button states from whatever rows the grid holds when it finishes
            // loading, before any pager refresh made by this class.
            Form.Grid.Loaded += DoLoaded;
            // Falls back to "恢复报警" when no title parameter is given; the caption always shows the
            // same text as the window title.
            Form.Title = PageParams.GetValue<string>("title", "恢复报警");
            Form.Caption.Text = Form.Title;
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // "mode" in PageParams is read here on first load only, and the block below then
            // overwrites it for modes 6 to 9. The value read now is kept in the field, and the overwritten
            // parameter only affects the query sent to the server.
            if (IsFirstLoad)
            {
                mode = PageParams.GetValue<int>("mode", 0);
            }

            // Runs on every load, not just the first. The layout builders clear the columns before
            // adding new ones, so repeated loads do not duplicate columns.
            IniGridData();

            if (IsFirstLoad)
            {
                // LoginDate must convert with Convert.ToDateTime. The yyyy-MM-dd format here
                // matches the date handed to the postpone dialog.
                string sDate = Convert.ToDateTime(CarpaClient.UserInfo.LoginDate).ToString("yyyy-MM-dd");
                PageParams["date"] = sDate;
                PageParams["method"] = 1;
                PageParams["operator"] = CarpaClient.UserInfo.UserID;
                // warningmode keeps the original mode even when "mode" is overwritten below. For
                // example, mode 7 sends warningmode 7 and mode 1.
                PageParams["warningmode"] = mode;

                switch (mode)
                {
                    case 4:
                    case 5:
                        // Modes 4 and 5 send an empty btype value with the query.
                        PageParams["btype"] = string.Empty;
                        break;
                    case 6:
                        // Modes 6 and 8 send mode 0 to the server, and modes 7 and 9 send mode 1.
                        PageParams["mode"] = 0;
                        break;
                    case 7:
                        PageParams["mode"] = 1;
                        break;
                    case 8:
                        PageParams["mode"] = 0;
                        break;
                    case 9:
                        PageParams["mode"] = 1;
                        break;
                   
                    default:
                        break;
                }

                // The first-load branch does not call LoadGridData, so this method fetches no data
                // on its first run.
                IsFirstLoad = false;
            }
            else
            {
                LoadGridData();
            }
        }

        private void IniGridData()
        {
            // Modes 4, 5, 8 and 9 use the document layout, 6 and 7 use the limit layout, and 11
            // and 12 reach an empty method.
            switch (mode)
            {
                case 4:
                case 5:
                case 8:
                case 9:
                    IniGridDataDate();
                    break;
                case 6:
                case 7:
                    IniGridDataWarnup();
                    break;
                case 11:
                    IniGridDataVIP();
                    break;

                case 12:
                    IniGridDataVIP();
                    break;
                default:
                    break;
            }
        }

        private void IniGridDataDate()
        {
            // Each of the four modes that IniGridData routes here gets its own ConfigID.
            switch (mode)
            {
                case 4:
                    Form.Grid.ConfigID = 497;
                    break;
                case 5:
                    Form.Grid.ConfigID = 498;
                    break;
                case 8:
                    Form.Grid.ConfigID = 501;
                    break;
                case 9:
                    Form.Grid.ConfigID = 502;
                    break;
            }

            // Clearing first means the columns below fully replace any earlier layout.
            Form.Grid.Columns.Clear();
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MultSelectColumn(true, "选择", "selected", true, false));

            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", string.Empty, "vchtype", true, true));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumn("延期报警", "delaymode", true, true));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.DateColumn("延迟到", "delaydate", true, true));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumn("单据编号", "number", true, true));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true, "*@#$%8", false));

            switch (mode)
            {
                case 4:
                case 5:
                    // Modes 4 and 5 share the amount and gatheringdate columns; mode 4 adds
                    // artotal and mode 5 adds aptotal. SetDelayAlarm reads gatheringdate from the
                    // rows in these modes.
                    Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("总金额", "total", true, true));
                    Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.DateColumn("期限日期", "gatheringdate", true, true));

                    if (mode == 4)
                    {
                        Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("欠款金额", "artotal", true, true));
                    }

                    if (mode == 5)
                    {
                        Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("未结金额", "aptotal", true, true));
                    }

                    break;
                case 8:
                case 9:
                    // SetDelayAlarm uses a row's todate as its base date in modes 8 and 9 when
                    // delaydate is empty.
                    Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.DateColumn("交货日期", "todate", true, true));
                    Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", string.Empty, "etypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumn("摘要", "summary", true, true));
                    break;
                default:
                    break;
            }
            // Applied after all columns are in place, in both layout builders.
            CarpaClient.Common.ReportCommon.SetReportMode(Form.Grid, 0);
        }

        private void IniGridDataWarnup()
        {
            // Mode 6 uses config 499; every other mode that reaches here, which is only 7, uses
            // 500.
            Form.Grid.ConfigID = (mode == 6) ? 499 : 500;

            Form.Grid.Columns.Clear();

            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MultSelectColumn(true, "选择", "selected", true, false));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumn("延期报警", "delaymode", true, true));

            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.DateColumn("延迟到", "delaydate", true, true));

            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true, "*@#$%8", false));

            // Mode 6 shows the receivable amount with r_warnup, and mode 7 shows the payable
            // amount with p_warnup.
            if (mode == 6)
            {
                Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("应收金额", "artotal", true, true));
                Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("应收上限", "r_warnup", true, true));
            }
            else
            {
                Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("应付金额", "aptotal", true, true));
                Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("应付上限", "p_warnup", true, true));
            }

            CarpaClient.Common.ReportCommon.SetReportMode(Form.Grid, 0);
        }

        /// <summary>
        /// Has no body, so modes 11 and 12 keep whatever columns the grid already has.
        /// </summary>
        private void IniGridDataVIP() 
        {
        }

        private void LoadGridData()
        {
            // The row index is captured before the refresh and passed to SetDataSource together
            // with the refreshed data.
            var rowIndex = Form.Grid.SelectedRowIndex;
            // Both values are written again before every refresh, so the query always carries the
            // current user and the original mode rather than the rewritten "mode".
            PageParams["operator"] = CarpaClient.UserInfo.UserID;
            PageParams["warningmode"] = mode;

            // The callback reads Form.Grid.DataSource when it runs, not when Refresh is called.
            Form.Grid.Pager.Refresh(PageParams, () => { SetDataSource(rowIndex, Form.Grid.DataSource); });
        }

        private void SetDataSource(int rowIndex, System.Collections.IList iList)
        {
            // The only effect is recomputing the enabled state of the three buttons.
            ChangeButton(iList);
        }


        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Only the cancel button follows the current row. A null row leaves every button as it
            // was.
            var warningInfo = Form.Grid.SelectedRowData;
            if (warningInfo == null)
            {
                return;
            }

            Form.CancleAlarm.IsEnabled = warningInfo.GetValue<string>("delaymode", string.Empty) != "取消报警";
        }

        private void ChangeButton(System.Collections.IList iList)
        {
            //根据选中行数显示button可否点击状态
            if (iList.Count == 0)
            {
                Form.CancleAlarm.IsEnabled = false;
                Form.DelayAlarm.IsEnabled = false;
                Form.RegainAlarm.IsEnabled = false;
            }
            else
            {
                // The cancel state comes from the first row of the list, not the selected row. An
                // empty list disables all three buttons, and any rows enable delay and restore.
                var warningInfo = (IHashObject)iList[0];

                Form.CancleAlarm.IsEnabled = warningInfo.GetValue<string>("delaymode", string.Empty) != "取消报警";
                Form.DelayAlarm.IsEnabled = true;
                Form.RegainAlarm.IsEnabled = true;
            }
        }

        internal void DoCancleAlarmClick(object sender, EventArgs e)
        {
            var sTypeID = string.Empty;
            var type = 0;
            // The checked rows are captured before the confirmation, and the confirm callback
            // iterates this same list.
            var iLists = Form.Grid.SelectedItems;

            // An empty selection is reported through CheckError before any confirmation is shown.
            UIUtils.CheckError(iLists.Count < 1, "请勾选要取消报警的记录!");

            MessageBox.ConfirmOk("当前操作将影响所有选择的条目，您确信要继续吗？", () =>
                {
                    foreach (IHashObject item in iLists)
                    {
                        // A row without delayid sends id 0. A non-numeric value makes
                        // Convert.ToInt32 throw, which ends the loop before the reload.
                        sTypeID = item.GetValue<string>("delayid", "0");
                        type = GetTypeInfo();

                        // The cancel request uses "mothod" 1 and "mode" 1 with empty typeid and
                        // date. Restore differs only in "mothod" 2, and postpone uses "mode" 2
                        // with a date.
                        var hashObject = new HashObject
                             {
                                { "mothod", 1},
                                { "id", Convert.ToInt32(sTypeID)},
                                { "sztype", type},
                                { "typeid", string.Empty},
                                { "mode", 1},
                                { "date",string.Empty}
                            };

                        // One call per row. If a call throws, earlier rows are already sent and
                        // the reload below does not run.
                        Service.UpdateUnWarningList(hashObject);
                    }
                    LoadGridData();
                }
            );
        }

        private int GetTypeInfo()
        {
            // Maps the page mode to the sztype code: 4→4, 5→3, 6→5, 7→6, 8→7, 9→8. Any other mode,
            // such as 11 or 12, sends 0.
            switch (mode)
            {
                case 4:
                    return 4;
                case 5:
                    return 3;
                case 6:
                    return 5;
                case 7:
                    return 6;
                case 8:
                    return 7;
                case 9:
                    return 8;
                default:
                    return 0;
            }
        }

        internal void DoRegainAlarmClick(object sender, EventArgs e)
        {
            var sTypeID = string.Empty;
            var type = 0;
            var iLists = Form.Grid.SelectedItems;

            // The same empty-selection guard as cancel, written as a count of zero or less.
            UIUtils.CheckError(iLists.Count <= 0, "请勾选要恢复报警的记录!");

            MessageBox.ConfirmOk("当前操作将影响所有选择的条目，您确信要继续吗？", () =>
            {
                foreach (IHashObject item in iLists)
                {
                    sTypeID = item.GetValue<string>("delayid", "0");
                    type = GetTypeInfo();

                    // Differs from the cancel request only in "mothod" 2.
                    var hashObject = new HashObject
                         {
                                { "mothod", 2},
                                { "id",  Convert.ToInt32(sTypeID)},
                                { "sztype", type},
                                { "typeid", string.Empty},
                                { "mode", 1},
                                { "date",string.Empty}
                            };
                    Service.UpdateUnWarningList(hashObject);
                }
                LoadGridData();
            }
            );
        }

        internal void DoDelayAlarmClick(object sender, EventArgs e)
        {
            var soutnum = "";

            // Returns silently when the grid has no rows, before the selection check and its
            // message.
            if (!CheckGridDataExist())
            {
                return;
            }

            var lists = Form.Grid.SelectedItems;

            UIUtils.CheckError(lists.Count < 1, "请勾选要延期报警的记录!");

            var date = Convert.ToDateTime(CarpaClient.UserInfo.LoginDate).ToString("yyyy-MM-dd");

            // The dialog gets the login date under "Date", and its Ok handler reads the result
            // from "OutDate".
            var action = new WarningPostponedDateAction();
            action.PageParams["Date"] = date;
            action.Form.Ok += ((sender1, e1) =>
            {
                var outDate = action.PageParams.GetValue<string>("OutDate");

                // A value containing "-" is taken as an absolute date (iFlag 0). Anything else is
                // taken as a number of days (iFlag 1) and kept in soutnum; for example "3" means
                // three days.
                var iFlag = outDate.IndexOf("-") > -1 ? 0 : 1;
                if (iFlag == 0)
                {
                    // An absolute date earlier than the login date raises an alert, and the
                    // handler returns without asking for confirmation.
                    if (Convert.ToDateTime(outDate) < Convert.ToDateTime(date))
                    {
                        UIUtils.CheckAlert(true, "延迟的日期不能比当前日期小！");
                        return;
                    }
                }
                else
                {
                    soutnum = outDate;
                }

                MessageBox.ConfirmOk("当前操作将影响所有选择的条目，您确信要继续吗？", () =>
                {
                    SetDelayAlarm(lists, iFlag, outDate, date, soutnum);
                });
            });
            // Shown modally after the Ok handler is attached, so the handler is in place before
            // the user can confirm.
            action.ExecuteModal();
        }

        private bool CheckGridDataExist()
        {
            // Counts all rows in the grid, not the checked ones.
            if (Form.Grid.DataSource.Count <= 0)
            {
                return false;
            }

            return true;
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            var rowIndex = Form.Grid.SelectedRowIndex;
            SetDataSource(rowIndex, Form.Grid.DataSource);
        }

        private void SetDelayAlarm(System.Collections.IList lists, int iFlag, string outDate, string inDate, string soutnum)
        {
            // An empty day count becomes "0", so the absolute-date path passes a parseable value.
            soutnum = soutnum == "" ? "0" : soutnum;

            var sDelayID = string.Empty;
            var sDelayDate = string.Empty;
            var gatheringdate = string.Empty;
            var nType = 0;

            foreach (IHashObject item in lists)
            {
                sDelayDate = item.GetValue<string>("delaydate", string.Empty);
                sDelayID = item.GetValue<string>("delayid", "0");

                // In modes 4 and 5 with an absolute date, each row's gatheringdate must not be
                // later than outDate. The first failing row alerts and returns, so rows already
                // sent stay updated and the final reload is skipped.
                if (mode == 4 || mode == 5)
                {
                    if (iFlag == 0)
                    {
                        gatheringdate = item.GetValue<string>("gatheringdate", string.Empty);
                        if (Convert.ToDateTime(outDate) < Convert.ToDateTime(gatheringdate))
                        {
                            UIUtils.CheckAlert(true, "(" + gatheringdate + ")" + "延迟的日期不能比当前日期小！");
                            return;
                        }
                    }
                }

                // The base date is the row's delaydate. If that is empty, it falls back to todate
                // in modes 8 and 9, or to gatheringdate in modes other than 6 and 7, and finally
                // to the login date.
                if (sDelayDate == string.Empty)
                {
                    if (mode == 8 || mode == 9)
                    {
                        sDelayDate = item.GetValue<string>("todate", string.Empty);
                    }
                    else if (mode != 6 && mode != 7)
                    {
                        sDelayDate = item.GetValue<string>("gatheringdate", string.Empty);
                    }
                }

                if (sDelayDate == string.Empty)
                {
                    sDelayDate = inDate;
                }

                // A base date earlier than the login date is raised to the login date.
                if (Convert.ToDateTime(sDelayDate) < Convert.ToDateTime(inDate))
                {
                    sDelayDate = inDate;
                }

                // In day-count mode, outDate is recomputed from each row's own base date. For
                // example, a base date equal to the login date with soutnum "3" gives the login
                // date plus three days.
                if (iFlag == 1)
                {
                    DateTime dt = Convert.ToDateTime(sDelayDate);
                    outDate = dt.AddDays(Convert.ToInt32(soutnum)).ToString("yyyy-MM-dd");
                }


                nType = GetTypeInfo();

                // The postpone request uses "mothod" 1 and "mode" 2, with the absolute or computed
                // date for this row.
                var hashObject = new HashObject
                     {
                           { "mothod", 1},
                           { "id", Convert.ToInt32(sDelayID)},
                           { "sztype", nType},
                           { "typeid", string.Empty},
                           { "mode", 2},
                           { "date",outDate}
                       };

                Service.UpdateUnWarningList(hashObject);
            }
            // Reloads only after every row has been sent without an early return.
            LoadGridData();
        }
    }
}
