// Written after its callers (WarningListAction, DetailedCompareAction, ResultAllocationAction: DoScreening), which hand it the grid and the last screening and read back the chosen column and values, and after XWGrid's filters.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Other
{
    /// <summary>
    /// 筛选：按目标表格的一列筛选其全部数据。页面参数 ColumnIndex(或 ColumnDataFiled)、FilterType、
    /// ScreeningValue1、ScreeningValue2 是上次的筛选，打开时按它们填好；确定后按所选列的种类筛选：
    /// 文本包含、数值或日期在范围内、列表项或是否相等。
    /// </summary>
    public class ScreeningAction : PageAction<ScreeningForm>
    {
        /// <summary>
        /// 被筛选的表格
        /// </summary>
        public XWGrid TargetGrid { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            string dataField = PageParams.GetValue<string>("ColumnDataFiled", string.Empty);
            int columnIndex = PageParams.GetValue<int>("ColumnIndex", 0);
            foreach (Column column in TargetGrid.Columns)
            {
                if (!column.IsVisible || string.IsNullOrEmpty(column.DataField)) continue;
                IHashObject data = new HashObject();
                data["dataField"] = column.DataField;
                data["caption"] = column.Caption;
                if (string.Equals(column.DataField, dataField, StringComparison.OrdinalIgnoreCase)) columnIndex = Form.Columns.Items.Count;
                Form.Columns.Items.Add(new ListItem { Text = column.Caption, Value = column.DataField, Data = data });
            }
            Form.Columns.SelectedIndex = columnIndex < Form.Columns.Items.Count ? columnIndex : 0;
            ShowPanel();
            LoadLastValues();
        }

        /// <summary>
        /// 所选的列
        /// </summary>
        Column SelectedColumn
        {
            get
            {
                IHashObject data = Form.Columns.SelectedItem as IHashObject;
                if (data == null) return null;
                foreach (Column column in TargetGrid.Columns)
                {
                    if (column.DataField == data.GetValue<string>("dataField")) return column;
                }
                return null;
            }
        }

        /// <summary>
        /// 所选列种类的面板：数值、日期时间、日期、列表、是否，其余按文本
        /// </summary>
        string PanelOf(Column column)
        {
            if (column is NumberColumn) return "PNumber";
            if (column is DateTimeColumn) return "PDateTime";
            if (column is DateColumn) return "PDate";
            if (column is DropDownColumn) return "PEnum";
            if (column is CheckBoxColumn) return "PBool";
            return "PValue";
        }

        void ShowPanel()
        {
            Column column = SelectedColumn;
            string panel = column == null ? "PValue" : PanelOf(column);
            Form.PValue.IsVisible = panel == "PValue";
            Form.PNumber.IsVisible = panel == "PNumber";
            Form.PDate.IsVisible = panel == "PDate";
            Form.PEnum.IsVisible = panel == "PEnum";
            Form.PBool.IsVisible = panel == "PBool";
            Form.PDateTime.IsVisible = panel == "PDateTime";
            Form.EnumValue.Items.Clear();
            DropDownColumn dropDown = column as DropDownColumn;
            if (dropDown != null)
            {
                foreach (ListItem item in dropDown.Items)
                {
                    Form.EnumValue.Items.Add(new ListItem { Text = item.Text, Value = item.Value });
                }
            }
        }

        /// <summary>
        /// 上次筛选的值(同一种面板时)：是否以 "0" 为是，日期时间以空格分开日期与时间
        /// </summary>
        void LoadLastValues()
        {
            string filterType = PageParams.GetValue<string>("FilterType", string.Empty);
            string value1 = PageParams.GetValue<string>("ScreeningValue1", string.Empty);
            string value2 = PageParams.GetValue<string>("ScreeningValue2", string.Empty);
            Column column = SelectedColumn;
            if (column == null || PanelOf(column) != filterType) return;
            switch (filterType)
            {
                case "PValue":
                    Form.Value.Text = value1;
                    break;
                case "PNumber":
                    Form.NumberValue1.Text = value1;
                    Form.NumberValue2.Text = value2;
                    break;
                case "PDate":
                    Form.StartDate.Text = value1;
                    Form.EndDate.Text = value2;
                    break;
                case "PEnum":
                    int index;
                    if (int.TryParse(value1, out index) && index < Form.EnumValue.Items.Count) Form.EnumValue.SelectedIndex = index;
                    break;
                case "PBool":
                    Form.TrueCheck.IsChecked = value1 == "0";
                    break;
                case "PDateTime":
                    string[] start = value1.Split(' ');
                    string[] end = value2.Split(' ');
                    Form.StartDateTime.Text = start[0];
                    Form.StartTime.Text = start.Length > 1 ? start[1] : string.Empty;
                    Form.EndDateTime.Text = end[0];
                    Form.EndTime.Text = end.Length > 1 ? end[1] : string.Empty;
                    break;
            }
        }

        internal void DoColumnsChange(object sender, EventArgs e)
        {
            ShowPanel();
        }

        /// <summary>
        /// 确定：按所选列与面板的值筛选目标表格，再关闭(调用方在 Ok 中记下本次筛选)
        /// </summary>
        internal void DoScreen(object sender, EventArgs e)
        {
            Column column = SelectedColumn;
            if (column == null) return;
            string dataField = column.DataField;
            switch (PanelOf(column))
            {
                case "PNumber":
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Range, null, Form.NumberValue1.Text, Form.NumberValue2.Text);
                    break;
                case "PDate":
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Range, null, Form.StartDate.Text, Form.EndDate.Text);
                    break;
                case "PDateTime":
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Range, null,
                        (Form.StartDateTime.Text + " " + Form.StartTime.Text).Trim(), (Form.EndDateTime.Text + " " + Form.EndTime.Text).Trim());
                    break;
                case "PEnum":
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Equals, Convert.ToString(Form.EnumValue.Value), null, null);
                    break;
                case "PBool":
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Equals, Form.TrueCheck.IsChecked ? "1" : "0", null, null);
                    break;
                default:
                    TargetGrid.Screen(dataField, Galbenia.Web.Script.DataFilterType.Like, Form.Value.Text, null, null);
                    break;
            }
            Form.DoOk();
        }

        public ScreeningAction(ScreeningForm form)
            : base(form)
        {
        }

        public ScreeningAction()
        {
        }

        protected override ScreeningForm CreateForm()
        {
            return GamlReader.LoadForm<ScreeningForm>("Other/Screening.gaml");
        }
    }
}
