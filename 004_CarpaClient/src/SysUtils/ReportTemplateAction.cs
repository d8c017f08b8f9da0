/*
 * Runs a report screen on top of the shared report base class. It loads the report form, hands
 * that form's controls to the base class, turns saved query parameters into query-schema rows and
 * back, and checks that date ranges are not reversed. While the total checkbox is ticked,
 * Grid_BeforeDataBind records where rows with a non-empty "_type" fall on the current page, and
 * Grid_GetRowNo then reads that list for each row. This is why binding must come before row
 * numbers are asked for.
 */
using CarpaClient.SysUtils;
namespace CarpaClient.SysUtils
{
    #region

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using CarpaServer.SysUtils.Proxy;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    #endregion

    public abstract class ReportTemplateAction : ReportActionBase<ReportTemplateForm, ReportTemplateServiceProxy>
    {
        /// <summary>
        /// Display positions on the current page of rows that carry a non-empty "_type". It is
        /// rebuilt on each data bind while totals are shown, and Grid_GetRowNo reads it to shift
        /// the numbering of the other rows.
        /// </summary>
        private List<int> ListRowNo = new List<int>();

        #region 基本报表子类需要了解的东西

        /// <summary>
        /// Backing store for IsDisplayModeVisible. It starts false, so the display mode selector is
        /// hidden unless a subclass or caller sets it.
        /// </summary>
        protected bool SetDisplayModeVisible = false;

        #endregion

        #region 构造函数

        public ReportTemplateAction(ReportTemplateForm form) : base(form)
        {
        }

        public ReportTemplateAction()
        {
        }

        #endregion

        protected override ReportTemplateForm CreateForm()
        {
            // The form layout comes from a markup file, so the control fields used by the
            // properties below must exist in that file under the same names.
            return GamlReader.LoadForm<ReportTemplateForm>("SysUtils/ReportTemplate.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject reportPowerList = (IHashObject)ServerContext["ReportPowerList"];
            XWPrintButton btnPrint = Form.FindControl<XWPrintButton>("btnPrint");
            // The print button follows the "ReportPrintEnable" flag in the server context's power
            // list. When the flag is missing, the button is enabled only if the current user ID
            // equals the literal "00000".
            btnPrint.IsEnabled = reportPowerList.GetValue("ReportPrintEnable", AppUtils.UserID.Equals("00000"));
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(Grid_GetRowNo);
        }

        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            if (TotalSelector.IsChecked == true)
            {
                ListRowNo.Clear();
                var list = Grid.DataSource;
                // The first row shown on a page gets number PageIndex*PageSize+1. For example,
                // page index 2 with page size 10 starts at 21.
                int _rowno = Grid.Pager.PageIndex * Grid.Pager.PageSize + 1;
                bool isCheckRowno = false;
                foreach (IHashObject item in list)
                {
                    // Rows before the first one whose "__rowno__" reaches the page's start number
                    // are skipped. From that row on, every item advances the counter, whatever its
                    // own "__rowno__" says.
                    if (isCheckRowno || item.GetValue("__rowno__", 0) >= _rowno)
                    {
                        isCheckRowno = true;
                        if (!string.IsNullOrEmpty(item.GetValue("_type", "")))
                        {
                            // With a start of 21 and "_type" rows in the 3rd and 7th places, the
                            // list becomes [23, 27].
                            ListRowNo.Add(_rowno);
                        }
                        ++_rowno;
                    }
                }
            }
        }

        private void Grid_GetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            if (TotalSelector.IsChecked == true)
            {
                HashObject row = e.RowData as HashObject;
                // Rows with a "_type" get a blank row number. Every other row has its number
                // lowered by the count of typed rows shown above it.
                if (string.IsNullOrEmpty(row.GetValue("_type", "")))
                {
                    // A trailing ".." is kept and added back after the new number. It only counts
                    // if it appears after the first character. The remaining text must parse as an
                    // integer, or Convert.ToInt32 throws.
                    bool isHaveDot = e.RowNo.IndexOf("..") > 0;
                    int _rowno = Convert.ToInt32(e.RowNo.Replace("..", ""));
                    int i = 0;
                    foreach (var item in ListRowNo)
                    {
                        // With the list [23, 27], row 25 has one typed row above it and shows 24,
                        // and row 29 shows 27.
                        if (_rowno > item) i++;
                    }
                    e.RowNo = isHaveDot ? (_rowno - i).ToString() + ".." : (_rowno - i).ToString();
                }
                else e.RowNo = "";
            }
        }

