/*
 * Drives an editing form for a table of accounting periods: it loads the form layout, sets control
 * states from server data and page parameters, and builds the grid's period rows in one of three
 * modes chosen by the SE, SS and ZD check boxes. In SE mode the rows are twelve calendar months.
 * In SS mode the twelfth month ends a day early and a thirteenth one-day period is added. In ZD
 * mode the user enters rows and appends them through the "+" header. All handlers share the Form's
 * grid and check boxes, and the checked mode sets MaxRowCount, whether the append column shows,
 * which cells can be edited and which validations apply. Edits renumber or recalculate later rows
 * so that fperiod matches row position, and surebuttonclick validates the rows against server
 * checks before calling SaveAcPeriod.
 */
using System;
using System.Windows.Controls;
using System.Collections;
using CarpaServer.Service.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using SelneFen.Service;

namespace CarpaClient.Service {
    /// <summary>
    /// 会计期间设置Action
    /// </summary>
    public class Sys_FPeriodSetAction : PageAction<Sys_FPeriodSetForm, Sys_FPeriodSetServiceProxy> {
        #region CONSTRUCTS
        /// <summary>
        /// 初始化Sys_FPeriodSetAction
        /// </summary>
        public Sys_FPeriodSetAction(Sys_FPeriodSetForm form) : base(form) { }
        /// <summary>
        /// 初始化Sys_FPeriodSetAction
        /// </summary>
        public Sys_FPeriodSetAction() { }
        /// <summary>
        /// 创建Form
        /// </summary>
        protected override Sys_FPeriodSetForm CreateForm() {
            // Every control used below (grid, fyear, fmonth, ddlFyear, SE, SS, ZD, surebutton and
            // others) is reached through the form loaded from this layout.
            return GamlReader.LoadForm<Sys_FPeriodSetForm>("Service/Sys_FPeriodSet.gaml");
        }
        #endregion
        #region METHODS
        /// <summary>
        /// 初始化Form
        /// </summary>
        public override void Initialize() {
            // Runs the base setup before Form and ServerContext are read below.
            base.Initialize();
            // ServerContext must supply "data" with an "isnature" value; int.Parse throws if that
            // value is not numeric.
            IHashObject data = ServerContext["data"] as IHashObject;
            // When isnature is 1, SE is checked, SS and ZD are disabled, the year dropdown
            // replaces the fyear and fmonth text boxes, and the grid is capped at twelve rows with
            // no append column.
            if (int.Parse(data["isnature"].ToString()) == 1) {
                Form.isnaturecheckbox.IsChecked = true;
                Form.SE.IsChecked  = true;
                Form.SS.IsEnabled = false;
                Form.ZD.IsEnabled = false;
                Form.fyear.IsVisible = false;
                Form.fmonth.IsVisible = false;
                Form.stypeFullName.IsVisible = false;
                Form.grid.MaxRowCount = 12;
                Form.ddlFyear.IsEnabled = true;
                setAppendRow(false);
            } else {
                // isdynamic is null-checked first; only "1" selects ZD with row appending, and any
                // other value falls back to SS.
                if (data["isdynamic"] != null && data["isdynamic"].ToString() == "1") {
                    Form.ZD.IsChecked = true;
                    setAppendRow(true);
                } else {
                    Form.SS.IsChecked = true;
                    setAppendRow(false);
                }
            }

            // Runs after the mode is chosen, so its read-only and enabled settings override the
            // ones set above.
            IsReadOnly();

            // When the service reports the stype as initialised, every input is locked and the
            // confirm button is disabled, overriding IsReadOnly's enabling of surebutton.
            if (Service.GetStypeIsInit(PageParams.GetValue<string>("dataname"))) {
                Form.fyear.IsReadOnly = true;
                Form.fmonth.IsReadOnly = true;
                Form.isnaturecheckbox.IsReadOnly = true;
                Form.SE.IsReadOnly = true;
                Form.SS.IsReadOnly = true;
                Form.ZD.IsReadOnly = true;
                Form.grid.IsReadOnly = true;
                Form.surebutton.IsEnabled = false;
            }

            // The CreateAccount style re-enables year, month and confirm even after the locks
            // above, taking defaults from ServerContext and the stype from page parameters.
            if (PageParams.GetValue<string>("style") == "CreateAccount") {
                Form.stypeFullName.IsVisible = true;
                Form.fyear.Value = ServerContext["fyear"];
                Form.fyear.IsVisible = true;
                Form.fyear.IsEnabled = true;
                Form.ddlFyear.IsVisible = false;
                Form.fmonth.Value = ServerContext["fmonth"];
                Form.fmonth.IsVisible = true;
                Form.fmonth.IsEnabled = true;
                Form.SE.IsReadOnly = false;
                Form.isnaturecheckbox.IsEnabled = true;
                Form.surebutton.IsEnabled = true;
                Form.stypeFullName.Value = PageParams.GetValue<string>("stypename");
                // The id goes to the DataField and the name to the DisplayField so the bound
                // record carries both.
                Form.DataController.SetValue(Form.stypeFullName.DataField, PageParams.GetValue<string>("stypeid"));
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, Form.stypeFullName.Value);
            }
        }
        /// <summary>
        /// 自然年锁定SE，总账，固定资产等实体解锁，自然年反之（若用户点了自然年后再点实体,SE默然选择）
        /// </summary>
        public void onclick(object sender, System.EventArgs e) {
            // Only when SE is not yet checked does SE copy the check box state and the grid get
            // rebuilt through SEclick.
            if (Form.SE.IsChecked !=true) {
                Form.SE.IsChecked = Form.isnaturecheckbox.IsChecked ? true : false;
                SEclick(sender, e);
            }
            // SS and ZD stay read-only for as long as the check box is checked.
            Form.SS.IsReadOnly = Form.isnaturecheckbox.IsChecked ? true : false;
            Form.ZD.IsReadOnly = Form.isnaturecheckbox.IsChecked ? true : false;
        }

