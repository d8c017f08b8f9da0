/*
 * Drives a four-tab initial setup wizard (accounting system, subject code level lengths, voucher
 * type, accounting periods), moving between tabs through DoNext and DoBack. Initialize wires the
 * grid events and picks defaults from the page's state parameter: either "new" or an existing
 * setup read from SysData. Moving forward from the level-length tab validates and saves the
 * lengths through the service before the voucher tab is shown. The period tab is loaded once, and
 * its rows are recalculated as the user edits dates. DoFinish checks period lengths, asks the user
 * to confirm unusual ones, then writes settings to SysData and saves the periods, closing the form
 * in the save callback.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaClient;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other
{
    /// <summary>
    /// The form type supplies the wizard controls, and the proxy type supplies the Service calls
    /// used for loading and saving.
    /// </summary>
    public class IniGuideInfoAction : PageAction<IniGuideInfoForm, IniGuideInfoServiceProxy>
    {
        /// <summary>
        /// Starts at -2 so that the first LoadTypeLen call always sees a different combo index and
        /// loads the grid. After that, the grid is refetched only when the account model selection
        /// changes, which keeps user edits otherwise.
        /// </summary>
        private int AccountModelIndex = -2;  //这个变量用于记录更换科目级次是否有更改
        private IHashObject result = new HashObject();   //返回值
        /// <summary>
        /// Set to 1 by LoadPeriod. DoNext checks it so that returning to the period tab does not
        /// reload and overwrite rows the user has edited.
        /// </summary>
        private int LoadPeriodFlag = 0;
        /// <summary>
        /// Filled from the first row's isnature field by LoadPeriodDate or LoadFPeriod, then copied
        /// to the NatureMonth check box by LoadPeriod. It keeps its previous value when the loaded
        /// list is empty.
        /// </summary>
        private bool isNature = false;
        /// <summary>
        /// Reads the page parameter "state", which is empty when absent. The code branches on "new"
        /// and "view".
        /// </summary>
        private string State
        {
            get
            {
                return PageParams.GetValue<string>("state", string.Empty);
            }
        }


        #region Action构造/创建/初始化
        public IniGuideInfoAction(IniGuideInfoForm form)
            : base(form)
        {
        }
        public IniGuideInfoAction()
            : base()
        {
        }

        protected override IniGuideInfoForm CreateForm()
        {
            return GamlReader.LoadForm<IniGuideInfoForm>("Other/IniGuideInfo.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Back.IsVisible = false;
            Form.Finish.IsVisible = false;
            Form.TypeLenGrid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(DoTypeLenGridCellBeginEdit);
            Form.PeriodGrid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(DoPeriodGridCellBeginEdit);
            // Both date columns share DoPeriodGridChange, which branches on the edited column's
            // data field.
            Form.PeriodGrid.Columns["fbegin"].Change += new EventHandler<ColumnChangeEventArgs>(DoPeriodGridChange);
            Form.PeriodGrid.Columns["fend"].Change += new EventHandler<ColumnChangeEventArgs>(DoPeriodGridChange);
            Form.TypeLenGrid.Columns["flen"].Change += new EventHandler<ColumnChangeEventArgs>(DoTypeLenGridFLenChange);
            Form.TypeLenGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoTypeLenGridRowRendering);
            Form.PeriodGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoPeriodGridRowRendering);
            Form.PeriodGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(DoGridSelectedRowDeleting);
            Form.TypeLenGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(DoGridSelectedRowDeleting);
            // A new setup starts from the first entry of both combos. Otherwise the stored SysData
            // values, which are 1-based, become 0-based indexes; for example, AcPeriodSystem 2
            // selects index 1.
            if (State == "new")
            {
                Form.AccountModel.SelectedIndex = 0;
                Form.Rgtype.SelectedIndex = 0;
                result["PeriodSystem"] = Form.AccountModel.SelectedIndex;
            }
            else
            {
                Form.AccountModel.SelectedIndex = SysData.AcPeriodSystem - 1;
                Form.Rgtype.SelectedIndex = SysData.AcVoucherTypeGroup - 1;
                result["PeriodSystem"] = Form.AccountModel.SelectedIndex;
                // For an existing setup the accounting system can no longer be changed, and once
                // initialisation is finished every other control is locked as well.
                SetReadOnly(false);
            }
        }
        #endregion
        /// <summary>
        /// 不允许DataGrid通过操作键删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGridSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both grids share this handler. Keeping rows in place matters because the other
            // handlers address rows by position: the first four level rows, and period rows by
            // index.
            e.Cancel = true;
        }
        private void DoTypeLenGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Greys the first four rows. DoTypeLenGridFLenChange reads its limits from rows 1 and
            // 2, while CheckCutTypeLength and SaveTypeLen treat index 4 onward as the adjustable
            // levels.
            if (e.RowIndex < 4)
            {
                e.BackColor = "#C0C0C0";
            }
        }
        private void DoPeriodGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {

            // Rows before the selected opening period are greyed; for example, opening period
            // index 3 greys rows 0 to 2. DoPeriodChange refreshes the grid so this is reapplied
            // when the period changes.
            if (e.RowIndex < Form.Period.SelectedIndex)

            {
                e.BackColor = "#C0C0C0";
            }
        }
        /// <summary>
        /// 设置控件是否只读
        /// </summary>
        /// <param name="ReadOnly"></param>
        private void SetReadOnly(bool ReadOnly)
        {
            // The parameter enables controls when true, and the grids and Period take its inverse
            // as IsReadOnly. The account model is switched on every call; the remaining controls
            // are switched only when SysData.IniOver is 1, which also relabels Finish as a close
            // button.
            Form.AccountModel.IsEnabled = ReadOnly;//会计科目级数只读
            if (SysData.IniOver == 1)
            {
                Form.TypeLenGrid.IsReadOnly = !ReadOnly;
                Form.Rgtype.IsEnabled = ReadOnly;
                Form.Period.IsReadOnly = !ReadOnly;
                Form.Year.IsEnabled = ReadOnly;
                Form.Period.IsEnabled = ReadOnly;
                Form.NatureMonth.IsEnabled = ReadOnly;
                Form.Finish.Text = "关闭";
            }
        }
        /// <summary>
        /// 根据开帐期间推算出会计期间设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoPeriodGridChange(object sender, ColumnChangeEventArgs e)
        {
            var period_type = 0;     //期间类型 为本月最后一天
            // An emptied date cell is rejected rather than recalculated.
            if (string.IsNullOrEmpty(e.RowData.GetValue<string>(e.Column.DataField)))
            {
                e.Cancel = true;
                return;
            }
            DateTime currentBeginDate = e.RowData.GetValue<DateTime>(e.Column.DataField);
            // The value is 1 when the entered date is a month end and 2 otherwise. Only the fend
            // branch uses it, to decide how the following periods are laid out.
            period_type = currentBeginDate.Day == DateTime.DaysInMonth(currentBeginDate.Year, currentBeginDate.Month) ? 1 : 2;

            IList SaveList = Form.PeriodGrid.SaveData();
            // Editing an end date rebuilds every later row. Each later row starts the day after
            // the previous end and ends either at its own month end (type 1) or one month after
            // the previous end (type 2). Example: fend 2024-01-25 gives 01-26 to 02-25, then 02-26
            // to 03-25. Fend 2024-01-31 gives 02-01 to 02-29.
            if (e.Column.DataField == "fend")
            {
                for (int i = e.RowIndex; i < SaveList.Count; i++)
                {
                    IHashObject item = (IHashObject)SaveList[i];
                    if (i >= e.RowIndex + 1)
                    {
                        // Despite their names, _tEndDate holds the next row's begin and
                        // _tBeginDate its end. currentBeginDate then carries that end forward to
                        // the following row.
                        var _tEndDate = currentBeginDate.AddDays(1);
                        var _tBeginDate = DateTime.Now;
                        item["fbegin"] = _tEndDate.ToShortDateString();
                        if (period_type == 1)
                        {
                            _tBeginDate = LastDayOfMonth(_tEndDate);
                        }
                        else
                        {
                            _tBeginDate = currentBeginDate.AddMonths(1);
                        }
                        item["fend"] = _tBeginDate.ToShortDateString();
                        currentBeginDate = _tBeginDate;
                    }
                    // This also runs for the edited row, so its own day count is refreshed. Days
                    // are inclusive: 01-26 to 02-25 are 30 days apart and stored as 31. A negative
                    // span is pushed one further from zero, so SaveDate's non-positive check
                    // catches it.
                    var fbegin = item.GetValue<DateTime>("fbegin");
                    var fend = item.GetValue<DateTime>("fend");
                    var ts = fend - fbegin;
                    item["day"] = ts.Days >= 0 ? ts.Days + 1 : ts.Days - 1;
                }
                Form.PeriodGrid.Refresh(SaveList);
                return;
            }
            // 表格的 开始日期
            if (e.Column.DataField == "fbegin")
            {
                var _endDate = LastDayOfMonth(currentBeginDate);
                //表格的第1行 开始日期
                ((IHashObject)SaveList[0])["fend"] = _endDate.ToShortDateString();
                for (int i = 0; i < SaveList.Count; i++)
                {
                    IHashObject item = (IHashObject)SaveList[i];
                    if (i > 0)
                    {
                        DateTime _beginDate = FirstDayOfMonth(currentBeginDate.AddMonths(1));
                        item["fbegin"] = _beginDate.ToShortDateString();

                        _endDate = LastDayOfMonth(item.GetValue<DateTime>("fbegin"));
                        item["fend"] = _endDate.ToShortDateString();

                        currentBeginDate = _beginDate;
                    }
                    var fbegin = item.GetValue<DateTime>("fbegin");
                    var fend = item.GetValue<DateTime>("fend");
                    var ts = fend - fbegin;
                    item["day"] = ts.Days >= 0 ? ts.Days + 1 : ts.Days - 1;
                }
                Form.PeriodGrid.Refresh(SaveList);
            }
        }
        /// <summary>
        /// 月份中的第1天
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private DateTime FirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }
        /// <summary>
        /// 指定日期 月份中的最后一天
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private DateTime LastDayOfMonth(DateTime date)
        {
            // DaysInMonth accounts for leap years, so February 2024 ends on the 29th.
            var days = DateTime.DaysInMonth(date.Year, date.Month);
            return new DateTime(date.Year, date.Month, days);
        }
        private void DoPeriodGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // 除第一行外开始日期不允许编辑
            if (e.Column.DataField == "fbegin" && e.RowIndex != 0)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 总级数、长度校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoTypeLenGridFLenChange(object sender, ColumnChangeEventArgs e)
        {
            bool flag = false;
            int rowLenth = 0;  //单级长度
            int maxLen = 0;    //最大长度
            int sumLen = 0;    //长度总和
            // The limits come from fixed rows: row 1 holds the maximum total length, row 2 the
            // maximum single-level length, and rows from 3 onward are summed. A non-numeric length
            // in those summed rows cancels the edit without a message.
            IList SaveList = Form.TypeLenGrid.SaveData();
            for (int i = 0; i < SaveList.Count; i++)
            {
                IHashObject item = (IHashObject)SaveList[i];
                if (i == 1)
                {
                    maxLen = item.GetValue<int>("flen", 0);
                }
                if (i == 2)
                {
                    rowLenth = item.GetValue<int>("flen", 0);
                }
                if (i > 2)
                {
                    var flen = item.GetValue<string>("flen", string.Empty);
                    var temp = 0;
                    if (!int.TryParse(flen, out temp))
                    {
                        e.Cancel = true;
                        return;
                    }
                    sumLen += temp;
                }
            }
            // Only the selected row's value is range-checked. Example: with a single-level limit
            // of 4 and a total limit of 15, lengths 4,2,2,2 (sum 10) pass. Entering 5 fails the
            // 1-to-4 check, and lengths 4,4,4,4 (sum 16) exceed the total.
            var val = Form.TypeLenGrid.SelectedRowData.GetValue<int>("flen", 0);
            if (val > rowLenth || val < 1)
            {
                e.Cancel = true;
                flag = true;
                UIUtils.CheckAlert(true, string.Format("科目编码单级长度只能录入1到{0}之间的整数，请检查。", rowLenth));
            }
            // The flag keeps the total check silent when the range check has already raised an
            // alert, so one edit shows at most one message.
            if (sumLen > maxLen && !flag)
            {
                e.Cancel = true;
                UIUtils.CheckAlert(true, string.Format("科目级次的最大长度不能超过{0}，请检查。", maxLen));
            }
        }
        /// <summary>
        /// 级数和长度编辑前检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoTypeLenGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.RowData == null)
            {
                return;
            }
            // These rows are locked by their level-name text, not by index.
            if ((e.RowData.GetValue<string>("flevelname", string.Empty) == "最大级数") || (e.RowData.GetValue<string>("flevelname", string.Empty) == "最大长度") || (e.RowData.GetValue<string>("flevelname", string.Empty) == "单级最大长度") || (e.RowData.GetValue<string>("flevelname", string.Empty) == "第一级"))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 会计期间级数更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPeriodChange(object sender, EventArgs e)
        {
            // Refresh re-renders the rows so that DoPeriodGridRowRendering applies the new opening
            // period. The selected row is saved before and restored after.
            int SelIndex = Form.PeriodGrid.SelectedRowIndex;
            Form.PeriodGrid.Refresh(Form.PeriodGrid.DataSource);
            Form.PeriodGrid.SelectedRowIndex = SelIndex;
        }
        private void LoadTypeLen()
        {
            if (AccountModelIndex != Form.AccountModel.SelectedIndex)
            {
                AccountModelIndex = Form.AccountModel.SelectedIndex;
                // The combo index is 0-based, while the service takes the 1-based model number.
                Form.TypeLenGrid.DataSource = Service.GetTypeLen(State, Form.AccountModel.SelectedIndex + 1);
            }
        }
        /// <summary>
        /// MenuClick event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBack(object sender, EventArgs e)
        {
            // Steps one tab back and adjusts the buttons: Finish is hidden when leaving the period
            // tab, and Back is hidden when reaching the first tab.
            int tabIndex = Form.PageControl.SelectedTabIndex;
            switch (tabIndex)
            {
                case (int)PageTab.TabPath.Period:
                    Form.Finish.IsVisible = false;
                    Form.Next.IsVisible = true;
                    Form.PageTitle.Text = "初始设置-凭证类型";
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.VoucherType;
                    break;
                case (int)PageTab.TabPath.VoucherType:
                    Form.PageTitle.Text = "初始设置-科目级长";
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.TypeLen;
                    break;
                case (int)PageTab.TabPath.TypeLen:
                    Form.Back.IsVisible = false;
                    Form.PageTitle.Text = "初始设置-会计制度";
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.TabItem;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// MenuClick event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoNext(object sender, EventArgs e)
        {
            //是否授权限
            LimitUtils.Limit((int)OperatorLimitClass.IniWizard, OperatorLimit.Modify, (int)SubActionEnum.InitializeFinish);
            // Each forward step follows the permission check above. The tab currently shown
            // decides what is validated or loaded before moving on.
            int tabIndex = Form.PageControl.SelectedTabIndex;
            switch (tabIndex)
            {
                case (int)PageTab.TabPath.TabItem:
                    Form.PageTitle.Text = "初始设置-科目级长";
                    Form.Back.IsVisible = true;
                    // Reloads the level grid only if the accounting system changed since the last
                    // visit.
                    LoadTypeLen();
                    if (State == "new")
                    {
                        Service.IniAcMoubleData();
                    }
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.TypeLen;
                    break;
                case (int)PageTab.TabPath.TypeLen:
                    // The order of steps matters. For a new setup, the service first prepares
                    // types and lengths for the chosen model. Shortened levels are then checked
                    // before lengths are saved, and only after that are the accounting data
                    // initialised.
                    if (State == "new")
                    {
                        Service.IniFtypeAndTypeLen(Form.AccountModel.SelectedIndex + 1);
                    }
                    CheckCutTypeLength();
                    SaveTypeLen();
                    if (State == "new")
                    {
                        var reslut = Service.AcIniData(Form.AccountModel.SelectedIndex + 1);
                        var value = 0;
                        value = reslut.GetValue<int>("returnvalue", 0);
                        // A returnvalue of -1 means a level length overflow, and the level is
                        // named from @errlevl. This is tested before the general value < 0 check,
                        // so the specific message is the one that applies.
                        UIUtils.CheckError(value == -1, string.Format("会计科目第{0}级次长度超限，请重新增加科目的级长。", reslut.GetValue<string>("@errlevl", string.Empty)));
                        UIUtils.CheckError(value < 0, "初始化向导设置失败，请联系管理员！");
                    }
                    Form.PageTitle.Text = "初始设置-凭证类型";
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.VoucherType;
                    break;
                case (int)PageTab.TabPath.VoucherType:
                    Form.Next.IsVisible = false;
                    Form.Finish.IsVisible = true;
                    Form.PageTitle.Text = "初始设置-会计期间设置";
                    // Periods are loaded only on the first visit to this tab.
                    if (LoadPeriodFlag == 0)
                    {
                        LoadPeriod();
                    }
                    Form.PageControl.SelectedTabIndex = (int)PageTab.TabPath.Period;
                    break;
                default:
                    break;
            }
        }
        private void CheckCutTypeLength()
        {
            IList SaveList = Form.TypeLenGrid.SaveData();
            // Starts at index 4, the first row past the fixed rows. Each level whose new length is
            // below Service.Getlen for that level is sent to CheckCutTypeLen, and a result of -1
            // reports that shortening could duplicate subject codes at that level.
            for (int i = 4; i < SaveList.Count; i++)
            {
                IHashObject item = (IHashObject)SaveList[i];
                int flen = item.GetValue<int>("flen", 0);
                int flevel = item.GetValue<int>("flevel", 0);
                string flevelname = item.GetValue<string>("flevelname", string.Empty);
                int fileLenth = Service.Getlen(flevel);
                if (flen < fileLenth)
                {
                    IHashObject file = new HashObject();
                    file["level"] = flevel;
                    file["len"] = flen;
                    int result = Service.CheckCutTypeLen(file);
                    UIUtils.CheckError(result == -1, string.Format("缩短{0}科目编号长度可能导致该科目编号重复，不能缩短。", flevelname));
                }
            }
        }

        private void SaveTypeLen()
        {
            IList SaveList = Form.TypeLenGrid.SaveData();
            IList ftypelenList = new HashObjectList();
            var flenstr = string.Empty;
            var flevelstr = string.Empty;
            // Every row is sent in ftypelenList, but only rows from index 4 go into the comma
            // lists. Example: lengths 2,2,2 at levels 2,3,4 give lenstr "2,2,2" and levelstr
            // "2,3,4" once the trailing comma is cut.
            for (int i = 0; i < SaveList.Count; i++)
            {
                IHashObject item = (IHashObject)SaveList[i];
                var fid = item.GetValue<int>("fid", 0);
                var flen = item.GetValue<int>("flen", 0);
                var flevel = item.GetValue<int>("flevel", 0);
                var flevelname = item.GetValue<string>("flevelname", string.Empty);

                IHashObject s = new HashObject();
                s["id"] = fid;
                s["len"] = flen;
                s["level"] = flevel;
                s["name"] = flevelname;
                ftypelenList.Add(s);
                if (i >= 4)
                {
                    flenstr += string.Format("{0},", flen);
                    flevelstr += string.Format("{0},", flevel);
                }
            }
            flenstr = flenstr.Substring(0, flenstr.Length - 1);
            flevelstr = flevelstr.Substring(0, flevelstr.Length - 1);
            IHashObject setfile = new HashObject();
            setfile["levelstr"] = flevelstr;
            setfile["lenstr"] = flenstr;
            var result = Service.ChangeFtypeLen(setfile, ftypelenList);
            // A -1 result from ChangeFtypeLen is reported as a failed save.
            UIUtils.CheckError(result == -1, string.Format("科目级长设置失败，请重试！"));
        }
        internal void DoFinish(object sender, EventArgs e)
        {
            // Saving happens for new setups and for viewed setups not yet finished. Any other
            // state just closes the form.
            if (State == "new" || (State == "view" && SysData.IniOver != 1))
            {
                SaveDate();
            }
            else
            {
                Form.Close();
            }

        }

        private void SaveDate()
        {
            // The accounting system is stored only for new setups, since Initialize disables that
            // combo otherwise.
            if (State == "new")
            {
                SysData.SetSysData("AcPeriodSystem", (Form.AccountModel.SelectedIndex + 1).ToString());
            }
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Period.Text), "请选择开账期间!");

            // Stored as 1 or 0 on every period row.
            var fisnati = Form.NatureMonth.IsChecked ? 1 : 0;
            //保存之前校验日期的有效性
            IList SaveList = Form.PeriodGrid.SaveData();
            IList savelist = new System.Collections.Generic.List<IHashObject>();
            var months = new System.Collections.Generic.List<string>();
            // Each row is added to savelist before it is checked. A non-positive day count is
            // reported through CheckError, while spans outside 20 to 40 days are only collected
            // for later confirmation.
            foreach (IHashObject item in SaveList)
            {
                var days = FormatData.GetHashObject<int>(item, "day", 0);
                var fbegin = item.GetValue<DateTime>("fbegin").ToString("yyyy-MM-dd");
                var fend = item.GetValue<DateTime>("fend").ToString("yyyy-MM-dd");
                var fperiod = item.GetValue<string>("fperiod", string.Empty);
                IHashObject obj = new HashObject();
                obj["fyear"] = Form.Year.Text;
                obj["fperiod"] = fperiod;
                obj["isnature"] = fisnati;
                obj["fbegin"] = fbegin;
                obj["fend"] = fend;
                savelist.Add(obj);
                UIUtils.CheckError(days <= 0, string.Format("您设置的第{0}会计期间天数小于或等于零，请重新设置", fperiod));
                if (days < 20 || days > 40)
                {
                    months.Add(fperiod);
                }
            }       
            // Nothing is saved in this method; CheckDays either saves directly or after the user
            // confirms.
            CheckDays(savelist, months);
        }

        private void CheckDays(IList saveList, System.Collections.Generic.List<string> errPeriods)
        {
            // Asks about one flagged period at a time, and each confirmation removes that period
            // and recurses, so flagged periods 2 and 12 produce two prompts in order. Declining
            // any prompt returns without saving. The save runs inside the callback of the last
            // confirmation, which is why the method returns right after Confirm.
            if (errPeriods.Count > 0)
            {
                string fperiod = errPeriods[0];
                GraspMessageBox.Confirm(string.Format("您设置的第{0}会计期间不在20~40天范围之内，请确认是否这样设置？", fperiod), "提示", (o) =>
                {
                    if (!o) return;

                    errPeriods.Remove(fperiod);
                    if (errPeriods.Count > 0) 
                    {
                        CheckDays(saveList, errPeriods);
                        return;
                    }

                    // This is the same save sequence as the path below for lists with nothing
                    // flagged.
                    SysData.SetSysData("AcVoucherTypeGroup", (Form.Rgtype.SelectedIndex + 1).ToString());
                    SysData.SetSysData("AcYearPeriod", Form.Year.Text);
                    SysData.SetSysData("IniAcPeriod", Form.Period.Text);
                    var isMutiYearBillConfirmed = SysData.MutiYearBill == "0";
                    // The SysData values are written before SavePeriod. The callback then updates
                    // month and year from the opening period, marks the guide as shown, logs
                    // completion and closes the form.
                    Service.SavePeriod(saveList, isMutiYearBillConfirmed,
                        delegate()
                        {
                            IHashObject ihashobj = new HashObject();
                            ihashobj["IniPeriod"] = Form.Period.Text;
                            Service.UpdateMonthAndYearDate(ihashobj);
                            SysData.SetSysData("AcShowGuideInfo", "1");
                            BusinessComm.WriteLog("初始化向导", "设置完成", "", 0);
                            Form.Close(true);
                        });
                });
                return;
            }

            // With no flagged periods, the voucher type group, year and opening period are stored
            // and the periods are saved right away.
            SysData.SetSysData("AcVoucherTypeGroup", (Form.Rgtype.SelectedIndex + 1).ToString());
            SysData.SetSysData("AcYearPeriod", Form.Year.Text);
            SysData.SetSysData("IniAcPeriod", Form.Period.Text);
            var isMutiYearBill = SysData.MutiYearBill == "0";
            Service.SavePeriod(saveList, isMutiYearBill,
                delegate()
                {
                    IHashObject ihashobj = new HashObject();
                    ihashobj["IniPeriod"] = Form.Period.Text;
                    Service.UpdateMonthAndYearDate(ihashobj);
                    SysData.SetSysData("AcShowGuideInfo", "1");
                    BusinessComm.WriteLog("初始化向导", "设置完成", "", 0);
                    Form.Close(true);
                });

        }
        private void LoadPeriod()
        {
            // Stored year and opening period take priority; otherwise the service supplies them.
            // Period values are 1-based, so a stored period "3" or system month 3 selects index 2.
            var sysYear = Convert.ToString(SysData.GetSysData("AcYearPeriod"));
            Form.Year.Text = string.IsNullOrEmpty(sysYear) ? Service.GetSysYear() : sysYear;
            var sysPeriod = Convert.ToString(SysData.GetSysData("IniAcPeriod"));
            Form.Period.SelectedIndex = string.IsNullOrEmpty(sysPeriod) ? Convert.ToInt32(Service.GetSysMonth()) - 1 : Convert.ToInt32(sysPeriod) - 1;
            // New setups get periods computed by the service; otherwise the saved periods are
            // loaded.
            if (State == "new")
            {
                LoadPeriodDate(0);
            }
            else
            {
                LoadFPeriod();
            }
            Form.NatureMonth.IsChecked = isNature;
            // Once initialisation is finished, the grid is locked and Period shows
            // SysData.AcPeriod. Otherwise the grid is editable only while natural months are off.
            if (SysData.IniOver == 1)
            {
                Form.PeriodGrid.IsReadOnly = true;
                Form.Period.Text = SysData.AcPeriod.ToString();
            }
            else
            {
                Form.PeriodGrid.IsReadOnly = Form.NatureMonth.IsChecked;
            }
            LoadPeriodFlag = 1;

        }
        private void LoadPeriodDate(int reload)
        {
            IHashObject ihashobj = new HashObject();
            ihashobj["Year"] = Form.Year.Text;
            // ReCalc is passed through from the caller; every call in this class passes 0.
            ihashobj["ReCalc"] = reload;
            ihashobj["FromDay"] = string.Empty;
            IList list = Service.LoadPeriodDate(ihashobj);
            // The inclusive day count is computed the same way as in DoPeriodGridChange.
            foreach (IHashObject item in list)
            {
                var fbegin = item.GetValue<DateTime>("fbegin");
                var fend = item.GetValue<DateTime>("fend");
                var ts = fend - fbegin;
                item["day"] = ts.Days >= 0 ? ts.Days + 1 : ts.Days - 1;
            }
            Form.PeriodGrid.DataSource = list;
            if (list.Count > 0)
            {
                isNature = !(FormatData.GetHashObject<int>((IHashObject)list[0], "isnature", 0) == 0);
            }
        }
        private void LoadFPeriod()
        {
            IHashObject ihashobj = new HashObject();
            ihashobj["Year"] = Form.Year.Text;
            // Only the year is sent, and isNature follows the first returned row.
            IList list = Service.LoadFPeriod(ihashobj);
            Form.PeriodGrid.DataSource = list;
            if (list.Count > 0)
            {
                isNature = !(FormatData.GetHashObject<int>((IHashObject)list[0], "isnature", 0) == 0);
            }
        }
        internal void DoLoading(object sender, EventArgs e)
        {
            // Picks the grid configuration for this screen when the form loads.
            Form.PeriodGrid.ConfigID = (int)FunctionConfig.FunctionGrid.InitGuide;
        }

        internal void DoNatureMonthChange(object sender, EventArgs e)
        {
            // Natural-month periods are computed rows, so the grid is locked while the box is
            // checked and reloaded from the service. Unchecking keeps the current rows so they can
            // be edited.
            Form.PeriodGrid.IsReadOnly = Form.NatureMonth.IsChecked;
            if (Form.NatureMonth.IsChecked)
            {
                LoadPeriodDate(0);
            }
        }

        internal void DoYearChange(object sender, EventArgs e)
        {
            // A year change recomputes periods only in natural-month mode; manually edited periods
            // are kept.
            if (Form.NatureMonth.IsChecked)
            {
                LoadPeriodDate(0);
            }
        }

        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the state is "new", any close request reaching this handler is cancelled.
            if (State == "new")
            {
                e.Cancel = true;
            }
        }
    }
}
