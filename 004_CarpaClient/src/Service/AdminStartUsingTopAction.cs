/*
 * Runs a three-panel wizard: tb1 sets up accounting periods, tb2 lists stype rows for editing, and
 * tb3 holds a per-account balance grid whose amounts roll up into ancestor rows. Initialize reads
 * the period mode from ServerContext and sets `currency` from selfcid. `currency` picks one of
 * three column groups: the functional cid, -1 for the integrated "all" columns, or any other cid
 * for paired ori/self columns. When a balance cell starts editing, its values are cached in
 * selfOldValue or foreignOldValue. The change handlers later compute deltas against that cache, so
 * the cache must be filled first. modifyFlag records unsaved edits, and switching stype or opening
 * the assist form asks whether to save first.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using CarpaServer.Service.Proxy;
using CarpaServer.Tray.Proxy;
using System.Collections.Generic;
using CarpaClient.Plug;
namespace CarpaClient.Service
{
    public class AdminStartUsingTopAction : PageAction<AdminStartUsingTopForm, AdminStartUsingTopServiceProxy>
    {
        /// <summary>
        /// Filled by BindAccountPeriod. Its "year" and "month" build the caption and are passed to
        /// the assist form, so OpenAssistForm depends on BindAccountPeriod having run.
        /// </summary>
        private IHashObject periodTime;
        /// <summary>
        /// cid of the currency shown in the balance grid. Matching selfcid's cid means functional
        /// columns, -1 means the integrated "all" columns, and anything else means foreign ori/self
        /// pairs.
        /// </summary>
        private int currency;
        /// <summary>
        /// Row values cached at cell begin-edit in the order borrow, lend, qichu, nianchu.
        /// CalSelfFatherPointValue subtracts these from the edited row's new values to get the
        /// delta it adds to each ancestor.
        /// </summary>
        private decimal[] selfOldValue;
        /// <summary>
        /// Eight values cached at begin-edit in GetForeignCurrentValue order. Inside
        /// doForeignNumChange a local of the same name holds the already edited values and hides
        /// this field, while the helpers it calls read this cached field.
        /// </summary>
        private decimal[] foreignOldValue;
        /// <summary>
        /// Holds "rate" and "basistype" for the active currency. It is assigned only in the
        /// GetExchange callbacks in doDropDownChange, which run asynchronously after a switch to
        /// any currency other than -1.
        /// </summary>
        private IHashObject exchange;
        /// <summary>
        /// Counts ZDclick calls. Only the first click, and only when isdynamic is "1", skips
        /// clearing the period grid.
        /// </summary>
        private int ckCount = 0;
        /// <summary>
        /// Row index that grid_AfterDataBind reselects after each rebind. doAssistant sets it
        /// before opening the popup, and a successful save also sets it.
        /// </summary>
        private int indexrow = 0;
        /// <summary>
        /// 0 or 1. doDataChange sets it to 1 on any grid change; a successful save or an stype
        /// switch resets it to 0.
        /// </summary>
        private int modifyFlag = 0;
        /// <summary>
        /// Set only by doSaveExit, so the save callback closes the form after a successful save.
        /// </summary>
        private bool exitFlag = false;
        public AdminStartUsingTopAction(AdminStartUsingTopForm form)
            : base(form)
        {

        }

        public AdminStartUsingTopAction()
        {
        }

        protected override AdminStartUsingTopForm CreateForm()
        {
            // Builds the form from its GAML layout file.
            return GamlReader.LoadForm<AdminStartUsingTopForm>("Service/AdminStartUsingTop.gaml");
        }

        public override void Initialize()
        {
            // The period panel is set up from ServerContext["data"] before InitializeAccountPeriod
            // sets currency and hooks the Loaded and AfterDataBind handlers.
            base.Initialize();
            GetPeriodInitial();
            InitializeAccountPeriod();
            
        }
        //初始化期间
        public void GetPeriodInitial()
        {
            // The delete column must not add rows by clicking its header. Rows are added by
            // editing in dynamic mode or re-seeded by doDeleted.
            RowDeleteColumn deteleCol = base.Form.tb1grid.FindColumn("deleteColumn") as RowDeleteColumn;
            deteleCol.AllowAppendRowByClickHeader = false;
            deteleCol.Caption = "删除";

            // The "isnature" value is parsed as an int, and only 1 selects natural periods. Other
            // values fall through to the dynamic / 13-period choice.
            IHashObject data = ServerContext["data"] as IHashObject;
            // Natural periods: SE is checked, SS and ZD are disabled, rows cannot be deleted and
            // the grid is capped at 12 rows, one per calendar month.
            if (int.Parse(data["isnature"].ToString())==1)
            {
                base.Form.isnaturecheckbox.IsChecked = true;
                base.Form.SE.IsChecked = true;
                base.Form.SS.IsEnabled = false ;
                base.Form.ZD.IsEnabled = false;
                base.Form.tb1grid.Columns["deleteColumn"].IsVisible = false;
                base.Form.tb1grid.MaxRowCount = 12;
            }
            else
            {
                // isdynamic "1" selects ZD, user-defined periods with deletable rows. Anything
                // else, including a null value, selects SS, whose rows come from GetSource(2) with
                // an extra period 13.
                if (data["isdynamic"] != null && data["isdynamic"].ToString() == "1")
                {
                    base.Form.ZD.IsChecked = true;
                    base.Form.tb1grid.Columns["deleteColumn"].IsVisible = true;
                }
                else
                {
                    base.Form.SS.IsChecked = true;
                    base.Form.tb1grid.Columns["deleteColumn"].IsVisible = false;
                }
            }
         
        }

        //下一步
        public void doToNext1(object sender, EventArgs e) {
            // Refuses to move on while period is below fmonth. For example, fmonth 4 with period 3
            // stops here.
            UIUtils.CheckError(int.Parse(base.Form.period.Value.ToString()) < int.Parse(base.Form.fmonth.Value.ToString()), "会计启用期间不能大于业务当前期间");
            // The productName() result decides the next panel. One product value goes to the tb2
            // stype grid first; every other value goes straight to the balance panel and loads it.
            if (new Ac_ItemsEditServiceProxy().productName() == "A8")
            {
                base.Form.tb1.IsVisible = false;
                base.Form.tb2.IsVisible = true;
            }
            else
            {
                base.Form.tb1.IsVisible = false;
                base.Form.tb3.IsVisible = true;
                BindAccountPeriod();
            }
        }

        public void doExit(object sender, EventArgs e)
        {
            // Despite its name, this handler validates and saves the period table. fyear and
            // fmonth are parsed with int.Parse, so non-numeric text throws FormatException.
            int year = int.Parse(base.Form.fyear.Text);
            int busmonth = int.Parse(base.Form.fmonth.Text);
            // fmonth must lie between minperiod and period. For example, minperiod 2, period 6 and
            // fmonth 7 is rejected, and so is fmonth 1.
            UIUtils.CheckError(int.Parse(base.Form.period.Value.ToString()) < busmonth || int.Parse(base.Form.minperiod.Value.ToString()) > busmonth, "会计启用期间不能大于当前业务期间\n且小于初始设置启用期间");
            IList list = base.Form.tb1grid.SaveData();
            UIUtils.CheckError(list == null || list.Count == 0, "期间设置不能为空!");
            // The table needs at least as many rows as the business month. For example, fmonth 5
            // with only four rows is rejected.
            UIUtils.CheckError(list.Count < busmonth, "启用期间大于所设期间数,请调整");
            HashObjectList objlist = new HashObjectList();
            HashObject obj = null;
            for (int i = 0; i < list.Count; i++)
            {
                obj = (HashObject)list[i];
                UIUtils.CheckError(!(obj.ContainsKey("fperiod") && obj["fperiod"] != null) || obj["fperiod"].ToString() == "", string.Format("第{0}行没有填写会计期间，请填写", i + 1));
                UIUtils.CheckError(obj.GetValue<int>("fperiod") > i + 1 || obj.GetValue<int>("fperiod") < i + 1, string.Format("第{0}行会计期间不正确，应为{0}", i + 1));
                UIUtils.CheckError(!(obj.ContainsKey("fbegin") && obj["fbegin"] != null) || obj["fbegin"].ToString() == "", string.Format("第{0}行没有选择开始时间，请选择", i + 1));
                UIUtils.CheckError(!(obj.ContainsKey("fend") && obj["fend"] != null) || obj["fend"].ToString() == "", string.Format("第{0}行没有选择结束时间，请选择", i + 1));
                // In dynamic mode a period may start and end on the same day. Otherwise the end
                // must be strictly later, except for row 13, whose begin and end are both Dec 31
                // in GetSource(2).
                if (base.Form.ZD.IsChecked)
                    UIUtils.CheckError(obj.GetValue<DateTime>("fend") < obj.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于开始时间，请选择", i + 1));
                else
                    if (i + 1 != 13 && !base.Form.ZD.IsChecked)
                        UIUtils.CheckError(obj.GetValue<DateTime>("fend") <= obj.GetValue<DateTime>("fbegin"), string.Format("第{0}行结束时间不能小于或等于开始时间，请选择", i + 1));

                // Each row's end plus one day must equal the next row's begin. Outside dynamic
                // mode the check is skipped when the next row is period 13, because that period
                // reuses the last day. Example: Jan 31 + 1 = Feb 1 must be row 2's fbegin.
                if ((i + 2 <= list.Count && i + 2 != 13 && !base.Form.ZD.IsChecked) || (i + 2 <= list.Count && base.Form.ZD.IsChecked))
                {
                    DateTime thisPeriodEndDate = obj.GetValue<DateTime>("fend");
                    thisPeriodEndDate = thisPeriodEndDate.AddDays(1);
                    UIUtils.CheckError(!thisPeriodEndDate.Equals(((HashObject)list[i + 1]).GetValue<DateTime>("fbegin")), string.Format("第{0}行的开始时间不等于{1}行的结束时间加一天，不正确，请重新选择", i + 2, i + 1));
                }

                // Every row carries the year, business month and mode flags, so the server
                // receives them per row and not as separate arguments.
                obj["Fyear"] = year;
                obj["FMonth"] = busmonth;
                obj["Isnature"] = base.Form.SE.IsChecked ? 1 : 0;
                obj["isdynamic"] = base.Form.ZD.IsChecked ? 1 : 0;
                objlist.Add(obj);
            }
            // Saves against the database selected on the form. A callback result of 1 means
            // failure, and any other value is reported as success.
            new SetAcPeriodServiceProxy().SaveAcPeriod(objlist, base.Form.database.Value.ToString(), 0, delegate(int result)
            {
                if (result == 1)
                    MessageBox.Show("系统错误，保存失败！");
                else
                    MessageBox.Show("保存会计期间成功！");
            });
            
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = base.Form.tb2grid.SelectedRowData;
            // Rows that have children (soncount > 0) are not opened for editing, and neither is an
            // empty selection.
            if (row == null || row.Count <= 0 || row.GetValue<int>("soncount")>0) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(AdminStypeSetAction));
            action.PageParams = row;
            action.ExecuteModal();
            // When the edit form's Ok fires, the tb2 pager refreshes so the edited values appear
            // in the list.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                base.Form.tb2grid.Pager.Refresh();
            };
        }

        //开启分支机构的期初设置
        public void doToNext2(object sender, EventArgs e)
        {
            // Same destination as doToNext1's second branch: it hides the stype panel and loads
            // the balance grid for the current currency.
            base.Form.tb2.IsVisible = false;
            base.Form.tb3.IsVisible = true;
            BindAccountPeriod();
        }

        public void onclick(object sender, EventArgs e)
        {
            // The nature checkbox state drives whether SS and ZD can be changed.
            bool a = base.Form.isnaturecheckbox.IsChecked;
            if (!base.Form.SE.IsChecked)
            {
                // SEclick runs whenever SE was unchecked, and it checks the nature box again and
                // rebuilds the twelve monthly rows.
                base.Form.SE.IsChecked = a;//2012-10-8优化自然期间与按季期间的互斥性
                SEclick(sender, e);
            }
            base.Form.SS.IsReadOnly = a;
            base.Form.ZD.IsReadOnly = a;
        }

        public void ZDclick(object sender, EventArgs e)
        {
            // On the first call with isdynamic "1", the loaded dynamic periods stay untouched and
            // only fmonth resets to 1. Every later click, or any click when not loaded as dynamic,
            // clears the grid.
            ckCount++;
            if (ckCount == 1&&base.Form.isdynamic.Value!=null&&base.Form.isdynamic.Value.ToString()=="1")
            {
                base.Form.fmonth.Value = 1;
            }
            else
            {
                base.Form.tb1grid.Columns["deleteColumn"].IsVisible = true;
                // The grid is cleared and then restarted with a single period-1 row with empty
                // dates. The user extends it by editing, and doChangeBegin fills in dates.
                base.Form.tb1grid.DataSource = null;
                IList list = new HashObjectList();
                HashObject obj = new HashObject();
                obj["fperiod"] = 1;
                obj["fbegin"] = "";
                obj["fend"] = "";
                list.Add(obj);
                base.Form.tb1grid.Pager.DataSource = list;
            }
           
        }

        public void SSclick(object sender, EventArgs e)
        {
            base.Form.tb1grid.Columns["deleteColumn"].IsVisible = false;

            // GetSource(2) gives twelve calendar months plus a period 13 on Dec 31.
            GetSource(2);
         
        }

        public void SEclick(object sender, EventArgs e)
        {
            base.Form.isnaturecheckbox.IsChecked = true;
            // Natural mode locks the other two choices until the nature checkbox is cleared
            // through onclick.
            base.Form.SS.IsReadOnly = true;
            base.Form.ZD.IsReadOnly = true;
            base.Form.tb1grid.MaxRowCount = 12;//表格显示12行
            base.Form.tb1grid.Columns["deleteColumn"].IsVisible = false;
            GetSource(1);
        }

        public void OnCellBeignEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Rows before the business month are locked. For example, fmonth 4 blocks row indexes
            // 0 to 2, which are periods 1 to 3.
            if (e.RowIndex + 1 < int.Parse(base.Form.fmonth.Value.ToString()))
            {
                e.Cancel = true;
            }
            else
            {
                IHashObject row = base.Form.tb1grid.SelectedRowData;
                // In SE and SS modes, fend and fperiod are derived by doChangeBegin from fbegin,
                // so only fbegin is editable.
                if ((e.Column.DataField == "fend" || e.Column.DataField == "fperiod") && (base.Form.SE.IsChecked || base.Form.SS.IsChecked))
                {
                    e.Cancel = true;
                }
                else
                {
                    if (row != null)
                    {
                        // Outside dynamic mode, period 13 at index 12 is fixed to Dec 31 and
                        // cannot be edited.
                        if (row.GetValue<string>("fperiod").Equals("13") && e.RowIndex == 12&&!base.Form.ZD.IsChecked)
                            e.Cancel = true;
                    }
                    // In dynamic mode, beginning an edit on an empty row past the first seeds its
                    // fperiod as the row number, for example 5 for index 4. This keeps periods
                    // consecutive for doExit's checks.
                    if (row == null && base.Form.tb1grid.SelectedRowIndex > 0 && base.Form.ZD.IsChecked)
                    {
                        row = new HashObject();
                        row["fperiod"] = e.RowIndex + 1;
                        base.Form.tb1grid.ModifyRowData(e.RowIndex, row, true);
                    }
                }
            }
                    
        }

        public void GetSource(int type)
        {
            // The existing rows are cleared before twelve new rows are built for the year typed in
            // fyear.
            base.Form.tb1grid.DataSource.Clear();
            int year = int.Parse(((EditBase)base.Form.fyear).Text);
            IList list = new HashObjectList();
            HashObject obj = null;
            for (int i = 1; i < 13; i++)
            {
                obj = new HashObject();
                obj["fperiod"] = i;
                // Each period runs from the 1st to the last day of its month. The last day is the
                // 1st of the next month minus one day, so Feb 2024 ends on the 29th and Feb 2023
                // on the 28th.
                DateTime temp = new DateTime(year, i, 1);
                obj["fbegin"] = temp;
                obj["fend"] = temp.AddMonths(1).AddDays(-1);
                list.Add(obj);
            }
            // Type 2 adds period 13 as a one-day period on Dec 31. This is why doExit and
            // OnCellBeignEdit treat row 13 specially.
            if (type == 2)
            {
                obj = new HashObject();
                obj["fperiod"] = 13;
                obj["fbegin"] = new DateTime(year, 12, 31);
                obj["fend"] = new DateTime(year, 12, 31);
                list.Add(obj);
            }       
            base.Form.tb1grid.Pager.DataSource = list;
        }
        public void ChangeData(object sender, EventArgs e)
        {
            // Runs only after the user confirms the refresh. SE and SS modes simply regenerate
            // their fixed rows for the new fyear.
            MessageBoxConfirm.ConfirmOk("期间数据将被刷新，确定刷新?",
                () =>
                {
                    if (base.Form.SE.IsChecked)
                        GetSource(1);
                    else if (base.Form.SS.IsChecked)
                        GetSource(2);
                    else if(base.Form.ZD.IsChecked)
                    {
                        // Dynamic mode keeps the user's month/day layout and moves each date into
                        // fyear. Rows with a missing fbegin or fend are dropped, and i counts only
                        // the kept rows.
                        IList list = base.Form.tb1grid.SaveData();
                        int year = int.Parse(((EditBase)base.Form.fyear).Text);
                        int tempYear,tempMonth,tempDay;
                        IList reList = new HashObjectList();
                        int i = 1;
                        foreach (HashObject obj in list)
                        {
                            if(!obj.ContainsKey("fbegin")||obj["fbegin"]==null||
                                obj["fbegin"].ToString()==""||!obj.ContainsKey("fend")||
                                obj["fend"]==null||obj["fend"].ToString()=="")
                                continue;
                            tempYear = DateTime.Parse(obj["fbegin"].ToString()).Year;
                            tempMonth = DateTime.Parse(obj["fbegin"].ToString()).Month;
                            tempDay = DateTime.Parse(obj["fbegin"].ToString()).Day;
                            // A Feb 29 date becomes Feb 28 when fyear is not divisible by 4. For
                            // example, 2024-02-29 moved to 2023 becomes 2023-02-28.
                            if (tempMonth == 2 && year % 4 != 0 && (year % 400 != 0 || year % 100 == 0) && tempDay == 29)
                                obj["fbegin"] = new DateTime(year, tempMonth, 28);
                            else if (tempMonth == 2 && (year % 4 == 0 || (year % 400 == 0 && year % 100 != 0)) && tempDay == 28 && list.Count == i)
                                obj["fbegin"] = new DateTime(year, tempMonth, 29);
                            else
                                obj["fbegin"] = new DateTime(year, tempMonth, tempDay);

                            tempYear = DateTime.Parse(obj["fend"].ToString()).Year;
                            tempMonth = DateTime.Parse(obj["fend"].ToString()).Month;
                            tempDay = DateTime.Parse(obj["fend"].ToString()).Day;
                            // fend gets the same Feb 28 / Feb 29 adjustment as fbegin.
                            if (tempMonth == 2 && year % 4 != 0 && (year % 400 != 0 || year % 100 == 0) && tempDay == 29)
                                obj["fend"] = new DateTime(year, tempMonth, 28);
                            else if (tempMonth == 2 && (year % 4 == 0 || (year % 400 == 0 && year % 100 != 0)) && tempDay == 28 && list.Count == i)
                                obj["fend"] = new DateTime(year, tempMonth, 29);
                            else
                                obj["fend"] = new DateTime(year, tempMonth, tempDay);
                            reList.Add(obj);
                            i++;
                        }
                        // Only the rows that had both dates are rebound.
                        base.Form.tb1grid.Pager.DataSource = reList;
                    }                  
                });
        }

        public void doDeleted(object sender, EventArgs e)
        {
            IList list = base.Form.tb1grid.SaveData();
            // After a delete empties the grid, a period-1 row is put back, so dynamic mode always
            // has a row to edit.
            if (list.Count == 0)
            {
                IHashObject row = new HashObject();
                row["fperiod"] = 1;
                base.Form.tb1grid.ModifyRowData(0, row, true);
            }
        }

        public void doChangeBegin(object sender, ColumnChangeEventArgs e)
        {
            // Fires when a row's fbegin changes. The change ripples to that row and every row
            // after it.
            IHashObject row = e.RowData as HashObject;
            if (row == null || row.Count <= 0)
                return;
            try
            {
                // The date is parsed before any row is touched. An empty or unparsable fbegin
                // lands in the empty catch and leaves the grid as it was.
                DateTime dt = DateTime.Parse(row["fbegin"].ToString());
                // Rows from the edited one onward become consecutive months. For example,
                // 2024-03-15 on row 1 gives Mar 15–Mar 31, then Apr 1–Apr 30, and so on.
                for (int i = e.RowIndex; i < base.Form.tb1grid.RowCount;i++ )
                {
                    row = new HashObject();
                    row["fperiod"] = i + 1;
                    // Outside dynamic mode, period 13 gets begin = end = the day before the month
                    // dt has reached. After twelve months starting Jan 1, dt is the next Jan 1, so
                    // period 13 is Dec 31.
                    if (i + 1 == 13&&!base.Form.ZD.IsChecked)
                    {
                        row["fbegin"] = new DateTime(dt.Year, dt.Month, 1).AddDays(-1);
                        row["fend"] = new DateTime(dt.Year, dt.Month, 1).AddDays(-1);
                        base.Form.tb1grid.ModifyRowData(i, row, true);
                        break;
                    }
                    row["fbegin"] = dt;
                    // December wraps to the next year: the end is Jan 1 of the next year minus one
                    // day, which is Dec 31.
                    if(dt.Month==12)
                        row["fend"] = new DateTime(dt.Year+1, 1, 1).AddDays(-1);
                    else
                        row["fend"] = new DateTime(dt.Year, dt.Month + 1, 1).AddDays(-1);
                    base.Form.tb1grid.ModifyRowData(i, row, true);
                    if (dt.Month == 12)
                        dt = new DateTime(dt.Year +1, 1, 1);
                    else
                        dt = new DateTime(dt.Year, dt.Month + 1, 1);
                }
            }
            catch { }
          
        }

        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // Fetches the stype path for the new parent asynchronously and shows it in typePath
            // when it arrives.
            new StypeListServiceProxy().GetPath(e.ParentId, delegate(string success)
            {
                base.Form.typePath.Text = success;
            });
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click opens the same edit form as the edit button.
            doEdit(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows flagged deleted = 1 are drawn in the stop color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = Base.BaseUtilsClient.stopColor();
            }
        }

        private void InitializeAccountPeriod()
        {
            // selfcid holds the functional currency record. currency starts as its cid, so the
            // grid first shows functional columns, and the balance button stays disabled until the
            // integrated currency (-1) is selected.
            IHashObject selfObj = this.ServerContext["selfcid"] as IHashObject;
            base.Form.selfcid.Value = selfObj;
            this.currency = int.Parse(selfObj["cid"].ToString());
            VisibleField(currency);
            VisibleCalBalanceBtn(false);
            //在打开stypeselect.gaml的时候,不能主动弹出主分支机构的选择框,取而代之的设置提示信息的方式.
            base.Form.Loaded += this.FormLoaded;
            // When AppUtilsClient.produceName equals the compared value, the stype selector and
            // its label are hidden.
            if (AppUtilsClient.produceName == "V3")
            {
                base.Form.stype.IsVisible = false;
                base.Form.lblStype.IsVisible = false;
            }
            //1.复制期间时，默认选中第一行
            //2.从期间设置保存后， 返回到科目余额设置界面,原先的选中行丢失问题,现在设置为选中第一行。
            base.Form.grid.AfterDataBind += this.grid_AfterDataBind;
        }

        private void BindAccountPeriod()
        {
            // periodTime is stored for later: OpenAssistForm reads its year and month.
            periodTime = base.Service.GetPeriodTime();
            base.Form.accountperiodtime.Text = string.Concat("期初：", periodTime.GetValue<string>("year"), "年", periodTime.GetValue<string>("month"), "期");
            // Loads the balance grid for the current currency and the user's own StypeID. After an
            // stype change, doDropDownChange reloads it with the selected stypeid instead.
            base.Form.grid.DataSource = base.Service.GetGrid(currency, UserInfo.StypeID);
            // Runs after the grid load so the period-movement columns end up shown or hidden
            // according to the first-period flag.
            VisibleFieldByFirstPeriod(base.Service.GetFirstPeriod());
        }

        private void grid_AfterDataBind(object sender, EventArgs e)
        {
            // Deferred through the dispatcher so the selection is set after the rebind has
            // finished. Any exception, for example from an index the new data lacks, is ignored.
            base.Form.grid.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        base.Form.grid.SelectedRowIndex = indexrow;
                        base.Form.grid.FocusSelectedRowColumn("usercode");
                    }
                    catch
                    {
                    }
                }));
        }

        private void FormLoaded(object sender, EventArgs e)
        {
            // When the server flags the default stype through isselfverify, the user is told to
            // pick another one. Clearing stype makes doDropDownChange and CustomDoSave refuse to
            // proceed until a choice is made.
            if ((bool)(this.ServerContext["isselfverify"]))
            {
                EnableControls(false);
                MessageBox.Show("默认选择的分支机构是非独立核算机构，请重新选择!");
                base.Form.stype.Text = string.Empty;
                base.Form.stype.Value = "";
            }
        }

        private void VisibleField(int type)
        {
            IHashObject selfo = (IHashObject)base.Form.selfcid.Value;
            // Exactly one column group is made visible: the functional group for the selfcid cid,
            // the integrated "all" group for -1, and the foreign ori/self group for any other cid.
            if (type == int.Parse(selfo["cid"].ToString()))
            {
                VisibleForeignCurrency(false);
                VisibleIntegratedCurrency(false);
                VisibleFunctionalCurrency(true);
            }
            else if (type == -1)
            {
                VisibleFunctionalCurrency(false);
                VisibleForeignCurrency(false);
                VisibleIntegratedCurrency(true);
            }
            else
            {
                VisibleFunctionalCurrency(false);
                VisibleIntegratedCurrency(false);
                VisibleForeignCurrency(true);
            }
        }

        private void VisibleFunctionalCurrency(bool visible)
        {
            // Functional group: the amount columns plus the assist selector.
            base.Form.grid.FindColumn<XWNumberColumn>("nianchu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("borrow").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("lend").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("qichu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("sunyi").IsVisible = visible;
            base.Form.grid.FindColumn<SelectorColumn>("assist").IsVisible = visible;
        }

        private void VisibleForeignCurrency(bool visible)
        {
            // Foreign group: each ori column paired with its self column, plus the oriassist
            // selector.
            base.Form.grid.FindColumn<XWNumberColumn>("orinianchu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("selfnianchu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("oriborrow").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("selfborrow").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("orilend").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("selflend").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("oriqichu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("selfqichu").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("orisunyi").IsVisible = visible;
            base.Form.grid.FindColumn<XWNumberColumn>("selfsunyi").IsVisible = visible;
            base.Form.grid.FindColumn<SelectorColumn>("oriassist").IsVisible = visible;
        }

        private void VisibleIntegratedCurrency(bool visible)
        {
            XWNumberColumn allnianchucol = base.Form.grid.FindColumn<XWNumberColumn>("allnianchu");
            allnianchucol.IsVisible = visible;
            // IsReadOnly follows visibility, so when the integrated columns are shown they cannot
            // be edited. They only show amounts; btnSave is disabled in that mode.
            allnianchucol.IsReadOnly = visible;

            XWNumberColumn allborrowcol = base.Form.grid.FindColumn<XWNumberColumn>("allborrow");
            allborrowcol.IsVisible = visible;
            allborrowcol.IsReadOnly = visible;

            XWNumberColumn alllendcol = base.Form.grid.FindColumn<XWNumberColumn>("alllend");
            alllendcol.IsVisible = visible;
            alllendcol.IsReadOnly = visible;

            XWNumberColumn allqichucol = base.Form.grid.FindColumn<XWNumberColumn>("allqichu");
            allqichucol.IsVisible = visible;
            allqichucol.IsReadOnly = visible;

            XWNumberColumn allsunyicol = base.Form.grid.FindColumn<XWNumberColumn>("allsunyi");
            allsunyicol.IsVisible = visible;
            allsunyicol.IsReadOnly = visible;
        }

        private void VisibleFieldByFirstPeriod(bool isFirstPeriod)
        {
            IHashObject selfo = (IHashObject)base.Form.selfcid.Value;
            // Hides the active group's borrow/lend columns in the first period and shows them
            // otherwise. It overrides VisibleField for those columns, so it must be called after
            // VisibleField.
            if (currency == int.Parse(selfo["cid"].ToString()))
            {
                base.Form.grid.FindColumn<XWNumberColumn>("borrow").IsVisible = !isFirstPeriod;
                base.Form.grid.FindColumn<XWNumberColumn>("lend").IsVisible = !isFirstPeriod;
            }
            else if (currency == -1)
            {
                base.Form.grid.FindColumn<XWNumberColumn>("allborrow").IsVisible = !isFirstPeriod;
                base.Form.grid.FindColumn<XWNumberColumn>("alllend").IsVisible = !isFirstPeriod;
            }
            else
            {
                base.Form.grid.FindColumn<XWNumberColumn>("oriborrow").IsVisible = !isFirstPeriod;
                base.Form.grid.FindColumn<XWNumberColumn>("selfborrow").IsVisible = !isFirstPeriod;
                base.Form.grid.FindColumn<XWNumberColumn>("orilend").IsVisible = !isFirstPeriod;
                base.Form.grid.FindColumn<XWNumberColumn>("selflend").IsVisible = !isFirstPeriod;
            }
        }

        private void VisibleCalBalanceBtn(bool isSelf)
        {
            // Called with false for ordinary currencies and true for -1, so the balance
            // calculation is available only in integrated mode.
            base.Form.btnbalance.IsEnabled = isSelf;
        }
        /*
         * 设置本币或者多币种的科目禁可用
         */
        public void doDisableRow(object sender, EventArgs e)
        {
            // Rows with sonnum > 0 are disabled. CustomDoSave also leaves them out; their amounts
            // change through the ancestor roll-up from edited rows.
            for (int i = 0; i < base.Form.grid.RecordCount; i++)
            {
                IHashObject row = base.Form.grid.GetRowData(i);
                if (row.GetValue<int>("sonnum", 0) > 0)
                    base.Form.grid.SetRowEnabled(i, false);
            }
        }
        /*
         * 有子科目款项的行给与底色标注
         * */
        public void doRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null)
                return;
            // Rows with totalcount > 0 get a background color. These are the rows whose amounts
            // doGetOldIHashObject keeps read-only while the assist column stays editable.
            if (row.GetValue<int>("totalcount") > 0)
                e.BackColor = "#7D916F";
        }

        public void doDropDownChange(object sender, EventArgs e)
        {
            // Without an stype, the grid is emptied and nothing else changes, including currency.
            if (string.IsNullOrEmpty(base.Form.stype.Text))
            {
                MessageBox.Show("请选择分支机构！");
                base.Form.grid.DataSource = null;
                return;
            }
            // Reads cid and stypeid from the form's current selection.
            IHashObject o = base.Form.SaveData();
            if (modifyFlag==1)
            {
                // doSave(null, null) builds its row list from the grid as it is now, before the
                // refresh below replaces it. The save request itself completes asynchronously.
                MessageBox.Confirm("是否保存修改？", delegate(bool result)
                {
                    if (result)
                        doSave(null, null);
                    // The new cid becomes currency. -1 disables Save and enables the balance
                    // button; any other cid does the reverse.
                    currency = o.GetValue<int>("cid");
                    if (currency == -1)
                    {
                        ((System.Windows.Controls.Control)base.Form.btnSave).IsEnabled = false;
                        VisibleCalBalanceBtn(true);
                    }
                    else
                    {
                        ((System.Windows.Controls.Control)base.Form.btnSave).IsEnabled = true;
                        VisibleCalBalanceBtn(false);
                    }
                    VisibleField(currency);
                    VisibleFieldByFirstPeriod(base.Service.GetFirstPeriod());
                    // The grid reloads with the new currency and the selected stypeid, and the
                    // column groups are switched before the reload.
                    base.Form.grid.Refresh(base.Service.GetGrid(currency, o.GetValue<string>("stypeid")));
                    modifyFlag=0;
                    // The exchange rate is fetched asynchronously, so for a short time after a
                    // switch it can still hold the previous currency's rate.
                    if (currency != -1)
                        base.Service.GetExchange(currency,delegate(IHashObject cidExchange)
                            {
                                exchange = cidExchange;
                            }
                        );
                });
            }
            else
            {
                 // Same switch as inside the confirm callback, without a save prompt because
                 // nothing is unsaved.
                 currency = o.GetValue<int>("cid");
                if (currency == -1)
                {
                    ((System.Windows.Controls.Control)base.Form.btnSave).IsEnabled = false;
                    VisibleCalBalanceBtn(true);
                }
                else
                {
                    ((System.Windows.Controls.Control)base.Form.btnSave).IsEnabled = true;
                    VisibleCalBalanceBtn(false);
                }
                VisibleField(currency);
                VisibleFieldByFirstPeriod(base.Service.GetFirstPeriod());
                base.Form.grid.Refresh(base.Service.GetGrid(currency, o.GetValue<string>("stypeid")));
                modifyFlag=0;
                if (currency != -1)
                    base.Service.GetExchange(currency,delegate(IHashObject cidExchange)
                        {
                            exchange = cidExchange;
                        }
                    );
            }
        }

        private void EnableControls(bool isStypeModify)
        {
        }

        //异步环境不知道，在发送数据之前oldvalue的值会变会是什么值。所以先缓存它的值。
        public void doGetOldIHashObject(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Runs when a balance cell starts editing. It caches the row's values so the change
            // handlers can compute deltas to push to ancestor rows.
            IHashObject row = e.RowData as IHashObject;
            if (row == null || row.GetValue<string>("usercode", string.Empty).Equals(string.Empty))//科目名称为空.
            {
                e.Cancel = true;
                return;
            }
            if (currency == ((IHashObject)base.Form.selfcid.Value).GetValue<int>("cid"))//本币
            {
                // The cache is rebuilt on every begin-edit, so it always describes the row being
                // edited, even when the edit is then cancelled.
                selfOldValue = new decimal[4];
                selfOldValue[0] = row.GetValue<decimal>("borrow",new decimal(0));
                selfOldValue[1] = row.GetValue<decimal>("lend", new decimal(0));
                selfOldValue[2] = row.GetValue<decimal>("qichu", new decimal(0));
                selfOldValue[3] = row.GetValue<decimal>("nianchu", new decimal(0));
                if (row.GetValue<int>("totalcount") > 0&&!e.Column.ColumnName.Equals("assist"))//如果有款项的情况下，要禁止借方和贷方栏的编辑
                    e.Cancel = true;
                if (row.GetValue<int>("totalcount") == 0 && e.Column.ColumnName.Equals("assist"))//如果没有款项的情况下，要禁止单击款项查看按钮
                    e.Cancel = true;
                if (row.GetValue<string>("issunyi","false").Equals("false") && e.Column.ColumnName.Equals("sunyi"))//如果本科目不是建议损益科目禁止编辑建议损益金额栏
                    e.Cancel = true;
            }
            else//外币
            {
                // Eight slots in GetForeignCurrentValue order: 0–3 are the ori
                // borrow/lend/qichu/nianchu and 4–7 the self ones.
                foreignOldValue = new decimal[8];
                foreignOldValue[0] = row.GetValue<decimal>("oriborrow", new decimal(0));
                foreignOldValue[1] = row.GetValue<decimal>("orilend", new decimal(0));
                foreignOldValue[2] = row.GetValue<decimal>("oriqichu", new decimal(0));
                foreignOldValue[3] = row.GetValue<decimal>("orinianchu", new decimal(0));
                foreignOldValue[4] = row.GetValue<decimal>("selfborrow", new decimal(0));
                foreignOldValue[5] = row.GetValue<decimal>("selflend", new decimal(0));
                foreignOldValue[6] = row.GetValue<decimal>("selfqichu", new decimal(0));
                foreignOldValue[7] = row.GetValue<decimal>("selfnianchu", new decimal(0));
                if (row.GetValue<int>("totalcount") > 0 && !e.Column.ColumnName.Equals("oriassist"))//如果有款项的情况下，要禁止借方和贷方栏的编辑
                    e.Cancel = true;
                if (row.GetValue<int>("totalcount") == 0 && e.Column.ColumnName.Equals("oriassist"))//如果没有款项的情况下，要禁止单击款项查看按钮
                    e.Cancel = true;
            }
            //不论本币或本外币，且如果是建议损益科目的话都禁止编辑期初余额栏
            if (row.GetValue<string>("issunyi", "false").Equals("true") && (e.Column.ColumnName.Equals("qichu") || e.Column.ColumnName.Equals("oriqichu") || e.Column.ColumnName.Equals("selfqichu")))
                e.Cancel = true;
        }

        public void doFunctionalNumChange(object sender, ColumnChangeEventArgs e)
        {
            // oldvalue holds the row's current values, already including the edit, in
            // GetSelfCurrentValue order.
            IHashObject row = e.RowData as IHashObject;
            decimal[] oldvalue = GetSelfCurrentValue(row);
            string fdc = row.GetValue<string>("newfdc",string.Empty);
            // Sunyi rows keep sunyi and qichu as the net of borrow and lend in the row's own
            // direction. For a "借" row, borrow 300 and lend 100 give 200.
            if (row.GetValue<string>("issunyi","false").Equals("true"))
            {
                if (fdc.Equals("借"))
                    row["sunyi"] = row["qichu"] = oldvalue[0] - oldvalue[1];
                else
                    row["sunyi"] = row["qichu"] = oldvalue[1] - oldvalue[0];
            }
            else
            {
                // Other rows recompute nianchu. For "借" it is qichu + lend - borrow, so 100 + 10 -
                // 30 = 80. For "贷" the signs of borrow and lend swap.
                if (fdc.Equals("借"))
                    row["nianchu"] = oldvalue[2] + oldvalue[1] - oldvalue[0];
                else
                    row["nianchu"] = oldvalue[2] + oldvalue[0] - oldvalue[1];
            }
            base.Form.grid.ModifySelectedRowData(row);
            // The ancestor roll-up runs after the row is written back, using selfOldValue cached
            // at begin-edit as the baseline.
            CalSelfFatherPointValue(row, oldvalue, fdc);
        }

        private void CalSelfFatherPointValue(IHashObject o, decimal[] sonCurrentValue, string newfdc)
        {
            // Ancestors are found by typeid: each level adds five characters. A row at level r
            // matches when the edited typeid, cut by (leveal - r) × 5 characters, equals the row's
            // typeid. Example: level-2 "0000100002" cut to "00001" matches a level-1 row "00001".
            int leveal = o.GetValue<int>("leveal");
            string typeid = o.GetValue<string>("typeid");
            for (int i = 0; i < base.Form.grid.RecordCount; i++)
            {
                IHashObject row = base.Form.grid.GetRowData(i);
                int r = row.GetValue<int>("leveal");
                string s = row.GetValue<string>("typeid");
                int v = leveal - r;
                // Rows at the same or a deeper level are skipped.
                if (v <= 0)
                    continue;
                string temp = typeid.Substring(0, typeid.Length - v * 5);
                if (temp.Equals(s))
                {
                    decimal[] oldValue = GetSelfCurrentValue(row);
                    string fdc = row.GetValue<string>("newfdc", string.Empty);
                    // Every ancestor gets the same borrow and lend delta, the child's new value
                    // minus selfOldValue, because selfOldValue does not change inside this loop.
                    row["borrow"] = oldValue[0] + sonCurrentValue[0] - selfOldValue[0];
                    row["lend"] = oldValue[1] + sonCurrentValue[1] - selfOldValue[1];
                    // When the edited child is a sunyi row, the ancestor's sunyi and qichu move by
                    // borrow delta minus lend delta if the ancestor is "借", and by the opposite if
                    // it is "贷". The child's own direction does not change the result.
                    if (o.GetValue<string>("issunyi", "false").Equals("true"))//如果要更新的数据是建议损益科目得用另外的公式
                    {
                        if (newfdc.Equals(fdc)&&fdc.Equals("借"))
                            row["sunyi"] = row["qichu"] = oldValue[2] + (sonCurrentValue[0] - selfOldValue[0]) - (sonCurrentValue[1] - selfOldValue[1]);
                        else if (newfdc.Equals(fdc) && fdc.Equals("贷"))
                            row["sunyi"] = row["qichu"] = oldValue[2] - (sonCurrentValue[0] - selfOldValue[0]) + (sonCurrentValue[1] - selfOldValue[1]);
                        else if (!newfdc.Equals(fdc) && fdc.Equals("贷"))
                            row["sunyi"] = row["qichu"] = oldValue[2] - (sonCurrentValue[0] - selfOldValue[0]) + (sonCurrentValue[1] - selfOldValue[1]);
                        else if (!newfdc.Equals(fdc) && fdc.Equals("借"))
                            row["sunyi"] = row["qichu"] = oldValue[2] + (sonCurrentValue[0] - selfOldValue[0]) - (sonCurrentValue[1] - selfOldValue[1]);
                    }
                    else
                    {
                        // qichu moves with the child's qichu delta when both rows share a
                        // direction, and against it otherwise. For example, child 50→80 with both
                        // "借" takes parent qichu 200→230.
                        if (newfdc.Equals(fdc))
                            row["qichu"] = oldValue[2] + sonCurrentValue[2] - selfOldValue[2];
                        else
                            row["qichu"] = oldValue[2] - sonCurrentValue[2] + selfOldValue[2];
                        // The ancestor's nianchu is then rebuilt from its updated qichu, lend and
                        // borrow in its own direction, the same rule doFunctionalNumChange uses
                        // for a single row.
                        if (fdc.Equals("借"))
                            row["nianchu"] = decimal.Parse(row["qichu"].ToString()) + decimal.Parse(row["lend"].ToString()) - decimal.Parse(row["borrow"].ToString());
                        else
                        {
                            row["nianchu"] = decimal.Parse(row["qichu"].ToString()) - decimal.Parse(row["lend"].ToString()) + decimal.Parse(row["borrow"].ToString());
                        }

                    }
                    base.Form.grid.ModifyRowData(i, row, true);

                }
            }
        }

        private decimal[] GetSelfCurrentValue(IHashObject obj)
        {
            // Same order as selfOldValue, and missing fields count as 0, so deltas line up slot by
            // slot.
            return new decimal[]{obj.GetValue<decimal>("borrow",new decimal(0)),
                obj.GetValue<decimal>("lend",new decimal(0)),
                obj.GetValue<decimal>("qichu",new decimal(0)),
                obj.GetValue<decimal>("nianchu",new decimal(0))};
        }

        public void doForeignNumChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            // This local holds the row's current, already edited values. The field of the same
            // name, the begin-edit cache, is what the helpers below compare against.
            decimal[] foreignOldValue = GetForeignCurrentValue(row);
            string fdc = row.GetValue<string>("newfdc", string.Empty);
            Column temp = e.Column;
            decimal selfColNewValue = new decimal(0);
            decimal selfTotalColNewValue = new decimal(0);
            // An ori column was edited, so its self counterpart and the self total are recomputed
            // through the exchange rate.
            if (temp.ColumnName.Equals("oriborrow") || temp.ColumnName.Equals("orilend") || temp.ColumnName.Equals("oriqichu"))
            {
                // On sunyi rows, oriqichu edits are cancelled at begin-edit, so only oriborrow and
                // orilend reach here. d holds [converted self value, new selfqichu].
                if (row.GetValue<string>("issunyi", "false").Equals("true"))//先判断是不是建议损益科目用差价金额反算本位币
                {
                    decimal[] d = GetSelfValueByForeignChange(temp, foreignOldValue, fdc, true);
                    selfColNewValue = d[0];
                    selfTotalColNewValue = d[1];
                    if (temp.ColumnName.Equals("oriborrow"))
                        row["selfborrow"] = d[0];
                    if (temp.ColumnName.Equals("orilend"))
                        row["selflend"] = d[0];
                    if (fdc.Equals("借"))
                    {
                        // The ori side keeps sunyi and qichu equal to the current ori borrow minus
                        // lend for "借", and lend minus borrow for "贷".
                        row["orisunyi"] = row["oriqichu"] = foreignOldValue[0] - foreignOldValue[1];
                        row["selfsunyi"] = row["selfqichu"] = d[1];
                    }
                    else
                    {
                        row["orisunyi"] = row["oriqichu"] = foreignOldValue[1] - foreignOldValue[0];
                        row["selfsunyi"] = row["selfqichu"] = d[1];
                    }
                }
                else//本外币一起用的情况下
                {
                    // Other rows copy the converted value into the matching self column and take
                    // d[1] as the new selfnianchu. orinianchu then follows the qichu + lend -
                    // borrow rule for "借".
                    decimal[] d = GetSelfValueByForeignChange(temp, foreignOldValue, fdc, false);
                    selfColNewValue = d[0];
                    selfTotalColNewValue = d[1];
                    if (temp.ColumnName.Equals("oriborrow"))
                        row["selfborrow"] = d[0];
                    if (temp.ColumnName.Equals("orilend"))
                        row["selflend"] = d[0];
                    if (temp.ColumnName.Equals("oriqichu"))
                        row["selfqichu"] = d[0];
                    row["selfnianchu"] = d[1];
                    if (fdc.Equals("借"))
                        row["orinianchu"] = foreignOldValue[2] + foreignOldValue[1] - foreignOldValue[0];
                    else
                        row["orinianchu"] = foreignOldValue[2] + foreignOldValue[0] - foreignOldValue[1];
                }

            }
            // A self column was edited, so the self total is updated. If the paired ori amount is
            // still zero, it is back-filled from the rate.
            if (temp.ColumnName.Equals("selfborrow") || temp.ColumnName.Equals("selflend") || temp.ColumnName.Equals("selfqichu"))
            {
                if (row.GetValue<string>("issunyi", "false").Equals("true"))
                {
                    // On sunyi rows, selfqichu edits are cancelled at begin-edit, so only
                    // selfborrow and selflend get here.
                    row["selfsunyi"] = row["selfqichu"] = GetNewValueBySunYiSelfValueChange(temp, foreignOldValue, fdc);
                    // The ori borrow is filled only when it is still 0, so an amount the user
                    // already entered is never overwritten. The ori qichu then moves by that
                    // amount in the row's direction.
                    if (temp.ColumnName.Equals("selfborrow") && row.GetValue<decimal>("oriborrow", new decimal(0)) == new decimal(0))
                    {
                        decimal re = GetOriValueBySelfValue(row.GetValue<decimal>("selfborrow", new decimal(0)));
                        row["oriborrow"] = re;
                        if (fdc.Equals("借"))
                            row["orisunyi"] = row["oriqichu"] = foreignOldValue[2] + re;
                        else
                            row["orisunyi"] = row["oriqichu"] = foreignOldValue[2] - re;

                    }
                    if (temp.ColumnName.Equals("selflend") && row.GetValue<decimal>("orilend", new decimal(0)) == new decimal(0))
                    {
                        decimal re = GetOriValueBySelfValue(row.GetValue<decimal>("selflend", new decimal(0)));
                        row["orilend"] = re;
                        if (fdc.Equals("借"))
                            row["orisunyi"] = row["oriqichu"] = foreignOldValue[2] - re;
                        else
                            row["orisunyi"] = row["oriqichu"] = foreignOldValue[2] + re; 
                    }

                }
                else
                {
                    // selfnianchu is recomputed from the cached total plus the edited column's
                    // delta.
                    row["selfnianchu"] = GetNewValueBySelfValueChange(temp, foreignOldValue, fdc);
                    if (temp.ColumnName.Equals("selfborrow"))
                    {
                        if (row.GetValue<decimal>("oriborrow", new decimal(0)) == new decimal(0))
                        {
                            decimal re = GetOriValueBySelfValue(row.GetValue<decimal>("selfborrow", new decimal(0)));
                            row["oriborrow"] = re;
                            if (fdc.Equals("借"))
                                row["orinianchu"] = foreignOldValue[3] - re;
                            else
                                row["orinianchu"] = foreignOldValue[3] + re;
                        }
                    }
                    if (temp.ColumnName.Equals("selflend"))
                    {
                        if (row.GetValue<decimal>("orilend", new decimal(0)) == new decimal(0))
                        {
                            decimal re = GetOriValueBySelfValue(row.GetValue<decimal>("selflend", new decimal(0)));
                            row["orilend"] = re;
                            if (fdc.Equals("借"))
                                row["orinianchu"] = foreignOldValue[3] + re;
                            else
                                row["orinianchu"] = foreignOldValue[3] - re;
                        }
                    }
                    if (temp.ColumnName.Equals("selfqichu"))
                    {
                        if (row.GetValue<decimal>("oriqichu", new decimal(0)) == new decimal(0))
                        {
                            decimal re = GetOriValueBySelfValue(row.GetValue<decimal>("selfqichu", new decimal(0)));
                            row["oriqichu"] = re;
                            // When only selfqichu was entered, the derived ori qichu is added to
                            // orinianchu whatever the direction.
                            row["orinianchu"] = foreignOldValue[3] + re;
                        }
                    }
                }
            }
            base.Form.grid.ModifySelectedRowData(row);
            // The row is re-read after all the derived fields are written, so the roll-up starts
            // from its final values.
            decimal[] forCurValue = GetForeignCurrentValue(row);

            //计算父级节点
            CalForeignFatherPointValue(row, forCurValue, fdc, temp, selfColNewValue, selfTotalColNewValue);
        }

        private decimal GetOriValueBySelfValue(decimal selfValue)
        {
            // This is the inverse of ModifySelfCurrency. With basistype 0, self = ori × rate, so
            // ori = self / rate; for example, rate 6.5 and self 650 give 100. A zero rate with
            // basistype 0 throws DivideByZeroException.
            decimal rate = exchange.GetValue<decimal>("rate");
            int basistype = exchange.GetValue<int>("basistype");
            if (basistype == 0)
                return selfValue / rate;
            else
                return selfValue * rate;
        }

        private void CalForeignFatherPointValue(IHashObject o,
            decimal[] foreignSonCurrentValue, string newfdc,
            Column temp, decimal selfColNewValue, decimal selfTotalColNewValue)
        {
            // Matches ancestors by the same typeid prefix rule as CalSelfFatherPointValue. It
            // compares against the foreignOldValue field, the begin-edit cache.
            int leveal = o.GetValue<int>("leveal");
            string typeid = o.GetValue<string>("typeid");
            for (int i = 0; i < base.Form.grid.RecordCount; i++)
            {
                IHashObject row = base.Form.grid.GetRowData(i);
                int r = row.GetValue<int>("leveal");
                string s = row.GetValue<string>("typeid");
                int v = leveal - r;
                if (v <= 0)
                    continue;
                string t = typeid.Substring(0, typeid.Length - v * 5);
                if (t.Equals(s))
                {
                    decimal[] foroldValue = GetForeignCurrentValue(row);
                    string fdc = row.GetValue<string>("newfdc", string.Empty);

                    // The ori borrow and lend deltas are the child's new values minus the cache,
                    // and each ancestor gets the same ones.
                    decimal oribornew = foroldValue[0] + foreignSonCurrentValue[0] - foreignOldValue[0];
                    decimal orilennew = foroldValue[1] + foreignSonCurrentValue[1] - foreignOldValue[1];

                    row["oriborrow"] = oribornew;
                    row["orilend"] = orilennew;

                    // For a sunyi child, the ancestor's ori sunyi/qichu is set to its new ori
                    // borrow minus lend, or lend minus borrow for a "贷" ancestor.
                    if (o.GetValue<string>("issunyi", "false").Equals("true"))
                    {
                        if (fdc.Equals("借"))
                            row["orisunyi"] = row["oriqichu"] = oribornew - orilennew;
                        if (fdc.Equals("贷"))
                            row["orisunyi"] = row["oriqichu"] = orilennew - oribornew;

                        #region 比较原币和本位币
                        if (temp.ColumnName.Equals("oriborrow"))
                        {
                            // selfColNewValue is the child's freshly converted self amount. The
                            // ancestor's self borrow moves by that minus the cached child value,
                            // and self qichu is rebuilt from self borrow and lend.
                            decimal newvalue = foroldValue[4] + selfColNewValue - foreignOldValue[4];
                            row["selfborrow"] = newvalue;
                            if (fdc.Equals("借"))
                                row["selfsunyi"] = row["selfqichu"] = newvalue - foroldValue[5];
                            if (fdc.Equals("贷"))
                                row["selfsunyi"] = row["selfqichu"] = foroldValue[5] - newvalue;
                        }
                        if (temp.ColumnName.Equals("orilend"))
                        {
                            decimal newvalue = foroldValue[5] + selfColNewValue - foreignOldValue[5];
                            row["selflend"] = newvalue;
                            if (fdc.Equals("借"))
                                row["selfsunyi"] = row["selfqichu"] = foroldValue[4] - newvalue;
                            if (fdc.Equals("贷"))
                                row["selfsunyi"] = row["selfqichu"] = newvalue - foroldValue[4];
                        }
                        #endregion

                        // A self-column edit on a sunyi child is handled by
                        // GetFatherValueBySelfChange with isSunYi true.
                        if (temp.ColumnName.Equals("selfborrow") || temp.ColumnName.Equals("selflend"))
                        {
                            decimal[] selfre = GetFatherValueBySelfChange(temp, foroldValue, o, newfdc, fdc, true);
                            if (temp.ColumnName.Equals("selfborrow"))
                                row["selfborrow"] = selfre[0];
                            if (temp.ColumnName.Equals("selflend"))
                                row["selflend"] = selfre[0];
                            row["selfsunyi"] = row["selfqichu"] = selfre[1];
                        }
                    }
                    else
                    {
                        // Non-sunyi children: ori qichu follows the child's delta in the same or
                        // opposite direction, then orinianchu is rebuilt from the ancestor's own
                        // direction.
                        if (newfdc.Equals(fdc))
                            row["oriqichu"] = foroldValue[2] + foreignSonCurrentValue[2] - foreignOldValue[2];
                        else
                            row["oriqichu"] = foroldValue[2] - foreignSonCurrentValue[2] + foreignOldValue[2];
                        if (fdc.Equals("借"))
                            row["orinianchu"] = decimal.Parse(row["oriqichu"].ToString()) + decimal.Parse(row["orilend"].ToString()) - decimal.Parse(row["oriborrow"].ToString());
                        else
                            row["orinianchu"] = decimal.Parse(row["oriqichu"].ToString()) - decimal.Parse(row["orilend"].ToString()) + decimal.Parse(row["oriborrow"].ToString());


                        // After an ori edit, the ancestor's self column and self total move by the
                        // converted child amounts.
                        if (temp.ColumnName.Equals("oriborrow") || temp.ColumnName.Equals("orilend") || temp.ColumnName.Equals("oriqichu"))
                        {
                            decimal[] selftemp = GetFatherSelfValueByForeignChange(temp, foroldValue, selfColNewValue,
                                selfTotalColNewValue, newfdc, fdc);
                            if (temp.ColumnName.Equals("oriborrow"))
                                row["selfborrow"] = selftemp[0];
                            if (temp.ColumnName.Equals("orilend"))
                                row["selflend"] = selftemp[0];
                            if (temp.ColumnName.Equals("oriqichu"))
                                row["selfqichu"] = selftemp[0];
                            row["selfnianchu"] = selftemp[1];
                        }
                        // After a self edit, the child's own new self values are used instead of
                        // converted amounts.
                        if (temp.ColumnName.Equals("selfborrow") || temp.ColumnName.Equals("selflend") || temp.ColumnName.Equals("selfqichu"))
                        {
                            decimal[] selftemp = GetFatherValueBySelfChange(temp, foroldValue, o, newfdc, fdc, false);
                            if (temp.ColumnName.Equals("selfborrow"))
                                row["selfborrow"] = selftemp[0];
                            if (temp.ColumnName.Equals("selflend"))
                                row["selflend"] = selftemp[0];
                            if (temp.ColumnName.Equals("selfqichu"))
                                row["selfqichu"] = selftemp[0];
                            row["selfnianchu"] = selftemp[1];
                        }
                    }
                    base.Form.grid.ModifyRowData(i, row, true);

                }
            }
        }

        //外币变化的情况下得到本位币新值
        private decimal[] GetSelfValueByForeignChange(Column temp, decimal[] foreignNewValue, string newfdc, bool issunyi)
        {

            // Returns [new self column value, new self total]. It returns zeros when the edited
            // column is not one of the three ori columns.
            decimal[] re = new decimal[2];

            decimal rate = exchange.GetValue<decimal>("rate");
            int basistype = exchange.GetValue<int>("basistype");
            decimal selfOldValue = new decimal(0);
            decimal selfOldTotalValue = new decimal(0);
            // Sunyi rows keep their net in selfqichu, other rows in selfnianchu, so the matching
            // cached slot becomes the starting total.
            if (issunyi)//如果是建议损益的情况下
                selfOldTotalValue = foreignOldValue[6];
            else
                selfOldTotalValue = foreignOldValue[7];
            if (temp.ColumnName.Equals("oriborrow"))
            {
                selfOldValue = foreignOldValue[4];
                re = ModifySelfCurrency("oriborrow", foreignNewValue[0], selfOldValue, selfOldTotalValue, newfdc, basistype, rate, issunyi);
            }
            if (temp.ColumnName.Equals("orilend"))
            {
                selfOldValue = foreignOldValue[5];
                re = ModifySelfCurrency("orilend", foreignNewValue[1], selfOldValue, selfOldTotalValue, newfdc, basistype, rate, issunyi);
            }
            if (temp.ColumnName.Equals("oriqichu"))
            {
                // For oriqichu the cached selfqichu is both the old column value and, on sunyi
                // rows, the old total.
                selfOldValue = foreignOldValue[6];
                re = ModifySelfCurrency("oriqichu", foreignNewValue[2], selfOldValue, selfOldTotalValue, newfdc,basistype,rate, issunyi);
            }
            return re;
        }

        private decimal[] ModifySelfCurrency(string colname, decimal oriNewValue,
            decimal selfOldValue, decimal selfOldTotalValue, string fdc, int basistype, decimal rate,
            bool isSunYi)
        {
            decimal newSelfColValue = new decimal(0);
            decimal newSelfTotalColValue = new decimal(0);
            decimal[] reArr = new decimal[2];
            // basistype 0 multiplies by the rate and any other value divides. For example, rate
            // 6.5 turns ori 100 into self 650 with basistype 0, or about 15.38 otherwise.
            if (basistype == 0)
                newSelfColValue = oriNewValue * rate;
            else
                newSelfColValue = oriNewValue / rate;
            // The total moves by the difference between the new and old self amounts, with the
            // sign set by direction and column. Non-sunyi "借" with oriborrow: old selfborrow 500,
            // new 650, total 1000 becomes 1000 + 500 - 650 = 850.
            if (fdc.Equals("借"))
            {
                if (isSunYi)
                {
                    if (colname.Equals("oriborrow"))
                        newSelfTotalColValue = selfOldTotalValue + newSelfColValue - selfOldValue;
                    else
                        newSelfTotalColValue = selfOldTotalValue - newSelfColValue + selfOldValue;
                }
                else
                {
                    if (colname.Equals("oriborrow"))
                        newSelfTotalColValue = selfOldTotalValue + selfOldValue - newSelfColValue;
                    else
                        newSelfTotalColValue = selfOldTotalValue + newSelfColValue - selfOldValue;
                }


            }
            else
            {
                    // In the "贷" direction, a lend change lowers a non-sunyi total and a borrow
                    // change raises it, the mirror of "借". Any other column adds its delta.
                    if (isSunYi)
                    {
                        if (colname.Equals("oriborrow"))
                            newSelfTotalColValue = selfOldTotalValue - newSelfColValue + selfOldValue;
                        else
                            newSelfTotalColValue = selfOldTotalValue + newSelfColValue - selfOldValue;
                    }
                    else
                    {
                        if (colname.Equals("orilend"))
                            newSelfTotalColValue = selfOldTotalValue + selfOldValue - newSelfColValue;
                        else
                            newSelfTotalColValue = selfOldTotalValue + newSelfColValue - selfOldValue;
                    }
            }
            // Slot 0 is written into the edited self column, and slot 1 into selfnianchu or the
            // sunyi pair. doForeignNumChange also passes both on to the ancestor roll-up.
            reArr[0] = newSelfColValue;
            reArr[1] = newSelfTotalColValue;
            return reArr;
        }

        private decimal GetNewValueBySelfValueChange(Column temp,
           decimal[] foreignNewValue, string fdc)
        {
            decimal newSelfTotalColValue = new decimal(0);
            // The new selfnianchu is the cached total plus the edited column's delta. A qichu
            // delta is always added. A lend delta is added for "借" and subtracted for "贷", and a
            // borrow delta the reverse. Example for "借": selflend 100→150 turns 900 into 950.
            if (fdc.Equals("借"))
            {
                if (temp.ColumnName.Equals("selfqichu"))
                    newSelfTotalColValue = foreignOldValue[7] + foreignNewValue[6] - foreignOldValue[6];
                else if (temp.ColumnName.Equals("selflend"))
                    newSelfTotalColValue = foreignOldValue[7] + foreignNewValue[5] - foreignOldValue[5];
                else
                    newSelfTotalColValue = foreignOldValue[7] - foreignNewValue[4] + foreignOldValue[4];
            }
            else
            {
                    if (temp.ColumnName.Equals("selfqichu"))
                        newSelfTotalColValue = foreignOldValue[7] + foreignNewValue[6] - foreignOldValue[6];
                    else if (temp.ColumnName.Equals("selflend"))
                        newSelfTotalColValue = foreignOldValue[7] - foreignNewValue[5] + foreignOldValue[5];
                    else
                        newSelfTotalColValue = foreignOldValue[7] + foreignNewValue[4] - foreignOldValue[4];
            }
            return newSelfTotalColValue;
        }

        private decimal GetNewValueBySunYiSelfValueChange(Column temp,
           decimal[] foreignNewValue, string fdc)
        {
            // For sunyi rows, the new selfqichu is the cached value plus the borrow delta and
            // minus the lend delta in "借", and the reverse in "贷". Any column other than
            // selfborrow is treated as selflend.
            if (fdc.Equals("借"))
            {
                if (temp.ColumnName.Equals("selfborrow"))
                    return foreignOldValue[6] + foreignNewValue[4] - foreignOldValue[4];
                else 
                    return foreignOldValue[6] - foreignNewValue[5] + foreignOldValue[5];
               
            }
            else
            {
                if (temp.ColumnName.Equals("selfborrow"))
                    return foreignOldValue[6] - foreignNewValue[4] + foreignOldValue[4];
                else 
                    return foreignOldValue[6] + foreignNewValue[5] - foreignOldValue[5];
            }
        }


        private decimal[] GetForeignCurrentValue(IHashObject obj)
        {
            // Fixed layout shared by the cache, the change handler and every roll-up helper: slots
            // 0–3 are the ori borrow/lend/qichu/nianchu, 4–7 the self ones, and a missing field
            // counts as 0.
            return new decimal[]{obj.GetValue<decimal>("oriborrow",new decimal(0)),
                obj.GetValue<decimal>("orilend",new decimal(0)),
                obj.GetValue<decimal>("oriqichu",new decimal(0)),
                obj.GetValue<decimal>("orinianchu",new decimal(0)),
                obj.GetValue<decimal>("selfborrow",new decimal(0)),
                obj.GetValue<decimal>("selflend",new decimal(0)),
                obj.GetValue<decimal>("selfqichu",new decimal(0)),
                obj.GetValue<decimal>("selfnianchu",new decimal(0))};
        }
        /// <summary>
        /// 得到父节点的本位币新申请值
        /// </summary>
        /// <param name="fatherNewValue">父节点的原值</param>
        /// <param name="selfColNewValue">在外币的变化下，父节点的本位币栏也会随之变化，这个是父节点变化的金额</param>
        /// <param name="selfTotalColNewValue">在外币的变化下，父节点的本位币合计栏也会随之变化，这个是父节点变化的金额</param>
        /// <param name="newfdc">指向外币栏的方向</param>
        /// <param name="fatherfdc">指向父节点的方向</param>
        private decimal[] GetFatherSelfValueByForeignChange(Column temp,
           decimal[] fatherNewValue, decimal selfColNewValue,
           decimal selfTotalColNewValue,
            string newfdc, string fatherfdc)
        {
            // The ancestor's self column moves by the child's new converted amount minus the
            // child's cached value. For example, parent selfborrow 2000 with child 500→650 becomes
            // 2150. The qichu and total deltas are subtracted when the directions differ.
            decimal[] re = new decimal[2];
            if (temp.ColumnName.Equals("oriborrow"))
                re[0] = fatherNewValue[4] + selfColNewValue - foreignOldValue[4];
            if (temp.ColumnName.Equals("orilend"))
                re[0] = fatherNewValue[5] + selfColNewValue - foreignOldValue[5];

            if (temp.ColumnName.Equals("oriqichu"))
            {
                if (newfdc.Equals(fatherfdc))
                    re[0] = fatherNewValue[6] + selfColNewValue - foreignOldValue[6];
                else
                    re[0] = fatherNewValue[6] - selfColNewValue + foreignOldValue[6];

            }
            // The total is always computed; the caller writes it to the ancestor's selfnianchu.
            if (newfdc.Equals(fatherfdc))
                re[1] = fatherNewValue[7] + selfTotalColNewValue - foreignOldValue[7];
            else
                re[1] = fatherNewValue[7] - selfTotalColNewValue + foreignOldValue[7];
            
            return re;
        }
        /// <summary>
        /// 父节点自修改值变化下得到相应的值
        /// </summary>
        private decimal[] GetFatherValueBySelfChange(Column temp,
            decimal[] fatherNewValue, IHashObject obj,
            string newfdc, string fatherfdc,bool isSunYi)
        {
            // The same delta rule as GetFatherSelfValueByForeignChange, except that the child's
            // new self values are read from the edited row.
            decimal[] re = new decimal[2];
            if (temp.ColumnName.Equals("selfborrow"))
                re[0] = fatherNewValue[4] + obj.GetValue<decimal>("selfborrow") - foreignOldValue[4];
            if (temp.ColumnName.Equals("selflend"))
                re[0] = fatherNewValue[5] + obj.GetValue<decimal>("selflend") - foreignOldValue[5];
            if (temp.ColumnName.Equals("selfqichu"))
            {
                if (newfdc.Equals(fatherfdc))
                    re[0] = fatherNewValue[6] + obj.GetValue<decimal>("selfqichu") - foreignOldValue[6];
                else
                    re[0] = fatherNewValue[6] - obj.GetValue<decimal>("selfqichu") + foreignOldValue[6];

            }
            // For a sunyi child, the ancestor's total is its self borrow minus lend, using the
            // just-updated column. For a "借" ancestor, updated borrow 1200 and lend 300 give 900;
            // a "贷" ancestor uses the reverse.
            if (isSunYi)
            {
                if (fatherfdc.Equals("借"))
                {
                    if (temp.ColumnName.Equals("selfborrow"))
                        re[1] = re[0] - fatherNewValue[5];
                    if (temp.ColumnName.Equals("selflend"))
                        re[1] = fatherNewValue[4] - re[0];
                }
                if (fatherfdc.Equals("贷"))
                {
                    if (temp.ColumnName.Equals("selfborrow"))
                        re[1] = fatherNewValue[5] - re[0];
                    if (temp.ColumnName.Equals("selflend"))
                        re[1] = re[0] - fatherNewValue[4];
                }
            }
            else
            {
                if (newfdc.Equals(fatherfdc))
                    re[1] = fatherNewValue[7] + obj.GetValue<decimal>("selfnianchu") - foreignOldValue[7];
                else
                    re[1] = fatherNewValue[7] - obj.GetValue<decimal>("selfnianchu") + foreignOldValue[7];
            }
            
            return re;
        }

        public void doAssistant(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject row = base.Form.grid.SelectedRowData;
            if (row == null)
                return;
            
            // The row index is remembered so the grid rebind after the popup closes reselects this
            // row.
            indexrow = base.Form.grid.SelectedRowIndex;

            // With unsaved edits, "yes" saves all leaf rows first and opens the popup after the
            // success message. "No" opens it at once, and the reload in PopupClosed then replaces
            // the unsaved edits with server data.
            if (modifyFlag == 1)
            {
                MessageBox.Confirm("是否先保存该页面的修改？", delegate(bool result)
                {
                    if (result)
                    {
                        AssistSave(row);
                    }
                    else
                    {
                        OpenAssistForm(row);
                        modifyFlag = 0;
                    }
                });
            }
            else
                OpenAssistForm(row);
            
        }

        private void OpenAssistForm(IHashObject row)
        {
             IHashObject s = (IHashObject)base.Form.selfcid.Value;
            // The context is written onto the row object itself before it becomes the popup's
            // PageParams. Only foreign currencies get the exchange record.
            row["isSelf"] = (currency == int.Parse(s["cid"].ToString())) ? true : false;
            if(currency!=int.Parse(s["cid"].ToString()))
                row["exchange"] = exchange;
            row["cid"] = currency;
            // These values come from periodTime, which BindAccountPeriod sets, so the balance
            // panel must have been loaded before this runs.
            row["year"] = periodTime["year"];
            row["month"] = periodTime["month"];
            row["isfirstperiod"] = base.Service.GetFirstPeriod();
            row["isstypemodify"] = false;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountingPeriodAssistAction));
            action.PageParams = row;
            action.ExecuteModal();
            Form popup = action.Form;
            PopupClosed(base.Form.grid, popup,indexrow);
        }

        //保存单个分支机构科目值到arcbookinitial表中
        private void AssistSave(IHashObject row)
        {
            // Saves every leaf row. The assist form opens only when the save reports success and
            // the message is dismissed; on failure nothing opens.
            base.Service.Save(CustomDoSave(), currency, delegate(bool result)
            {
                if (result)
                {
                    MessageBox.Show("保存成功！", delegate
                    {
                        OpenAssistForm(row);
                        modifyFlag=0;
                    });
                }
            });
        }

        private void PopupClosed(Galbenia.Windows.Controls.DataGrid grid, Form popup,int rowindex)
        {
            EventHandler closedhander = null;
            // When the popup closes, the grid reloads for the current currency and stypeid and the
            // remembered row is reselected.
            closedhander = (sender, e) =>
            {
                IHashObject o = base.Form.SaveData();
                base.Form.grid.Refresh(base.Service.GetGrid(currency, o.GetValue<string>("stypeid")));
                base.Form.grid.SelectedRowIndex = rowindex;
            };
            popup.Closed += closedhander;
        }

        public void doSave(object sender, EventArgs e)
        {
            // Save button handler: collects the leaf rows and saves without closing.
            doSave(CustomDoSave());
        }

        private HashObjectList CustomDoSave()
        {            
            // Without an stype or without any grid rows, the save stops with a message before
            // anything is sent.
            if (string.IsNullOrEmpty(base.Form.stype.Text))
                UIUtils.CheckError(true, "请选择分支机构！");
            HashObjectList hal = new HashObjectList();
            if (base.Form.grid.RecordCount == 0)
                UIUtils.CheckError(true,"无任何数据!");

            for (int i = 0; i < base.Form.grid.RecordCount; i++)
            {
                IHashObject o = base.Form.grid.GetRowData(i);
                // Only rows without children are sent, each tagged with the current cid and
                // whether it is the functional currency. Parent totals are not sent as rows.
                if (o.GetValue<int>("sonnum") == 0)//没有子科目的时候才能保存
                {
                    o["cid"] = currency;
                    IHashObject s = (IHashObject)base.Form.selfcid.Value;
                    o["isSelf"] = (currency == int.Parse(s["cid"].ToString())) ? true : false; ;
                    hal.Add(o);
                }
            }
            return hal;
        }

        private void doSave(HashObjectList queryParams)
        {
            // The save completes asynchronously. A false result shows nothing and leaves
            // modifyFlag and exitFlag as they were.
            base.Service.Save(queryParams, currency, delegate(bool result)
            {
                if (result)
                {
                    MessageBox.Show("保存成功！", delegate 
                        {
                            // After a successful save the grid reloads so the derived totals match
                            // the server's copy. The remembered row index is then updated and the
                            // form closes if doSaveExit requested it.
                            IHashObject o = base.Form.SaveData();
                            base.Form.grid.Refresh(base.Service.GetGrid(currency, o.GetValue<string>("stypeid")));
                            indexrow = base.Form.grid.SelectedRowIndex;
                            modifyFlag = 0;
                            if (exitFlag)
                            {
                                exitFlag = false;
                                base.Form.Close(true);
                            }                           
                        });
                }
            });
        }

        public void doDataChange(object sender,EventArgs e)
        {
            // Any change in the balance grid marks the page as unsaved, and doDropDownChange and
            // doAssistant prompt on that.
            modifyFlag = 1;
        }

        public void doBalance(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CalPeriodBalanceAction));
            // The balance calculation form receives the current form values, including cid and
            // stypeid, plus a flag to show its insert button.
            IHashObject pars = base.Form.SaveData();
            pars["showbtnInsert"] = true;
            action.PageParams = pars;
            action.ExecuteModal();
        }

        public void doSaveExit(object sender, EventArgs e)
        {
            // The flag is read in the save callback, so the form closes only after a successful
            // save.
            exitFlag = true;
            doSave(CustomDoSave());
        }

        public void doExit2(object sender, EventArgs e)
        {
        }

        public void doClosed(object sender, EventArgs e)
        {
            // Closes without checking modifyFlag, so unsaved grid edits are not saved here.
            base.Form.Close();
        }

    }
}
