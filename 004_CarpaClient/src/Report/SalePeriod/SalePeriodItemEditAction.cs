/*
 * Drives an edit page for a sales period group: a header with name, year and comment, plus a grid
 * of periods, each with a name (spiname), a begin date (spibegin), an end date (spiend) and an
 * inclusive day count (day). Selection and cell-change handlers keep each row's day count current.
 * They also chain the periods by setting the next row's begin to the previous row's end plus one
 * day. Quick create replaces the grid with monthly, quarterly or half-year periods for the chosen
 * year. On OK, blank rows are filtered out and the data is validated; the header is saved first,
 * and its returned code is stamped on every grid row before those rows are saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using System.ComponentModel;
using System.Windows.Threading;
using CarpaServer.Report.SalePeriod.Proxy;

namespace CarpaClient.Report.SalePeriod
{
    public class SalePeriodItemEditAction : PageAction<SalePeriodItemEditForm, SalePeriodItemEditServiceProxy>
    {
        /// <summary>
        /// January 1 of the year used by quick create; it is set only inside the quick-create OK
        /// handler.
        /// </summary>
        private DateTime dtStartYear;
        /// <summary>
        /// Page mode read from PageParams in InitForm; CREATE pre-fills the year and VIEW locks
        /// every input.
        /// </summary>
        private NormaleStatus status;

        public SalePeriodItemEditAction(SalePeriodItemEditForm form)
            : base(form)
        {
        }

        public SalePeriodItemEditAction()
        {
        }

        protected override SalePeriodItemEditForm CreateForm()
        {
            return GamlReader.LoadForm<SalePeriodItemEditForm>("Report/SalePeriod/SalePeriodItemEdit.gaml");
        }

        /// <summary>
        /// Base initialization runs before InitForm, which reads PageParams and the form controls;
        /// the selection handler is attached afterwards.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
            Form.MainGrid.SelectionChanged += new EventHandler(DoSelectionAfterChanged);
            Form.limit.Value = OperatorLimit.SaleManagement;
            Form.limittype.Value = OperatorLimit.OpenBalanceAdjust;
        }

        /// <summary>
        /// Returns null instead of propagating any exception from the grid, for example for an
        /// index past the last row. Callers treat null as "no such row".
        /// </summary>
        private IHashObject GetRowData(int rowIndex)
        {
            try
            {
                return Form.MainGrid.GetRowData(rowIndex);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs after the grid selection moves and works on the row just left, not on the newly
        /// selected one.
        /// </summary>
        internal void DoSelectionAfterChanged(object sender, EventArgs e)
        {
            //行索引
            int newSelectRowIndex = Form.MainGrid.SelectedRowIndex;
            // nextSelectRowIndex is always the row below the one left, whichever row is now
            // selected.
            int oldSelectRowIndex = Form.MainGrid.OldSelectedRowIndex;
            int nextSelectRowIndex = oldSelectRowIndex + 1;
            // Nothing to do when no row was selected before, or when no column has focus.
            if (oldSelectRowIndex < 0) return;
            //编辑销售时段名称处理
            if (Form.MainGrid.FocusedColumn == null) return;

            //行数据
            IHashObject oldSelectRowData = GetRowData(oldSelectRowIndex);
            // A missing row becomes an empty HashObject, so the Count check below skips it.
            if (oldSelectRowData == null) oldSelectRowData = new HashObject();

            IHashObject nextSelectRowData = GetRowData(nextSelectRowIndex);
            if (nextSelectRowData == null) nextSelectRowData = new HashObject();
            if (oldSelectRowData.Count > 0)
            {
                string strOldEnd = oldSelectRowData.GetValue<string>("spiend");
                string strName = oldSelectRowData.GetValue<string>("spiname", string.Empty);
                string strBegin = oldSelectRowData.GetValue<string>("spibegin", string.Empty);
                // With either date missing the day count is blanked; it is written back to the
                // grid only through the name-and-end-empty branch below.
                if (string.IsNullOrEmpty(strBegin) || string.IsNullOrEmpty(strOldEnd))
                {
                    oldSelectRowData["day"] = "";
                }
                if (!string.IsNullOrEmpty(strBegin) && !string.IsNullOrEmpty(strOldEnd))
                {
                    DateTime dtBegin = oldSelectRowData.GetValue<DateTime>("spibegin");
                    DateTime dtEnd = oldSelectRowData.GetValue<DateTime>("spiend");
                    TimeSpan difSpan = dtEnd - dtBegin;
                    // Day count is inclusive: 2024-01-01 to 2024-01-31 gives a 30-day span, shown
                    // as 31. A reversed range moves one further from zero, so a span of -2 becomes
                    // -3.
                    oldSelectRowData["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                    Form.MainGrid.ModifyRowData(oldSelectRowIndex, oldSelectRowData, true);
                }
                else if (string.IsNullOrEmpty(strName) && string.IsNullOrEmpty(strOldEnd))
                {
                    // A row with no name and no end also loses its begin date, so a begin filled
                    // in by chaining is cleared again.
                    oldSelectRowData["spibegin"] = "";
                    oldSelectRowData["day"] = "";
                    Form.MainGrid.ModifyRowData(oldSelectRowIndex, oldSelectRowData, true);
                }
                //为空返回
                if (string.IsNullOrEmpty(strOldEnd)) return;
                string strNewBegin = nextSelectRowData.GetValue<string>("spibegin", string.Empty);
                string strNewEnd = nextSelectRowData.GetValue<string>("spiend", string.Empty);

                // The next row is re-chained when the user stepped straight down to it, or when it
                // already had a begin. Its begin is overwritten with the old end plus one day.
                if (newSelectRowIndex == oldSelectRowIndex + 1 || !string.IsNullOrEmpty(strNewBegin))
                {
                    DateTime dtOldEnd = oldSelectRowData.GetValue<DateTime>("spiend");
                    // The begin is stored as a short-date string, such as 2024-03-31 becoming the
                    // text for 2024-04-01, and is read back as a DateTime for the day count.
                    strNewBegin = dtOldEnd.AddDays(1).ToShortDateString();
                    nextSelectRowData["spibegin"] = strNewBegin;
                    if (!string.IsNullOrEmpty(strNewBegin) && !string.IsNullOrEmpty(strNewEnd))
                    {
                        DateTime dtNewBegin = nextSelectRowData.GetValue<DateTime>("spibegin");
                        DateTime dtNewEnd = nextSelectRowData.GetValue<DateTime>("spiend");
                        TimeSpan nextSpan = dtNewEnd - dtNewBegin;
                        nextSelectRowData["day"] = nextSpan.Days >= 0 ? nextSpan.Days + 1 : nextSpan.Days - 1;
                    }
                    else if (string.IsNullOrEmpty(strNewEnd))
                    {
                        // The next row's day count is blanked only when its end is empty.
                        nextSelectRowData["day"] = "";
                    }
                    Form.MainGrid.ModifyRowData(nextSelectRowIndex, nextSelectRowData, true);
                    // Focus moves to the name column of the selected row after the next row is
                    // updated.
                    Form.MainGrid.FocusSelectedRowColumn("spiname");
                }
            }

        }
        /// <summary>
        /// 单元格值改变通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoMainGridChange(object sender, ColumnChangeEventArgs e)
        {
            // Reacts to a cell edit in one of the period columns. It recomputes the edited row's
            // day count and pushes the new end date into the following row's begin.
            IHashObject data = (IHashObject)e.RowData;
            if (data == null) return;
            //行索引
            int rowIndex = e.RowIndex;
            if (e.Column.DataField == "spiend" || e.Column.DataField == "spibegin")
            {
                // Clearing a date cell restores its previous value, so a date cannot be emptied by
                // this edit.
                if (e.Value == null)
                {
                    e.Value = e.OldValue;
                }
                else if (data.GetValue<string>("spiname", string.Empty) == string.Empty && data.GetValue<string>("spiend", string.Empty) == string.Empty)
                {
                    e.Value = null;
                    return;
                }
            }
            if (e.Column.DataField == "spiend" || e.Column.DataField == "spibegin" || e.Column.DataField == "spiname")
            {

                string strName = data.GetValue<string>("spiname", string.Empty);
                string strBegin = data.GetValue<string>("spibegin", string.Empty);
                string strEnd = data.GetValue<string>("spiend", string.Empty);
                if (string.IsNullOrEmpty(strBegin) && string.IsNullOrEmpty(strEnd))
                {
                    data["day"] = "";
                }
                // Day is blanked whenever either date is missing; the line above covers a case
                // this one already includes.
                if (string.IsNullOrEmpty(strBegin) || string.IsNullOrEmpty(strEnd))
                {
                    data["day"] = "";
                }
                DateTime dtBegin = DateTime.MinValue;
                DateTime dtEnd = DateTime.MinValue;
                // The day count is recalculated, with the same inclusive rule as in
                // DoSelectionAfterChanged, only when name, begin and end are all present.
                if (!string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(strBegin) && !string.IsNullOrEmpty(strEnd))
                {
                    dtBegin = data.GetValue<DateTime>("spibegin");
                    dtEnd = data.GetValue<DateTime>("spiend");
                    TimeSpan difSpan = dtEnd - dtBegin;
                    data["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                    Form.MainGrid.ModifyRowData(rowIndex, data, true);
                }
                // GetRowData returns null past the last row. A new row is then written at
                // rowIndex+1 holding only a begin date and a blank day count.
                IHashObject nextData = GetRowData(rowIndex + 1);
                if (nextData == null)
                {
                    nextData = new HashObject();
                    nextData["day"] = "";
                    // If the current row was incomplete, dtEnd is still DateTime.MinValue, so the
                    // seeded begin is the day after MinValue.
                    nextData["spibegin"] = dtEnd.AddDays(1).ToShortDateString();
                    Form.MainGrid.ModifyRowData(rowIndex + 1, nextData, true);
                }
                else
                {
                    string strName1 = nextData.GetValue<string>("spiname", string.Empty);
                    string strBegin1 = nextData.GetValue<string>("spibegin", string.Empty);
                    string szEnd = nextData.GetValue<string>("spiend", string.Empty);
                    if (string.IsNullOrEmpty(strBegin1) && string.IsNullOrEmpty(szEnd))
                    {
                        nextData["day"] = "";
                    }
                    if (string.IsNullOrEmpty(strBegin1) || string.IsNullOrEmpty(szEnd))
                    {
                        nextData["day"] = "";
                    }

                    // The next row is changed only when the edited row is complete. Its begin
                    // becomes the edited end plus one day, and its day count is measured from that
                    // new begin.
                    if (!string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(strBegin) && !string.IsNullOrEmpty(strEnd))
                    {
                        DateTime nextEnd = dtEnd.AddDays(1);
                        nextData["spibegin"] = nextEnd.ToShortDateString();
                        if (!string.IsNullOrEmpty(szEnd))
                        {
                            DateTime dtSzEnd = nextData.GetValue<DateTime>("spiend");
                            TimeSpan difSpan = dtSzEnd - nextEnd;
                            nextData["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                        }
                        else
                        {
                            nextData["day"] = "";
                            // A next row without an end gets both its end and its day count
                            // cleared.
                            nextData["spiend"] = "";
                        }
                        Form.MainGrid.ModifyRowData(rowIndex + 1, nextData, true);
                    }
                }
            }
        }
        private DateTime FirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// DaysInMonth handles leap years: any date in February 2024 gives 2024-02-29.
        /// </summary>
        private DateTime LastDayOfMonth(DateTime date)
        {
            int days = DateTime.DaysInMonth(date.Year, date.Month);
            return new DateTime(date.Year, date.Month, days);
        }

        private void InitForm()
        {
            // A missing status key leaves status at its default value, which then matches neither
            // branch unless CREATE or VIEW is that default.
            status = PageParams.GetValue<NormaleStatus>("status");
            if (status == NormaleStatus.CREATE)
            {
                Form.SPGYear.Text = DateTime.Now.Year.ToString();
            }
            if (status == NormaleStatus.VIEW)
            {
                Form.SPGName.IsEnabled = false;
                Form.SPGYear.IsEnabled = false;
                Form.SPGComment.IsEnabled = false;
                // VIEW mode disables the header fields, grid editing, OK and quick create.
                Form.MainGrid.IsReadOnly = true;
                Form.BtnOk.IsEnabled = false;
                Form.QCreate.IsEnabled = false;
            }
            // Row deletion is intercepted for every page mode.
            Form.MainGrid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(Grid_SelectedRowDeleting);


        }

        private void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Every delete request from the grid is cancelled, so rows can be emptied but never
            // removed through the grid.
            e.Cancel = true;
        }
        /// <summary>
        /// 快速生成按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQCreateClick(object sender, EventArgs e)
        {
            // Opens the quick-create dialog with the current year text. The Ok handler is attached
            // before ExecuteModal, so it is in place when the dialog confirms.
            QuickCreateTypeAction action = new QuickCreateTypeAction();
            action.PageParams["SPGYear"] = Form.SPGYear.Text;
            action.Form.Ok += (sender1, e1) =>
            {
                // The style list index selects the period layout: 0 monthly, 1 quarterly, 2
                // half-yearly. Any other index leaves the grid untouched.
                int i = action.Form.ListStyle.SelectedIndex;
                if (string.IsNullOrEmpty(Form.SPGYear.Text))
                {
                    // A blank year falls back to the current year; otherwise the year control's
                    // value is converted with Convert.ToInt32.
                    dtStartYear = new DateTime(DateTime.Now.Year, 1, 1);
                }
                else
                {
                    dtStartYear = new DateTime(Convert.ToInt32(Form.SPGYear.Value), 1, 1);
                }
                IHashObjectList list = new HashObjectList();
                if (!string.IsNullOrEmpty(Form.SPGYear.Text))
                {
                    // The group name is overwritten from the year only when a year is entered.
                    Form.SPGName.Text = Form.SPGYear.Text + "年销售时段组";
                }
                switch (i)
                {
                    case 0: //按月
                        // Each month ends the day before the next one starts: index 1 of 2024
                        // gives 2024-02-01 to 2024-02-29, 29 days.
                        for (int index = 0; index < 12; index++)
                        {
                            IHashObject obj = new HashObject();
                            DateTime dtBegin = dtStartYear.AddMonths(index);
                            DateTime dtEnd = dtBegin.AddMonths(1).AddDays(-1);
                            TimeSpan difSpan = dtEnd - dtBegin;
                            obj["spiname"] = "第" + (index + 1) + "月计划";
                            obj["spibegin"] = dtBegin;
                            obj["spiend"] = dtEnd;
                            obj["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                            list.Add(obj);
                        }
                        // Assigning DataSource replaces every existing grid row with the generated
                        // list.
                        Form.MainGrid.DataSource = list;
                        break;
                    case 1://按季度
                        for (int index = 0; index < 4; index++)
                        {
                            IHashObject obj = new HashObject();
                            // Quarters step three months: index 2 gives 2024-07-01 to 2024-09-30,
                            // 92 days.
                            DateTime dtBegin = dtStartYear.AddMonths(3 * index);
                            DateTime dtEnd = dtBegin.AddMonths(3).AddDays(-1);
                            TimeSpan difSpan = dtEnd - dtBegin;
                            obj["spiname"] = "第" + (index + 1) + "季度计划";
                            obj["spibegin"] = dtBegin;
                            obj["spiend"] = dtEnd;
                            obj["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                            list.Add(obj);
                        }
                        Form.MainGrid.DataSource = list;
                        break;
                    case 2: //按半年
                        for (int index = 0; index < 2; index++)
                        {
                            IHashObject obj = new HashObject();
                            // Halves step six months: index 0 of 2024 gives 2024-01-01 to
                            // 2024-06-30, 182 days.
                            DateTime dtBegin = dtStartYear.AddMonths(6 * index);
                            DateTime dtEnd = dtBegin.AddMonths(6).AddDays(-1);
                            TimeSpan difSpan = dtEnd - dtBegin;
                            obj["spiname"] = index == 0 ? "上半年计划" : "下半年计划";
                            obj["spibegin"] = dtBegin;
                            obj["spiend"] = dtEnd;
                            obj["day"] = difSpan.Days >= 0 ? difSpan.Days + 1 : difSpan.Days - 1;
                            list.Add(obj);
                        }
                        Form.MainGrid.DataSource = list;
                        break;
                }
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPrint(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 判断行是否为空
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool RowIsEmpty(int rowIndex)
        {
            // A row counts as empty when it is null or when its name, begin, end and day are all
            // blank.
            IHashObject rowdata = Form.MainGrid.GetRowData(rowIndex);
            if (rowdata == null) return true;
            string strName = rowdata.GetValue<string>("spiname", string.Empty);
            string strBegin = rowdata.GetValue<string>("spibegin", string.Empty);
            string strEnd = rowdata.GetValue<string>("spiend", string.Empty);
            string strDay = rowdata.GetValue<string>("day", string.Empty);
            bool b = string.IsNullOrEmpty(strName) && string.IsNullOrEmpty(strBegin) && string.IsNullOrEmpty(strEnd) && string.IsNullOrEmpty(strDay);
            return b;
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure. The header name comes first,
        /// then each row's fields, then date continuity between consecutive filled rows.
        /// </summary>
        private bool CheckData(System.Collections.IList list, IHashObject data)
        {
            if (string.IsNullOrEmpty(Form.SPGName.Text))
            {
                MessageBox.Show(
                    Form.SPGName.Label + "不能为空，请修改！",
                    delegate { Form.SPGName.Focus(true); });
                return false;
            }
            Form.MainGrid.Focus();
            // The empty-list condition is handed to UIUtils.CheckError along with the prompt to
            // enter period data.
            UIUtils.CheckError(list == null || list.Count == 0, "请输入销售时段组数据！");

            foreach (IHashObject row in list)
            {
                // __rowIndex in each saved row gives the grid position, used to select the
                // offending row.
                int rowindex = row.GetValue<int>("__rowIndex");
                string strName = row.GetValue<string>("spiname", string.Empty);
                string strBegin = row.GetValue<string>("spibegin", string.Empty);
                string strEnd = row.GetValue<string>("spiend", string.Empty);
                // Each row must have name, begin and end in that order, and its begin must not be
                // after its end. Each failure alerts, selects the row and returns false.
                if (string.IsNullOrEmpty(strName) && string.IsNullOrEmpty(strBegin) && string.IsNullOrEmpty(strEnd))
                {
                    UIUtils.CheckAlert(true, "请输入销售时段组数据！");
                    Form.MainGrid.Focus();
                    Form.MainGrid.SetSelectedRowIndex(rowindex, false);
                    // Column focus is queued through the dispatcher with BeginInvoke. It therefore
                    // runs after the current work, including the row selection just requested.
                    Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spiname"); });
                    return false;
                }
                if (string.IsNullOrEmpty(strName))
                {
                    UIUtils.CheckAlert(true, "时段名称不能为空,请输入！");
                    Form.MainGrid.Focus();
                    Form.MainGrid.SetSelectedRowIndex(rowindex, false);
                    Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spiname"); });
                    return false;
                }
                if (string.IsNullOrEmpty(strBegin))
                {
                    UIUtils.CheckAlert(true, "开始日期不能为空,请输入！");
                    Form.MainGrid.Focus();
                    Form.MainGrid.SetSelectedRowIndex(rowindex, false);
                    Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spibegin"); });
                    return false;
                }
                if (string.IsNullOrEmpty(strEnd))
                {
                    UIUtils.CheckAlert(true, "结束日期不能为空,请输入！");
                    Form.MainGrid.Focus();
                    Form.MainGrid.SetSelectedRowIndex(rowindex, false);
                    Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spiend"); });
                    return false;
                }

                if (row.GetValue<DateTime>("spibegin") > row.GetValue<DateTime>("spiend"))
                {
                    UIUtils.CheckAlert(true, "开始日期不能小于结束日期,请调整！");
                    Form.MainGrid.Focus();
                    Form.MainGrid.SetSelectedRowIndex(rowindex, false);
                    Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spiend"); });
                    return false;
                }
            }
            // Continuity pass over the live grid rows, not the filtered list. A null row, meaning
            // no row at that index, ends the pass.
            for (int index = 0; index < Form.MainGrid.RowCount; index++)
            {
                IHashObject data1 = GetRowData(index);
                if (data1 == null)
                {
                    break;
                }
                string strName = data1.GetValue<string>("spiname", string.Empty);
                string strBegin = data1.GetValue<string>("spibegin", string.Empty);
                string strEnd = data1.GetValue<string>("spiend", string.Empty);
                if (!string.IsNullOrEmpty(strName) || !string.IsNullOrEmpty(strBegin) || !string.IsNullOrEmpty(strEnd))
                {
                    // Finds the first later row that has any content. An incomplete later row ends
                    // the search without error.
                    for (int i = index + 1; i < Form.MainGrid.RowCount; i++)
                    {
                        IHashObject data2 = GetRowData(i);
                        if (data2 == null)
                        {
                            break;
                        }
                        string strName1 = data2.GetValue<string>("spiname", string.Empty);
                        string strBegin1 = data2.GetValue<string>("spibegin", string.Empty);
                        string strEnd1 = data2.GetValue<string>("spiend", string.Empty);
                        if (!string.IsNullOrEmpty(strName1) || !string.IsNullOrEmpty(strBegin1) || !string.IsNullOrEmpty(strEnd1))
                        {
                            if (string.IsNullOrEmpty(strName1) || string.IsNullOrEmpty(strBegin1) || string.IsNullOrEmpty(strEnd1))
                            {
                                break;
                            }
                            // A filled row's begin must be exactly the day after the earlier row's
                            // end; for example, an end of 2024-03-31 requires a begin of
                            // 2024-04-01. Any gap or overlap fails.
                            if (DateTime.Parse(strBegin1) != DateTime.Parse(strEnd).AddDays(1))
                            {
                                // The message shows index+2 as the row number, and grid row
                                // index+1 is selected.
                                UIUtils.CheckAlert(true, string.Format("该销售时段划分中第{0}行日期的起始信息有数据断层或数据交叉，请重新录入。", (index + 1) + 1));
                                Form.MainGrid.Focus();
                                Form.MainGrid.SetSelectedRowIndex(index + 1, false);
                                Form.MainGrid.Dispatcher.BeginInvoke(delegate() { Form.MainGrid.FocusSelectedRowColumn("spiend"); });
                                return false;
                            }
                            // Only the first later row with content is compared, so each filled
                            // row is checked against one successor.
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps a row if any of name, begin, end or day has a value. Rows with none of these are
        /// left out.
        /// </summary>
        private IList ConvertGrid(IList list)
        {
            IList gridDataList = new HashObjectList();
            foreach (IHashObject row in list)
            {
                string strName = row.GetValue<string>("spiname", "");
                string szBegin = row.GetValue<string>("spibegin", "");
                string szEnd = row.GetValue<string>("spiend", "");
                string szDay = row.GetValue<string>("day", "");
                if (!string.IsNullOrEmpty(strName) || !string.IsNullOrEmpty(szBegin) || !string.IsNullOrEmpty(szEnd) || !string.IsNullOrEmpty(szDay))
                {
                    gridDataList.Add(row);
                }
            }
            return gridDataList;
        }

        internal void DoOK(object sender, EventArgs e)
        {
            IList gridDataList = Form.MainGrid.SaveData();
            // Walks backwards so RemoveAt does not shift the rows still to be visited.
            for (int i = gridDataList.Count - 1; i >= 0; i--)
            {
                IHashObject row = (IHashObject)gridDataList[i];
                // Rows holding exactly two entries, one of them day, are dropped before filtering.
                if (row.Count == 2 && row.ContainsKey("day"))
                {
                    gridDataList.RemoveAt(i);
                }
            }
            IList list = ConvertGrid(gridDataList);
            // Header values from the form are overridden by the name, year value and comment
            // controls.
            IHashObject data = Form.SaveData();
            data["spgname"] = Form.SPGName.Text;
            data["spgyear"] = Form.SPGYear.Value;
            data["spgcomment"] = Form.SPGComment.Text;

            // Nothing is saved unless CheckData passes.
            if (!CheckData(list, data))
            {
                return;
            }
            SaveDate(list, data);
        }

        /// <summary>
        /// Saves in two stages: the header first, then the rows inside its callback, because each
        /// row needs the code the header save returns.
        /// </summary>
        private void SaveDate(IList gridDataList, IHashObject data)
        {
            Service.SaveHead(data, delegate(int rowno)
            {
                // A negative result is an error code. -4 raises the duplicate-name alert, and any
                // other negative value raises a generic save error. In both cases focus returns to
                // the name box and nothing else is saved.
                if (rowno < 0)
                {
                    switch (rowno)
                    {
                        case -4: //名称重复
                            UIUtils.CheckAlert(true, "销售时段组名称已经存在，请修改！");
                            break;
                        default:
                            UIUtils.CheckError(true, "保存失败，请梢后重试！");
                            break;
                    }
                    //焦点回到编辑框
                    Form.SPGName.Focus(true);
                    return;
                }
                int vchcode = rowno;
                //无错误，开始保存表体数据
                Service.BeforeSave(vchcode);
                foreach (IHashObject childdata in gridDataList)
                {
                    // Each row is tagged with the header code so the saved periods belong to this
                    // group.
                    childdata["vchcode"] = vchcode;
                    Service.Save(childdata);
                }
                // The form closes with true only after every row save call has been issued.
                Form.Close(true);

            });
        }
        /// <summary>
        /// Works on the currently selected row and blanks its day count when either date is
        /// missing. The change is written back at OldSelectedRowIndex.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender,EventArgs e)
        {
            IHashObject oldSelectRowData = Form.MainGrid.SelectedRowData;
            // A missing or empty row is left alone.
            if (oldSelectRowData == null || oldSelectRowData.Count == 0) return;

            if (string.IsNullOrEmpty(oldSelectRowData.GetValue<string>("spibegin", ""))
                || string.IsNullOrEmpty(oldSelectRowData.GetValue<string>("spiend", "")))
            {
                oldSelectRowData["day"] = "";
                Form.MainGrid.ModifyRowData(Form.MainGrid.OldSelectedRowIndex, oldSelectRowData, true);
            }
        }
    }
}