        /// <summary>
        /// Switches header-click appending, the "+" caption and the visibility of deleteColumn
        /// together, so the column is never shown without its append behaviour or the reverse.
        /// </summary>
        private void setAppendRow(bool set) {
            RowDeleteColumn column = Form.grid.FindColumn("deleteColumn") as RowDeleteColumn;
            column.AllowAppendRowByClickHeader = set;
            column.Caption = set ? "+" : "";
            Form.grid.Columns["deleteColumn"].IsVisible = set;
        }

        /// <summary>
        /// 插入行事件
        /// </summary>
        public static void RowDeleteColumnInsertClick(object sender, System.EventArgs e) {
            // The sender must be the RowDeleteColumn, and its owning grid must be an XWGrid.
            RowDeleteColumn col = sender as RowDeleteColumn;
            XWGrid grid = col.OwningGrid as XWGrid;
            // A hard limit of twelve rows applies here, whatever MaxRowCount is.
            if (grid.RowCount >= 12) {
                return;
            }
            int index = grid.SelectedRowIndex;
            IHashObject rowdata = new HashObject();
            // The new row takes the number after the selected row: with index 2 selected (period
            // 3), the new row gets fperiod 4.
            rowdata["fperiod"] = index + 2;
            rowdata["fbegin"] = "";
            rowdata["fend"] = "";

            // When the selection is the last row, the new row is appended; otherwise it is
            // inserted after the selection and every later row is renumbered to its position, so
            // with five rows and index 1 selected, rows 2 to 5 become periods 3 to 6.
            if (index + 1 == grid.SaveData().Count)
                grid.AppendRowData(rowdata, false);
            else {
                grid.InsertRowData(index + 1, rowdata);
                System.Collections.IList rows = grid.SaveData();
                for (int i = index + 1; i < rows.Count; i++) {
                    IHashObject data = rows[i] as HashObject;
                    data["fperiod"] = i + 1;
                    grid.ModifyRowData(i, data, true);
                }
            }

        }

