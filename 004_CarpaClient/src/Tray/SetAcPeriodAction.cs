/*
 * Edits the accounting periods of a fiscal year in a grid whose rows hold a period number
 * (fperiod), a begin date (fbegin) and an end date (fend). Three mode check boxes pick how rows
 * are made: SE gives 12 calendar months, SS gives 12 months plus a one-day 13th period, and ZD
 * lets the user add rows through the header of the delete column. Mode handlers, the year change
 * and begin-date edits rebuild or re-date the rows, and renumbering handlers keep fperiod equal to
 * each row's position. doOK validates the grid, asks the service for a conflict code and per-row
 * early-date checks, then saves a second parameter object through SaveAcPeriodNew. fyearChanged
 * and hasytd carry state between handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Collections;
using CarpaServer.Tray.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using System.Linq;

namespace CarpaClient.Tray
{
    /// <summary>
    /// Page action that binds the period form to its service proxy; event handlers named in the
    /// form layout call the public and internal methods below.
    /// </summary>
    public class SetAcPeriodAction : PageAction<SetAcPeriodForm, SetAcPeriodServiceProxy>
    {
        /// <summary>
        /// Read from the "assets" page parameter in Initialize; when true, doOK rejects grids with
        /// fewer than 12 rows and also asks the service about early fixed-asset cards.
        /// </summary>
        private bool isAssets = false;

        #region Constructors

        public SetAcPeriodAction(SetAcPeriodForm form) : base(form) { }

        public SetAcPeriodAction() { }

        #endregion

        /// <summary>
        /// Builds the form from its gaml layout instead of constructing controls in code.
        /// </summary>
        protected override SetAcPeriodForm CreateForm() {
            return GamlReader.LoadForm<SetAcPeriodForm>("Tray/SetAcPeriod.gaml");
        }

        /// <summary>
        /// Set by ChangeData when it shows its confirm dialog, and cleared only after that dialog
        /// closes, so further year-change events before then raise no second prompt.
        /// </summary>
        private bool fyearChanged = false;
        /// <summary>
        /// Positive value from the server context makes doOK ask for confirmation before saving
        /// with start period 1; Convert.ToInt32 turns a missing (null) entry into 0.
        /// </summary>
        private int hasytd = 0;

        /// <summary>
        /// Chooses between a read-only view and an editable one from IsInitial, then lets the first
        /// RowDeleteColumn insert rows when its header is clicked.
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            hasytd = Convert.ToInt32(ServerContext["hasytd"]);
            isAssets = this.PageParams.GetValue("assets", false);

            // bool.Parse on the value's text accepts only "True" or "False" in any case; a false
            // value locks the grid, the ck box, the OK button and both year and period fields.
            if (!bool.Parse(Form.IsInitial.Value.ToString())) {
                Form.grid.IsReadOnly = true;
                Form.ck.IsEnabled = false;
                Form.btnOk.IsEnabled = false;
                Form.SFyear.IsReadOnly = true;
                Form.SFPeroid.IsReadOnly = true;
            }
            else {
                // In the editable view, the delete/insert column shows only in ZD mode, and a
                // checked natural-month box keeps SS and ZD read-only so the mode cannot be
                // switched.
                Form.grid.Columns["deleteColumn"].IsVisible = Form.ZD.IsChecked;
                if (Form.isnaturecheckbox.IsChecked) {
                    Form.SS.IsReadOnly = true;
                    Form.ZD.IsReadOnly = true;
                }
            }

            (from RowDeleteColumn col in Form.grid.Columns.OfType<RowDeleteColumn>()
             select col).ToList<RowDeleteColumn>()[0].AllowInsertRowByClickHeader = true;

            ((RowDeleteColumn)(from RowDeleteColumn col in Form.grid.Columns.OfType<RowDeleteColumn>()
                               select col).ToList<RowDeleteColumn>()[0]).HeaderClick += new EventHandler(RowDeleteColumnInsertClick);
        }

        /// <summary>
        /// Handler for the natural-month check box: checking it forces SE on and rebuilds 12
        /// calendar months through SEclick; in either state SS and ZD read-only follows the box, so
        /// unchecking unlocks them without touching the rows.
        /// </summary>
        public void onclick(object sender, EventArgs e) {

            CheckBox cb = sender as CheckBox;

            if (cb.IsChecked) {
                Form.SE.IsChecked = true;
                SEclick(sender, e);
            }


            Form.SS.IsReadOnly = cb.IsChecked;
            Form.ZD.IsReadOnly = cb.IsChecked;

        }

        #region 动态按钮实现

        /// <summary>
        /// Keeps the header caption, the append-by-header flag and the column's visibility in step;
        /// only ZDclick passes true.
        /// </summary>
        private void setAppendRow(bool ba) {
            RowDeleteColumn rd = Form.grid.FindColumn("deleteColumn") as RowDeleteColumn;
            rd.AllowAppendRowByClickHeader = ba;
            rd.Caption = ba ? "+" : "";
            Form.grid.Columns["deleteColumn"].IsVisible = ba;
            
        }

        /// <summary>
        /// Static header-click handler that finds the grid through the column's OwningGrid and adds
        /// an empty row after the selected one.
        /// </summary>
        public static void RowDeleteColumnInsertClick(object sender, EventArgs e) {

            XWGrid grid = (sender as RowDeleteColumn).OwningGrid as XWGrid;
            // 判断是否超出行数，超出返回不执行
            if (grid.RowCount >= 12) {
                return;
            }

            // The new row's period is rowIndex + 2 because it lands one place below the selected
            // row, whose period is rowIndex + 1.
            int rowIndex = grid.SelectedRowIndex;
            IHashObject newModifyData = new HashObject();
            newModifyData["fperiod"] = rowIndex + 2;
            newModifyData["fbegin"] = "";
            newModifyData["fend"] = "";

            // 如果点的是最后一行,则使用append方式插入
            if (rowIndex + 1 == grid.SaveData().Count)
            {
                // The selected row is the last one, so appending puts the new row in the right
                // place and no numbering moves.
                grid.AppendRowData(newModifyData);
            }
            // 否则使用insert方式插入
            else {
                // Example: with 6 rows and row index 3 selected, the new row goes in at index 4;
                // the loop then sets rows 4, 5 and 6 to periods 5, 6 and 7.
                grid.InsertRowData(rowIndex + 1, newModifyData);
                // Data is read again after the insert so that the loop sees the shifted rows.
                IList datas = grid.SaveData();

                IHashObject temp;
                for (int i = rowIndex + 1; i < datas.Count; i++) {
                    temp = datas[i] as HashObject;
                    temp["fperiod"] = i + 1;
                    grid.ModifyRowData(i, temp);
                }
            }
        }
        #endregion


        #region dynamic

        /// <summary>
        /// Switches to dynamic mode: start period back to "1", at most 12 rows, the "+" header
        /// shown, and the grid reduced to one empty row with period 1.
        /// </summary>
        public void ZDclick(object sender, EventArgs e) {
            Form.SFPeroid.Text = "1";
            Form.grid.MaxRowCount = 12;
            setAppendRow(true);
            Form.grid.DataSource = null;
            IList source = new HashObjectList();
            IHashObject ha = new HashObject();

            ha["fperiod"] = 1;
            ha["fbegin"] = "";
            ha["fend"] = "";
            source.Add(ha);
            Form.grid.DataSource = source;
        }
        /// <summary>
        /// Allows 13 rows because GetSource(2) adds the one-day 13th period after the 12 months.
        /// </summary>
        public void SSclick(object sender, EventArgs e) {
            Form.grid.MaxRowCount = 13;
            setAppendRow(false);
            this.GetSource(2);


        }
        /// <summary>
        /// Also checks the natural-month box and locks SS and ZD, matching the state that onclick
        /// sets.
        /// </summary>
        public void SEclick(object sender, EventArgs e) {
            setAppendRow(false);
            Form.isnaturecheckbox.IsChecked = true;
            Form.SS.IsReadOnly = true;
            Form.ZD.IsReadOnly = true;
            Form.grid.MaxRowCount = 12;
            this.GetSource(1);
        }

        #endregion

        /// <summary>
        /// Cancels edits that would break generated rows: in SE or SS mode, end dates and period
        /// numbers come only from GetSource and doChangeBegin.
        /// </summary>
        public void OnCellBeignEdit(object sender, DataGridCellBeginEditEventArgs e) {

            //如果启用业务会计月或者启用自然月,则表格中的结束日期不能编辑
            IHashObject selectRow = Form.grid.SelectedRowData;

            if ((e.Column.DataField == "fend" || e.Column.DataField == "fperiod") && (Form.SE.IsChecked || Form.SS.IsChecked)) {
                e.Cancel = true;
            }
            else {
                //如果存在第13期间,则最后一行不能编辑,除非开启动态类型
                if (selectRow != null) {
                    // Without ZD, the 13th row (row index 12, period "13") stays fixed at the
                    // one-day period that GetSource or doChangeBegin gives it.
                    if (selectRow.GetValue<string>("fperiod").Equals("13") && e.RowIndex == 12 && !Form.ZD.IsChecked) {
                        e.Cancel = true;
                    }

                }
                else {
                    // In ZD mode, when the grid has a selected index above 0 but no row data
                    // there, the row is first given its period number, e.g. row index 4 gets 5.
                    if (Form.grid.SelectedRowIndex > 0 && Form.ZD.IsChecked) {
                        selectRow = new HashObject();
                        selectRow["fperiod"] = e.RowIndex + 1;

                        Form.grid.ModifyRowData(e.RowIndex, selectRow);
                    }
                }



            }
        }

        /// <summary>
        /// 点击保存按钮后,设置会计期间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">操作类型1修改，2启用</param>
        public void doOK(object sender, EventArgs e) {
            // A type of 1 also empties stypeid and closes the form through DoOk after a successful
            // save.
            int type = this.PageParams.GetValue<int>("type", 0);
            // Nothing is checked or saved unless the form was opened in its editable view.
            if ((bool)Form.IsInitial.Value) {
                IList list = Form.grid.SaveData();
                // The UIUtils.CheckError calls that follow each report their message when their
                // condition holds.
                UIUtils.CheckError(list == null || list.Count == 0, "期间设置不能为空!");

                UIUtils.CheckError(isAssets && list.Count < 12, "会计期间数小于12期，将不能使用固定资产卡片管理，请确认！");
                #region
                IHashObject par = new HashObject();
                // int.Parse throws FormatException when the year or period box does not hold a
                // number.
                int fyear = int.Parse(Form.SFyear.Text);
                int fperiod = int.Parse(Form.SFPeroid.Text);
                par["fyear"] = fyear;
                par["fperiod"] = fperiod;
                par["rowcount"] = list.Count;
                // stypeid is empty for type 1 or when the product name is "A8" in any case, and
                // "00001" otherwise.
                par["stypeid"] = (type == 1) ? "" : (AppUtilsClient.produceName.ToUpper() == "A8" ? "" : "00001");
                par["type"] = type;      // 修改标志
                par["dataname"] = this.PageParams.GetValue("dataname", "");
                par["flag"] = "";

                // Example: 12 rows with start period 13 fails here, before the service is called.
                UIUtils.CheckError(fperiod > list.Count, "启用期间不能超出表体中设置的期间数,请调整！");
                // Returns a status code: -1, 1, 2, 4, 5, 6, 7 and 9 each map to a CheckError
                // message below, while 3 and 10 are handled apart.
                int result = Service.GetCheckResult(par);

                UIUtils.CheckError(result == -1, "调整后的会计年度或期间与出纳系统设置有冲突！");
                UIUtils.CheckError(result == 1, "调整后的会计年度与已经设置启用期间的分支机构年度不匹配！");
                UIUtils.CheckError(result == 2, "调整后的会计期间与已经设置启用期间的分支机构期间不匹配！");

                // For codes 3 and 10 the message callback locks the form, but these codes have no
                // CheckError, so the row checks below still run.
                if (result == 3 || result == 10) {
                    string msg = (result == 3 ? "总账开账状态已发生更改！" : "业务开账状态已发生更改！");
                    MessageBox.Show(msg, () => {
                        Form.SFyear.IsReadOnly = true;
                        Form.SFPeroid.IsReadOnly = true;
                        Form.btnOk.IsEnabled = false;
                        Form.grid.IsReadOnly = true;
                    });
                }
                UIUtils.CheckError(result == 4, "账务期初中存在本年累计发生额，请修改后再进行期间调整！");
                UIUtils.CheckError(result == 5, "修改后期间与出纳系统启用期间设置中有冲突！");
                UIUtils.CheckError(result == 6, "调整后的年度及期间必须小于等于系统内未记账会计凭证最小日期的年度和期间值！");
                UIUtils.CheckError(result == 7, "存在初始化的固定资产,请先反初始化固定资产！");

                UIUtils.CheckError(result == 9, "修改后的启用期间与固定资产卡片折旧计划表冲突，修改失败！");

                HashObjectList viewDatas = new HashObjectList();
                HashObject temp = null;
                HashObject temp2 = null;

                // Checks each row in order: period present and equal to its position, both dates
                // present, date order within the row, and continuity with the next row.
                for (int i = 0; i < list.Count; i++) {
                    temp = list[i] as HashObject;
                    UIUtils.CheckError(!temp.ContainsKey("fperiod") || temp["fperiod"] == null || temp["fperiod"].ToString() == "", string.Format("第{0}行没有填写会计期间，请填写", i + 1));
                    // The period must equal the row's position, e.g. the third row must hold 3.
                    UIUtils.CheckError(temp.GetValue<int>("fperiod") > i + 1 || temp.GetValue<int>("fperiod") < i + 1, string.Format("第{0}行会计期间不正确，应为{0}", i + 1));
                    UIUtils.CheckError(!temp.ContainsKey("fbegin") || temp["fbegin"] == null || temp["fbegin"].ToString() == "", string.Format("第{0}行没有选择开始时间，请选择", i + 1));
                    UIUtils.CheckError(!temp.ContainsKey("fend") || temp["fend"] == null || temp["fend"].ToString() == "", string.Format("第{0}行没有选择结束时间，请选择", i + 1));
                    //会计期间中如果勾选了动态类型，则结束时间只需不小于开始时间，因为结束时间和开始时间天数可能为0
                    if (Form.ZD.IsChecked)
                        UIUtils.CheckError(temp.GetValue<DateTime>("fend") < temp.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于开始时间，请选择", i + 1));
                    else {
                        //如果开启第13期间,则检查前12期间
                        if (i + 1 != 13 && !Form.ZD.IsChecked)
                            UIUtils.CheckError(temp.GetValue<DateTime>("fend") <= temp.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于或等于开始时间，请选择", i + 1));
                    }
                    //下一行的开始时间必须等于本行的结束时间加一天(非动态类型时不检查第13期间)
                    if ((i + 2 <= list.Count) && ((i + 2 != 13 && !Form.ZD.IsChecked) || (i + 2 <= list.Count && Form.ZD.IsChecked))) {
                        // The next row's begin must be this row's end plus one day, e.g. an end on
                        // the 31st of a month needs the next begin on the 1st of the following
                        // month; without ZD the pair that ends at row 13 is skipped.
                        temp2 = (HashObject)list[i + 1];
                        // The continuity check is skipped while the next row lacks either date.
                        if (temp2.GetValue<string>("fbegin") != "" && temp2.GetValue<string>("fend") != "") {
                            DateTime sb = temp.GetValue<DateTime>("fend");
                            sb = sb.AddDays(1);
                            UIUtils.CheckError(!sb.Equals(temp2.GetValue<DateTime>("fbegin")), string.Format("第{0}行的开始时间不等于{1}行的结束时间加一天，不正确，请重新选择", i + 2, i + 1));
                        }
                    }
                    // For the row of the start period, its begin date becomes billdate on the same
                    // par object, and the service is asked about early opening bills and, when
                    // isAssets, early asset cards.
                    if (fperiod == i + 1) {
                        par["billdate"] = temp["fbegin"];
                        UIUtils.CheckError(Service.ExistsEarlyDateBill(par), "当前启用日期后存在期初单据，请调整启用期间或期初单据的日期");
                        UIUtils.CheckError(isAssets && Service.ExistsEarlyDateAssets(par), "当前启用日期后存在初始固定资产卡片,请调整启用期间或初始固定资产卡片入账日期");
                    }

                }
                #endregion
                #region
                // Separate parameter object for the save; par only fed the check calls above.
                IHashObject par2 = new HashObject();
                par2["fyear"] = fyear;
                par2["fperiod"] = fperiod;
                par2["isnature"] = (Form.isnaturecheckbox.IsChecked) ? 1 : 0;     // 是否启用自然月
                // isdynamic is 1 only when neither SE nor SS is checked, i.e. in ZD mode.
                par2["isdynamic"] = (Form.SE.IsChecked || Form.SS.IsChecked) ? 0 : 1;        // 是否变动自然周期
                par2["type"] = type;                                              // 修改标志
                par2["dataname"] = this.PageParams.GetValue("dataname", "");
                // naturecount follows the mode: 12 for SE, 13 for SS, and the row count otherwise.
                if (Form.SE.IsChecked) par2["naturecount"] = 12;
                else if (Form.SS.IsChecked) par2["naturecount"] = 13;
                else par2["naturecount"] = list.Count;           // 自然月类型
                par2["grid"] = list;

                // Saving with start period 1 while hasytd is positive needs the user to confirm
                // first, since the save clears the year-to-date figures in the opening balances
                // and recalculates the year's opening amounts.
                if (hasytd > 0 && Convert.ToInt32(Form.SFPeroid.Value) == 1) {
                    string msg = "将启用期间设为第一期间时，将会清除财务期初里的本年累计，并重算本年年初，请确认继续？";
                    MessageBox.ConfirmOk(msg, delegate {
                        Service.ShowWaiting(Form, "请稍候...");
                        Service.SaveAcPeriodNew(par2, delegate(bool result) {
                            if (result) {
                                if (type == 1)
                                    MessageBox.Show("会计期间保存成功！", () => { Form.DoOk(); });
                                else
                                    MessageBox.Show("会计期间保存成功！");
                                // Cleared after a successful save, so later saves from this page
                                // skip the confirmation.
                                hasytd = 0;
                            }
                            else {
                                MessageBox.Show("会计期间保存失败！");
                            }

                        });
                    });
                }
                else {
                    // Same save without the confirmation; hasytd is left as it is on this path.
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.SaveAcPeriodNew(par2, delegate(bool result) {
                        if (result) {
                            if (type == 1)
                                MessageBox.Show("会计期间保存成功！", () => { Form.DoOk(); });
                            else
                                MessageBox.Show("会计期间保存成功！");
                        }
                        else {
                            MessageBox.Show("会计期间保存失败！");
                        }

                    });
                }
                #endregion
            }
        }

        #region
        /// <summary>
        /// Replaces the rows with calendar months of the year in SFyear: type 1 gives 12 rows and
        /// type 2 adds a 13th; the current DataSource is cleared first.
        /// </summary>
        public void GetSource(int type) {
            Form.grid.DataSource.Clear();
            int year = int.Parse(Form.SFyear.Text);
            IList dataSouce = new HashObjectList();
            HashObject temp = null;


            //按自然月生成12期间,每期间从当月1号开始到当月最后一天结束
            for (int i = 1; i < 13; i++) {
                temp = new HashObject();
                temp["fperiod"] = i;
                temp["fbegin"] = new DateTime(year, i, 1);

                if (i == 12 && type == 2) {
                    // With type 2, period 12 ends two days before the start of the next month,
                    // i.e. on the day before the year's last day, so that the last day can hold
                    // period 13.
                    temp["fend"] = new DateTime(year, i, 1).AddMonths(1).AddDays(-2);
                }
                else {
                    // The first day of the month plus one month minus one day gives the month's
                    // last day, which handles 28, 29, 30 and 31-day months.
                    temp["fend"] = new DateTime(year, i, 1).AddMonths(1).AddDays(-1);
                }
                dataSouce.Add(temp);
            }

            // Period 13 begins and ends on the year's last day, so its length is zero days, which
            // the row checks in doOK allow.
            if (type == 2) {
                temp = new HashObject();
                temp["fperiod"] = 13;
                temp["fbegin"] = new DateTime(year, 12, 31);
                temp["fend"] = new DateTime(year, 12, 31);
                dataSouce.Add(temp);

            }
            Form.grid.DataSource = dataSouce;
        }
        #endregion

        /// <summary>
        /// 会计年度改变时,清空表库中的数据,并且动态添加会计月份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ChangeData(object sender, EventArgs e) {
            // Runs when the confirm dialog closes: on yes it rebuilds SE or SS rows for the new
            // year, or moves each ZD row into the new year.
            MessageBoxConfirmClosedHandler clickYes = delegate(bool result) {
                if (result) {
                    if (Form.SE.IsChecked)
                        this.GetSource(1);
                    else if (Form.SS.IsChecked)
                        this.GetSource(2);
                    else if (Form.ZD.IsChecked) {
                        // The ZD branch keeps each row's month and day and changes only the year.
                        IList list = Form.grid.SaveData();
                        int fyear = int.Parse(Form.SFyear.Text);
                        int y = 0, m = 0, d = 0;
                        IList ilist = new HashObjectList();
                        int i = 1;
                        foreach (HashObject item in list) {
                            // Rows lacking either date are dropped; i counts only the rows kept,
                            // and fperiod values are left as they were.
                            if (!item.ContainsKey("fbegin") || item["fbegin"] == null || item["fbegin"].ToString() == "" || !item.ContainsKey("fend") || item["fend"] == null || item["fend"].ToString() == "") {
                                continue;
                            }
                            y = DateTime.Parse(item["fbegin"].ToString()).Year;
                            m = DateTime.Parse(item["fbegin"].ToString()).Month;
                            d = DateTime.Parse(item["fbegin"].ToString()).Day;

                            // The two leap tests amount to divisibility of fyear by 4: a 29
                            // February becomes the 28th in other years, and a 28 February becomes
                            // the 29th in a leap year only in the last row.
                            if (m == 2 && fyear % 4 != 0 && (fyear % 400 != 0 || fyear % 100 == 0) && d == 29)
                                item["fbegin"] = new DateTime(fyear, m, 28);
                            else if (m == 2 && (fyear % 4 == 0 || fyear % 400 == 0 && fyear % 100 != 0) && d == 28 && list.Count == i)
                                item["fbegin"] = new DateTime(fyear, m, 29);
                            else
                                item["fbegin"] = new DateTime(fyear, m, d);

                            y = DateTime.Parse(item["fend"].ToString()).Year;
                            m = DateTime.Parse(item["fend"].ToString()).Month;
                            d = DateTime.Parse(item["fend"].ToString()).Day;

                            if (m == 2 && fyear % 4 != 0 && (fyear % 400 != 0 || fyear % 100 == 0) && d == 29)
                                item["fend"] = new DateTime(fyear, m, 28);
                            else if (m == 2 && (fyear % 4 == 0 || fyear % 400 == 0 && fyear % 100 != 0) && d == 28 && list.Count == i)
                                item["fend"] = new DateTime(fyear, m, 29);
                            else
                                item["fend"] = new DateTime(fyear, m, d);

                            ilist.Add(item);
                            i++;
                        }
                        // If no row was kept, one blank row with period "1" is shown so the grid
                        // is not empty.
                        if (ilist.Count == 0) {
                            HashObject temp = new HashObject();
                            temp["fperiod"] = "1";
                            temp["fbegin"] = "";
                            temp["fend"] = "";
                            ilist.Add(temp);
                        }
                        Form.grid.DataSource = ilist;

                    }
                }
                // Cleared whether the user chose yes or no, so the next year change prompts again.
                fyearChanged = false;

            };
            //焦点在年度时，如果从键盘输入，而不点击年度输入框右侧的小箭头就切换焦点到期间，不会加载数据,
            //因为在第一次更改年度时会触发SetAcPeriodAction.ChangeData方法, 然后 fyearChanged = true; 后面就不触发了
            //fyearChanged !=true 表示只有第一次更改才触发
            if (!fyearChanged) {
                // Set before the dialog opens so that events firing while it is shown raise no
                // second prompt.
                fyearChanged = true;

                string msg = "期间数据将被刷新，确定刷新?";

                MessageBox.Confirm(msg, clickYes);

            }
        }

        /// <summary>
        /// 选定开始日期后,从选中行开始按月重新计算各期间的开始日期和结束日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeBegin(object sender, ColumnChangeEventArgs e) {
            // Handler for a begin-date change that rewrites the edited row and every later row as
            // consecutive months.
            IHashObject temp = e.RowData as HashObject;
            if (temp == null || temp.Count <= 0) {
                return;
            }
            else {
                try {
                    // Any failure, such as an unparsable begin date, is swallowed by the empty
                    // catch, leaving rows changed before that point as they are.
                    DateTime dt = DateTime.Parse(temp["fbegin"].ToString());
                    //从选中行开始逐行计算
                    for (int i = e.RowIndex; i < Form.grid.RowCount; i++) {
                        // Each row is written as a fresh object, so only fperiod, fbegin and fend
                        // remain.
                        temp = new HashObject();
                        temp["fperiod"] = i + 1;
                        //如果存在第13期间,则开始和结束日期都取上一月最后一天
                        if (i + 1 == 13 && !Form.ZD.IsChecked) {
                            // dt has already moved to the month after period 12, so the day before
                            // its 1st is the last day of period 12's month; period 13 gets that
                            // one day and the loop stops.
                            temp["fbegin"] = new DateTime(dt.Year, dt.Month, 1).AddDays(-1);
                            temp["fend"] = new DateTime(dt.Year, dt.Month, 1).AddDays(-1);
                            Form.grid.ModifyRowData(i, temp);
                            break;
                        }
                        temp["fbegin"] = dt;

                        // The end is the last day of dt's month, so a begin on the 15th yields a
                        // partial first period, and every later period starts on the 1st.
                        if (dt.Month == 12)
                            temp["fend"] = new DateTime(dt.Year + 1, 1, 1).AddDays(-1);
                        else
                            temp["fend"] = new DateTime(dt.Year, dt.Month + 1, 1).AddDays(-1);

                        //如果存在第13期间,则在最后一个伪期间前面插入会计期间,所结束日期减去1天
                        if (i + 1 == Form.grid.RowCount - 1 && Form.SS.IsChecked) {
                            // In SS mode the row just before the last one ends a day early,
                            // leaving room for the one-day 13th period.
                            temp["fend"] = temp.GetValue<DateTime>("fend").AddDays(-1);
                        }

                        Form.grid.ModifyRowData(i, temp);

                        // Moves to the 1st of the next month, rolling over into January of the
                        // next year after December.
                        if (dt.Month == 12)
                            dt = new DateTime(dt.Year + 1, 1, 1);
                        else
                            dt = new DateTime(dt.Year, dt.Month + 1, 1);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 在删除行时,会计期间的序号同时改变,不需要重新计算日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DeleteClick(object sender, RowDeleteColumnClickEventArgs e) {
            // Renumbers rows from the clicked index: each gets its zero-based index, e.g. the row
            // at index 3 gets 3, the number it holds once it moves up one place.
            IList list = Form.grid.SaveData();
            for (int i = e.RowIndex; i < list.Count; i++) {
                IHashObject temp;
                temp = list[i] as HashObject;
                temp["fperiod"] = i;
                Form.grid.ModifyRowData(i, temp);
            }
        }

        /// <summary>
        /// 表格中没有期间数据时,添加一个默认行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDeleted(object sender, EventArgs e) {
            // Writes period 1 into row 0 once the grid has no rows, so it is never left empty.
            if (Form.grid.SaveData().Count == 0) {
                IHashObject temp = new HashObject();
                temp["fperiod"] = 1;
                Form.grid.ModifyRowData(0, temp);
            }
        }

        /// <summary>
        /// Loads the saved settings of the year picked in ddlFyear from the service and shows them.
        /// </summary>
        internal void ddlChangeData(object sender, EventArgs e) {
            IHashObject condition = new HashObject();
            condition["fyear"] = Form.ddlFyear.SelectedText;

            Service.GetDataByFyear(condition, delegate(IHashObject list) {
                // A stored isnature of 1 checks both the natural-month box and SE; SS follows a
                // naturecount of 13, and ZD follows an isdynamic of 1.
                Form.isnaturecheckbox.IsChecked = list.GetValue<int>("isnature", 0) == 1;
                Form.SE.IsChecked = list.GetValue<int>("isnature", 0) == 1;
                Form.SS.IsChecked = list.GetValue<int>("naturecount", 0) == 13;
                Form.ZD.IsChecked = list.GetValue<int>("isdynamic", 0) == 1; ;
                Form.grid.DataSource = list["grid"] as IList;
            });

        }

        /// <summary>
        /// Refocuses the period box and reports an error when the start period is above the row
        /// count; int.Parse throws when the text is not a number.
        /// </summary>
        internal void doFmonthChange(object sender, EventArgs e) {
            if (int.Parse(Form.SFPeroid.Text) > Form.grid.RowCount) {
                Form.SFPeroid.Focus();
                UIUtils.CheckError(true, "启用期间不能超出表体中设置的期间数！");
            }
        }
    }
}