        #region 界面控件元素值获取

        protected override Galbenia.Windows.Controls.Label FormHeaderLabel
        {
            get { return Form.labBaseName; }
        }

        protected override DropDownEdit QuerySchemaSelector
        {
            get { return Form.QuerySchema; }
        }

        protected override PageControl TabControl
        {
            get { return Form.Page; }
        }

        protected override XWGrid Grid
        {
            get { return Form.grid; }
        }

        protected override RadioButtonList GridDisplayModeSelector
        {
            get { return Form.rblDisplayMode; }
        }

        protected override DropDownEdit ChartXSelector
        {
            get { return Form.drpX; }
        }

        protected override XWGrid ChartYSelector
        {
            get { return Form.sumGrid; }
        }

        protected override RadioButtonList ChartModeSelector
        {
            get { return Form.chartModelList; }
        }

        protected override Galbenia.Windows.Controls.Button ViewChartButton
        {
            get { return Form.btnChartQuery; }
        }

        protected override Galbenia.Windows.Controls.Chart Chart
        {
            get { return Form.chart; }
        }

        protected override XWPrintButton PrintButtion
        {
            // No print button is passed to the base class here. The form's print button is
            // switched on or off by name in Initialize.
            get { return null; }
        }

        protected override Galbenia.Windows.Controls.CheckBox TotalSelector
        {
            get { return Form.ShowTotal; }
        }

        protected override Galbenia.Windows.Controls.Button preBtn
        {
            get { return Form.preBtn; }
        }

        protected override Galbenia.Windows.Controls.Button nextBtn
        {
            get { return Form.nextBtn; }
        }
        #endregion

        protected override void InitRptGridColumns(XWGrid grid)
        {

        }