        /// <summary>
        /// Resets the grid to a single blank row for period 1, sets the start month to 1, allows up
        /// to twelve rows and shows the "+" append column.
        /// </summary>
        public void ZDclick(object sender, System.EventArgs e) {
            Form.fmonth.Text = "1";
            Form.grid.MaxRowCount = 12;
            setAppendRow(true);
            // The grid source is cleared and the one-row list is handed to the pager, replacing
            // every earlier row.
            Form.grid.DataSource = null;
            System.Collections.IList list = new HashObjectList();
            HashObject data = new HashObject();
            data["fperiod"] = 1;
            data["fbegin"] = "";
            data["fend"] = "";
            list.Add(data);
            Form.grid.Pager.DataSource = list;
        }

        /// <summary>
        /// Allows thirteen rows because GetSource(2) adds a one-day thirteenth period.
        /// </summary>
        public void SSclick(object sender, System.EventArgs e) {
            Form.grid.MaxRowCount = 13;
            setAppendRow(false);
            GetSource(2);
        }

        /// <summary>
        /// Besides building twelve calendar months, this checks the isnaturecheckbox and locks SS
        /// and ZD, matching what onclick does from the other side.
        /// </summary>
        public void SEclick(object sender, System.EventArgs e) {
            setAppendRow(false);
            Form.isnaturecheckbox.IsChecked = true;
            Form.SS.IsReadOnly = true;
            Form.ZD.IsReadOnly = true;
            Form.grid.MaxRowCount = 12;
            GetSource(1);
        }

        /// <summary>
        /// In SE or SS mode only fbegin can be edited, because fend and fperiod are filled by
        /// doChangeBegin and GetSource.
        /// </summary>
        public void OnCellBeignEdit(object sender, DataGridCellBeginEditEventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;

            if ((e.Column.DataField == "fend" || e.Column.DataField == "fperiod") && (Form.SE.IsChecked || Form.SS.IsChecked)) {
                e.Cancel = true;
            } else {
                if (row != null) {
                    // Outside ZD, the thirteenth row (index 12 with fperiod "13") cannot be
                    // edited; the check reads the selected row's data.
                    if (row.GetValue<string>("fperiod").Equals("13") && e.RowIndex == 12 && !Form.ZD.IsChecked)
                        e.Cancel = true;
                }
                // In ZD mode, editing a row that has no data yet seeds it with fperiod set to its
                // position, so the new last row is numbered before dates are entered.
                if (row == null)
                    if (Form.grid.SelectedRowIndex > 0)
                        if (Form.ZD.IsChecked) {
                            row = new HashObject();
                            row["fperiod"] = e.RowIndex + 1;
                            Form.grid.ModifyRowData(e.RowIndex, row, true);//添加行数据绑定最后一行
                        }
            }
        }