        /// <summary>
        /// Builds a list of fieldname/fieldvalue pairs, one per previous parameter. The
        /// "QueryAction" key and null values are skipped. The billdate_s and billdate_e pairs are
        /// then added from timeRange's BeginDate and EndDate.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList result = new List<HashObject>();
            bool isClearPrev = true;
            if (PrevQueryParams != null)
            {
                isClearPrev = false;
                HashObject Q;
                foreach (var item in PrevQueryParams)
                {
                    if (item.Key == "QueryAction" || item.Value == null) continue;
                    Q = new HashObject();
                    Q["fieldvalue"] = item.Value;
                    Q["fieldname"] = item.Key;
                    result.Add(Q);
                }
            }
            HashObject q;
            if (timeRange != null)
            {
                q = null;
                // A previous billdate key blocks the timeRange value even if that key held null.
                // The null entry was already skipped above, so in that case no pair is added for
                // the key.
                if (isClearPrev || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    q = new HashObject();
                    q["fieldvalue"] = timeRange["BeginDate"];
                    q["fieldname"] = "billdate_s";
                    result.Add(q);
                }
                if (isClearPrev||!PrevQueryParams.ContainsKey("billdate_e"))
                {
                    q = new HashObject();
                    q["fieldvalue"] = timeRange["EndDate"];
                    q["fieldname"] = "billdate_e";
                    result.Add(q);
                }
            }
            return result;
        }

        protected override HashObject CreateParamsByQuerySchema(IList list, HashObject timeRange)
        {
            // With no schema rows, the result holds only billdate_s and billdate_e taken from
            // timeRange. With no timeRange either, it is an empty object. When rows exist,
            // timeRange is ignored.
            if (list == null || list.Count == 0)
            {
                HashObject temp = null;
                if (timeRange != null)
                {
                    temp = new HashObject();
                    temp["billdate_s"] = timeRange["BeginDate"];
                    temp["billdate_e"] = timeRange["EndDate"];
                    return temp;
                }
            }
            else
            {
                HashObject queryParams = new HashObject();
                foreach (HashObject q in list)
                {
                    string fieldname = q.GetValue<string>("fieldname", string.Empty);
                    string fieldvalue = q.GetValue<string>("queryfieldvalue", string.Empty);
                    string controltype = q.GetValue<string>("controltype", string.Empty);

                    // Rows without a field name are dropped. When two rows share a field name, the
                    // later row's value wins.
                    if (string.IsNullOrEmpty(fieldname)) continue;
                    if (controltype == "TC")
                    {
                        // For "TC" controls only the text before the first "|||" is kept. For
                        // example, "A01|||Main store" becomes "A01". A value without the separator
                        // passes through unchanged.
                        string[] tempvalue = fieldvalue.ToString().Split(new string[] { "|||" }, StringSplitOptions.None);
                        fieldvalue = tempvalue[0];
                    }
                    queryParams[fieldname] = fieldvalue;
                }
                return queryParams;
            }
            return new HashObject();
        }

        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {

        }

        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            if (queryControlDict.ContainsKey("billdate_s") && queryControlDict.ContainsKey("billdate_e"))
            {
                var begindatectr = queryControlDict["billdate_s"] as DateEdit;
                var enddatectrl = queryControlDict["billdate_e"] as DateEdit;
                // The check runs only when both controls of a pair are present. Both values go
                // through Convert.ToDateTime, and an error is raised through CheckError when the
                // begin date is later than the end date. The method returns true only if no check
                // raised.
                UIUtils.CheckError(Convert.ToDateTime(begindatectr.Value) > Convert.ToDateTime(enddatectrl.Value), string.Format("{0}不能大于{1}", begindatectr.Label, enddatectrl.Label));
            }
            if(queryControlDict.ContainsKey("checktime_s")&&queryControlDict.ContainsKey("checktime_e"))
            {
                var begindatectr = queryControlDict["checktime_s"] as DateEdit;
                var enddatectrl = queryControlDict["checktime_e"] as DateEdit;
                UIUtils.CheckError(Convert.ToDateTime(begindatectr.Value) > Convert.ToDateTime(enddatectrl.Value), string.Format("{0}不能大于{1}", begindatectr.Label, enddatectrl.Label));
            }
            return true;
        }
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict,
            Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
        }

        #region 基本报表子类需要了解的东西


        protected override bool IsDisplayModeVisible
        {
            get
            {
                return SetDisplayModeVisible;
            }
            set
            {
                SetDisplayModeVisible = value;
            }
        }

        public bool IsDistributingField(string field, ICollection<string> childFields)
        {
            if (string.IsNullOrEmpty(field)) return false;
            // A match needs exactly four underscore-separated parts, an empty first part and "dtb"
            // as the second. For example, "_dtb_12_qty" splits into "", "dtb", "12", "qty".
            string[] ddd = field.Split('_');
            if (ddd.Length != 4) return false;
            if (!string.IsNullOrEmpty(ddd[0]) || ddd[1] != "dtb") return false;

            // A null or empty childFields accepts any field of the right shape. Otherwise the
            // fourth part, "qty" in the example, must be one of the listed child fields.
            if (childFields == null || childFields.Count == 0)
            {
                return true;
            }
            if (childFields.Contains(ddd[3]))
            {
                return true;
            }
            return false;
        }

        public bool IsDistributingField(string field)
        {
            // Passing an empty list makes every "_dtb_x_y" shaped field count as distributing.
            return IsDistributingField(field, new List<string>());
        }

        #endregion
        internal void SelectionChanged(object sender, EventArgs e)
        {
            XWGrid xw = sender as XWGrid;
            // A row that is selected by index but has no item behind it is deleted, except when it
            // is the first row at index 0.
            if (xw.SelectedRowItem == null && xw.SelectedRowIndex > 0)
            {
                xw.DeleteSelectedRow();
            }
        }

        internal void SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every deletion request that reaches this handler is cancelled.
            e.Cancel = true;
        }

        protected void AddPtypeAssists(XWGrid grid)
        {
            IHashObject ptypeAssistsDef = Service.GetPtypeAssists();
            // Sets the captions of columns assist1 through assist8 from the service's definitions.
            // A missing definition leaves the caption empty, so the grid must have all eight
            // columns.
            for (int i = 1; i < 9; i++)
            {
                grid.Columns[string.Format("assist{0}", i)].Caption = ptypeAssistsDef.GetValue(string.Format("assist{0}", i), "");
            }
        }
    }
}