        /// <summary>
        /// Collects the year and start period, then runs the server result codes, the
        /// unposted-voucher limit, per-row checks, continuity between rows, and the bill, asset and
        /// branch checks in that order before calling SaveAcPeriod.
        /// </summary>
        public void surebuttonclick(object sender, System.EventArgs e) {
            string dataname = PageParams.GetValue<string>("dataname");
            int fyear = 0, fperiod = 0;
            IHashObject paramdata = new HashObject();

            // The sysSet style reads only the dropdown year and leaves fperiod at 0; other styles
            // parse the fyear and fmonth text boxes, which throws on non-numeric text.
            if (PageParams.GetValue<string>("style") == "sysSet") {
                fyear = int.Parse(Form.ddlFyear.Text);
            } else {
                fyear = int.Parse(Form.fyear.Text);
                fperiod = int.Parse(Form.fmonth.Text);
                doFmonthChange(sender, e);
                this.JudgmentTime(fperiod);
            }

            paramdata["dbname"] = dataname;
            paramdata["fyear"] = fyear;
            paramdata["fperiod"] = fperiod;
            // Result codes 1, 2 and 3 each map to one of the messages below.
            int result = Service.GetTe_SetAcPeriod(paramdata);

            UIUtils.CheckError(result == 1, "分支机构有未达账数据，不能修改会计期间");
            UIUtils.CheckError(result == 2, "修改后期间与出纳系统启用期间设置中有冲突，修改失败！");
            UIUtils.CheckError(result == 3, "修改后的启用期间与固定资产卡片折旧计划表冲突，修改失败！");

            // When a minimum unposted voucher exists, the chosen year and period must not come
            // after it: with a minimum of year 2024 period 3, choosing 2024 period 5 fails and any
            // 2023 period passes. A missing key reads as 9999, so that check passes.
            IHashObject minbilldate = Service.CheckMinDate(dataname);
            if (minbilldate.Count != 0) {//设置的年度及期间必须小于等于 (启用期间之后的)最小的未记账会计凭证的年度和期间
                UIUtils.CheckError(minbilldate.GetValue<int>("fyear", 9999) < fyear, "调整后的年度及期间必须小于等于系统内未记账会计凭证最小日期的年度和期间值");
                if (fyear == minbilldate.GetValue<int>("fyear", 9999)) {
                    UIUtils.CheckError(minbilldate.GetValue<int>("fperiod", 9999) < fperiod, "调整后的年度及期间必须小于等于系统内未记账会计凭证最小日期的年度和期间值");
                }
            }
            
            UIUtils.CheckError(result == 3, "修改后的启用期间与固定资产卡片折旧计划表冲突，修改失败！");
            // Fetched here and used after the row loop to enforce each branch's required period
            // count.
            System.Collections.IList assetlist = Service.GetSFPeriod(dataname, fyear);

            System.Collections.IList list = Form.grid.SaveData();
            UIUtils.CheckError(list == null || list.Count == 0, "期间设置不能为空!");
            // The start period must exist among the rows: fperiod 5 with only four rows fails.
            UIUtils.CheckError(list.Count < fperiod, "启用期间大于所设期间数,请调整");
            HashObjectList listdata = new HashObjectList();
            HashObject data = null,datacache = null;
            bool isthisyear = false;
            for (int i = 0; i < list.Count; i++) {
                data = (HashObject)list[i];
                // Each row must have fperiod, fbegin and fend filled, and fperiod must equal the
                // row's 1-based position.
                UIUtils.CheckError(!(data.ContainsKey("fperiod") && data["fperiod"] != null) || data["fperiod"].ToString() == "", string.Format("第{0}行没有填写会计期间，请填写", i + 1));
                UIUtils.CheckError(data.GetValue<int>("fperiod") > i + 1 || data.GetValue<int>("fperiod") < i + 1, string.Format("第{0}行会计期间不正确，应为{0}", i + 1));
                UIUtils.CheckError(!(data.ContainsKey("fbegin") && data["fbegin"] != null) || data["fbegin"].ToString() == "", string.Format("第{0}行没有选择开始时间，请选择", i + 1));
                UIUtils.CheckError(!(data.ContainsKey("fend") && data["fend"] != null) || data["fend"].ToString() == "", string.Format("第{0}行没有选择结束时间，请选择", i + 1));
                // ZD allows a period to begin and end on the same day; other modes need fend
                // strictly after fbegin, except row 13, which is a one-day period.
                if (Form.ZD.IsChecked)
                    UIUtils.CheckError(data.GetValue<DateTime>("fend") < data.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于开始时间，请选择", i + 1));
                else if (i + 1 != 13 && !Form.ZD.IsChecked)
                    UIUtils.CheckError(data.GetValue<DateTime>("fend") <= data.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于或等于开始时间，请选择", i + 1));
                // Each row's fend plus one day must equal the next row's fbegin, so periods leave
                // no gaps. Outside ZD the pair leading into row 13 is skipped, and any next row
                // with an empty begin or end is also skipped.
                if ((i + 2 <= list.Count && (i + 2 != 13) && !Form.ZD.IsChecked) || (i + 2 <= list.Count && Form.ZD.IsChecked)) {        //增加动态期间的一个条件
                    datacache = (HashObject)list[i + 1];
                    if (datacache.GetValue<string>("fbegin") != "" && datacache.GetValue<string>("fend") != "") {
                        UIUtils.CheckError(!((DateTime)data.GetValue<DateTime>("fend").AddDays(1)).Equals(datacache.GetValue<DateTime>("fbegin")), 
                            string.Format("第{0}行的开始时间不等于{1}行的结束时间加一天，不正确，请重新选择", i + 2, i + 1));
                    }
                }

                // The rows must touch the chosen year: at least one fbegin or fend has to fall in
                // fyear.
                if (data.GetValue<DateTime>("fbegin").Year == fyear ||
                  data.GetValue<DateTime>("fend").Year == fyear) isthisyear = true;

                // Every row is stamped with the year, the start period, and flags taken from SE
                // and ZD before it is collected for saving.
                data["Fyear"] = fyear;
                data["FMonth"] = fperiod;
                data["Isnature"] = Form.SE.IsChecked ? 1 : 0;
                data["isdynamic"] = Form.ZD.IsChecked ? 1 : 0;

                listdata.Add(data);
            }

            UIUtils.CheckError(!isthisyear, "设置的期间数据必须包含启用年度！");
            
            // dt becomes the fbegin of the row whose fperiod equals the start period; if no row
            // matches, as with fperiod 0 in sysSet, it stays DateTime.MinValue.
            DateTime dt = DateTime.MinValue;
            foreach (HashObject temp in listdata) {
                if (temp.GetValue<int>("fperiod") == fperiod) {
                    dt = temp.GetValue<DateTime>("fbegin");
                }
            }

            UIUtils.CheckError(Service.ExistsEarlyDateBill(dataname, dt), "当前启用日期后存在期初单据，请调整启用期间或期初单据的日期");

            UIUtils.CheckError(Service.AssetsIni(), "存在初始化的固定资产,请先反初始化固定资产,再进行调整");
            UIUtils.CheckError(Service.ExistsEarlyDateAssets(dataname, dt), "当前启用日期后存在初始固定资产卡片,请调整启用期间或初始固定资产卡片入账日期");
            // Yearly accumulated totals are checked only when the start period is the first one.
            if (fperiod == 1) {
                UIUtils.CheckError(Service.ExistsYearTotal(dataname), "账务期初中存在本年累计发生额，请修改后再进行期间调整！");
            }
            // Fails when GetAsset returns true and fewer than twelve periods are set.
            UIUtils.CheckError((Service.GetAsset(dataname) && listdata.Count < 12), "会计期间数小于12，将不能使用固定资产卡片管理，请确认");
            //分支机构启用期间设置必须存在
            if (assetlist.Count > 0) {
                foreach (object areal in assetlist) {
                    HashObject areadata = areal as HashObject;
                    int time = areadata.GetValue<int>("sfperiod", 0);
                    // A branch that requires N periods needs at least N rows: sfperiod 13 with
                    // twelve rows fails, and a value of 0 is ignored.
                    if (listdata.Count < time && time > 0) {
                        UIUtils.CheckError(true, "分支机构启用期间设置了" + time + "期,必须有" + time + "期间存在!");
                    }
                }
            }

            // The save result arrives in the callback: 1 shows the failure message, and any other
            // value shows success and then calls Form.DoOk from the message's callback.
            Service.SaveAcPeriod(listdata, PageParams.GetValue<string>("dataname"), 1, delegate(int saveResult) {
                if (saveResult == 1)
                    MessageBox.Show("系统错误，保存失败！");
                else
                    MessageBox.Show("保存会计期间成功！", () => { Form.DoOk(); });
            });
        }

        /// <summary>
        /// Type 1 builds twelve calendar months. Type 2 ends December on the 30th and adds period
        /// 13 for December 31 only, so for 2024, period 12 is Dec 1 to Dec 30 and period 13 is Dec
        /// 31 to Dec 31.
        /// </summary>
        public void GetSource(int type) {
            Form.grid.DataSource.Clear();//避免自然年和实体切换时，数据源叠加数据
            int year = 0;
            if (PageParams.GetValue<string>("style") == "sysSet") {
                year = int.Parse(Form.ddlFyear.Text);
            } else {
                year = int.Parse(Form.fyear.Text);
            }
            System.Collections.IList list = new HashObjectList();
            HashObject data = null;
            for (int i = 1; i < 13; i++) {
                data = new HashObject();
                data["fperiod"] = i;
                DateTime begin = new DateTime(year, i, 1);
                data["fbegin"] = begin;//设置月初
                if (i == 12&&type == 2)
                    data["fend"] = begin.AddMonths(1).AddDays(-2);//设置月末，年末留出最后一天
                else
                    data["fend"] = begin.AddMonths(1).AddDays(-1);//设置月末
                // When today falls inside a month's range, fmonth is set to that period; otherwise
                // fmonth keeps its text, and period 13 is never considered because it is added
                // after the loop.
                if (DateTime.Now >= data.GetValue<DateTime>("fbegin") && DateTime.Now <= data.GetValue<DateTime>("fend")) {
                    Form.fmonth.Text = data.GetValue<string>("fperiod");
                }
                list.Add(data);
            }

            if (type == 2) {
                data = new HashObject();
                data["fperiod"] = 13;
                data["fbegin"] = new DateTime(year, 12, 31);
                data["fend"] = new DateTime(year, 12, 31);
                list.Add(data);
            }

            Form.grid.Pager.DataSource = list;
        }

        public void IsReadOnly() {
            // When AllAccountInit returns false, the year, month, mode and grid are locked, but
            // the isnaturecheckbox stays editable and the confirm button stays enabled; a true
            // result changes nothing.
            bool result = Service.AllAccountInit(PageParams.GetValue<string>("dataname"));
            if (result == false) {
                Form.fyear.IsEnabled = false;
                Form.fmonth.IsEnabled = false;
                Form.isnaturecheckbox.IsReadOnly = false;
                Form.SE.IsReadOnly = true;
                Form.SS.IsReadOnly = true;
                Form.ZD.IsReadOnly = true;
                Form.grid.IsReadOnly = true;
                Form.grid.Columns["deleteColumn"].IsVisible = false;
                Form.surebutton.IsEnabled = true;
            }
        }
        public void ChangeData(object sender, System.EventArgs e) {
            // RefreshData is passed as the action for the confirmation, so the grid is rebuilt
            // only through that prompt.
            MessageBoxConfirm.ConfirmOk("期间数据将被刷新，确定刷新?", RefreshData);
        }

        /// <summary>
        /// 按当前期间类型刷新期间数据，动态期间按启用年度平移日期
        /// </summary>
        private void RefreshData() {
            // SE and SS rebuild the rows from scratch, while ZD keeps the user's rows and moves
            // their dates into the year in fyear, keeping month and day.
            if (Form.SE.IsChecked) {
                GetSource(1);
            } else if (Form.SS.IsChecked) {
                GetSource(2);
            } else if (Form.ZD.IsChecked) {
                IList list = Form.grid.SaveData();
                int year = int.Parse(Form.fyear.Text);
                // Computed once for the target year and passed to every MoveToYear call.
                bool isleap = year % 4 == 0 || (year % 400 == 0 && year % 100 != 0);
                IList newlist = new HashObjectList();
                int index = 1;
                foreach (HashObject data in list) {
                    // Rows missing a begin or end date are dropped, and index counts only the rows
                    // that are kept.
                    if (!data.ContainsKey("fbegin") || data["fbegin"] == null || data["fbegin"].ToString() == ""
                        || !data.ContainsKey("fend") || data["fend"] == null || data["fend"].ToString() == "")
                        continue;
                    // islast is true only for a kept row whose count reaches the original row
                    // count, which lets only the final period stretch to February 29.
                    bool islast = list.Count == index;
                    data["fbegin"] = MoveToYear(DateTime.Parse(data["fbegin"].ToString()), year, isleap, islast);
                    data["fend"] = MoveToYear(DateTime.Parse(data["fend"].ToString()), year, isleap, islast);
                    newlist.Add(data);
                    index++;
                }
                // If every row was dropped, a single blank period 1 row is restored so the grid is
                // not empty.
                if (newlist.Count == 0) {
                    IHashObject first = new HashObject();
                    first["fperiod"] = "1";
                    first["fbegin"] = "";
                    first["fend"] = "";
                    newlist.Add(first);
                }
                Form.grid.Pager.DataSource = newlist;
            }
        }

        private static DateTime MoveToYear(DateTime date, int year, bool isleap, bool islast) {
            // new DateTime throws for February 29 in a year that is not leap, so that date is
            // moved to the 28th.
            if (date.Month == 2 && !isleap && date.Day == 29)
                return new DateTime(year, 2, 28);
            // A final period ending on February 28 is stretched to the 29th when isleap is set;
            // for example, 2023-02-28 moved to 2024 becomes 2024-02-29.
            if (date.Month == 2 && isleap && date.Day == 28 && islast)
                return new DateTime(year, 2, 29);
            return new DateTime(year, date.Month, date.Day);
        }
        
        #region 表体没有数据时新增第一行数据
        public void doDeleted(object sender, EventArgs e) {
            // When the grid is empty after a deletion, a period 1 row is written at index 0 so the
            // user can keep entering data.
            if (Form.grid.SaveData().Count == 0) {
                HashObject dd = new HashObject();
                dd["fperiod"] = 1;
                this.Form.grid.ModifyRowData(0, dd, true);
            }
        }
        #endregion
        /// <summary>
        /// From the edited row down, each row is rewritten as one month. The first row starts on
        /// the chosen date and later rows start on the 1st. Starting at 2024-03-15 gives Mar 15 to
        /// Mar 31, then Apr 1 to Apr 30, and so on.
        /// </summary>
        public void doChangeBegin(object sender, ColumnChangeEventArgs e) {
            HashObject maindata = e.RowData as HashObject;
            if (maindata == null || maindata.Count <= 0) {
                return;
            }
            // A parse failure or a missing fbegin ends up in the empty catch, leaving the rows
            // that were already rewritten in place.
            try {
                DateTime begindatenew = DateTime.Parse(maindata["fbegin"].ToString());//开始时间

                for (int i = e.RowIndex; i < Form.grid.RowCount; i++) {//开始循环
                    HashObject data = new HashObject();
                    data["fperiod"] = i + 1;
                    // Outside ZD, row 13 becomes a one-day period on the day before the month that
                    // comes next, which is the last day of row 12's month, and the loop stops.
                    if (i + 1 == 13 && !Form.ZD.IsChecked) {
                        data["fbegin"] = new DateTime(begindatenew.Year, begindatenew.Month, 1).AddDays(-1);
                        data["fend"] = new DateTime(begindatenew.Year, begindatenew.Month, 1).AddDays(-1);
                        Form.grid.ModifyRowData(i, data, true);
                        break;
                    }
                    data["fbegin"] = begindatenew;

                    // December rolls over into January of the next year when the month end is
                    // computed.
                    if (begindatenew.Month == 12)
                        data["fend"] = new DateTime(begindatenew.Year + 1, 1, 1).AddDays(-1);
                    else
                        data["fend"] = new DateTime(begindatenew.Year, begindatenew.Month + 1, 1).AddDays(-1);
                    // In SS mode, the second-to-last row ends a day early so the last day goes to
                    // period 13: starting on Jan 1, row 12 runs Dec 1 to Dec 30.
                    if (i + 1 == Form.grid.RowCount - 1 && Form.SS.IsChecked)//如果是去掉最后期间的话
                        data["fend"] = data.GetValue<DateTime>("fend").AddDays(-1);//为了网格里面刷新日期 表体第12期 等于0212

                    Form.grid.ModifyRowData(i, data, true);
                    if (begindatenew.Month == 12)
                        begindatenew = new DateTime(begindatenew.Year + 1, 1, 1);
                    else
                        begindatenew = new DateTime(begindatenew.Year, begindatenew.Month + 1, 1);
                }
            }
            catch { }
        }

        internal void doFmonthChange(object sender, EventArgs e) {
            // A start period beyond the grid's row count shows a message and restores fmonth from
            // the page's fmonth parameter.
            int currentperoid = int.Parse(Form.fmonth.Text);
            if(currentperoid > Form.grid.RowCount){
                MessageBox.Show("启用期间不能超出表体中设置的期间数");
                Form.fmonth.Text = PageParams.GetValue<string>("fmonth");
            }
        }

        public void JudgmentTime(int fperiod)
        {
            // Finds the fbegin of the row whose fperiod equals the start period; if none matches,
            // has["fbegin"] stays unset and Convert.ToDateTime reads it as DateTime.MinValue.
            var listdata = Form.grid.SaveData();
            HashObject has = new HashObject();
            for (int i = 0; i < listdata.Count; i++)
            {
                IHashObject item = (IHashObject)listdata[i];
                if (int.Parse(item["fperiod"].ToString()) == fperiod)
                {
                    has["fbegin"] = item["fbegin"];
                }
            }
            String dataname = PageParams.GetValue<string>("dataname");
            String stype = PageParams.GetValue<string>("stypeid");
            // The bill list for the account set and stype is checked in the callback, which shows
            // one message at the first billdate later than that fbegin and then stops looking.
            Service.Judgment(dataname, stype, result =>
             {

                 IList listresult = result;



                 for (int i = 0; i < listresult.Count; i++)
                 {
                     HashObject item = (HashObject)listresult[i];
                     if (DateTime.Compare(Convert.ToDateTime(item["billdate"]), Convert.ToDateTime(has["fbegin"])) > 0)
                     {
                         MessageBox.Show("存在期初单据的录单日期在启用期间当月或以后日期的，请调整！");
                         return;
                     }
                 }
             });
        }

        //删除行
        internal void DeleteClick(object sender, RowDeleteColumnClickEventArgs e) {
            IList dataSource = Form.grid.SaveData();
            // Every row from the deleted index on has fperiod set to its 0-based index i, so index
            // 3 gets period 3.
            for (int i = e.RowIndex; i < dataSource.Count; i++) {
                HashObject data = dataSource[i] as HashObject;
                data["fperiod"] = i;
                Form.grid.ModifyRowData(i, data, true);
            }
        }

        public void doChanged(object sender, EventArgs e) {
            // Fills the stype only while its text is blank: MSTypeId "00000" sets the all-branches
            // label with id "00000", and any other value copies USTypeId and USFullName.
            if (Form.stypeFullName.Text.Trim() == "") {//只有启用类型 帐套绑定对象为空才会自动设置

                if (Form.MSTypeId.Value.ToString() == "00000") {
                    Form.stypeFullName.Text = "全部分支机构";
                    Form.DataController.SetValue(Form.stypeFullName.DataField, "00000");
                    Form.DataController.SetValue(Form.stypeFullName.DisplayField, "全部分支机构");
                    Form.stypeFullName.Value = "00000";
                }
                else {
                    Form.stypeFullName.Text = Form.USFullName.Value.ToString();
                    Form.DataController.SetValue(Form.stypeFullName.DataField, Form.USTypeId.Value);
                    Form.DataController.SetValue(Form.stypeFullName.DisplayField, Form.USFullName.Value);
                }
            }
        }


        #endregion
    }
}
