/*
 * Builds a stock-age report on top of ReportTemplateAction. It names the data procedure, defines
 * the grid columns and fills the chart axis selectors. Initialize wires three handlers. On form
 * load, a button that opens StockAgeConfigAction is added to the ActionBtnList panel. Around each
 * data bind, BeforeDataBind sets cell merging and the row count, and AfterDataBind shows only the
 * distributing columns whose unit is qty, total or retailtotal, the same three fields as the
 * children of the "库龄间隔" group in InitRptGridColumns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;

using CarpaClient.SysUtils;
using CarpaClient.Controls;

namespace CarpaClient.Report
{
    public class RetailPriceChangeAction : ReportTemplateAction
    {
        /// <summary>
        /// Attaches the grid's before and after bind handlers and the form's Loaded handler after
        /// the base setup has run.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ((DataGrid)Grid).BeforeDataBind += Grid_BeforeDataBind;
            ((DataGrid)Grid).AfterDataBind += Grid_AfterDataBind;
            this.Form.Loaded += Form_Loaded;
        }

        void Form_Loaded(object sender, EventArgs e)
        {
            // The panel is made visible so the button added below can be seen.
            var actionBtnList = this.Form.FindControl<HPanel>("ActionBtnList"); //本动作窗口动态增加代码
            ((PanelBase)actionBtnList).IsVisible = true;
            //库龄区间
            var stockAgeConfigBtn = new Button { Name = "stockAgeConfig", Text = "库龄区间" };
            stockAgeConfigBtn.Click += btn_Click;
            actionBtnList.Items.Add(stockAgeConfigBtn);
        }

        void btn_Click(object sender, EventArgs e)
        {
            var action = new StockAgeConfigAction();
            // Opens the stock age interval settings as a modal dialog.
            action.ExecuteModal();
        }

        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The data source is cast to ICollection. Its row count drives both the merging choice
            // and the row count below.
            int tableCount = ((System.Collections.ICollection)((DataGrid)Grid).DataSource).Count;

            foreach(var column in ((DataGrid)Grid).Columns)
            {
                // Merging is on only for visible columns whose name contains "$", and only when
                // there are rows. Every column is reset on each bind, so no setting from an
                // earlier bind is left behind.
                if(column.IsVisible && column.ColumnName.Contains("$") && tableCount != 0)
                    column.AutoMerge = true;
                else column.AutoMerge = false;
            }
            ((DataGrid)Grid).DefaultRowCount = tableCount == 0 ? 0 : tableCount;
        }

        /// <summary>
        /// Runs after each bind. It rebuilds the grid's list of visible distributing columns from
        /// scratch.
        /// </summary>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            var queryDisUnit = "qty,total,retailtotal";
            (sender as DrpGrid).ClearVisibleDisColumns();
            foreach (Column column in ((DataGrid)Grid).Columns)
            {
                // Columns without a DataField are skipped and keep their current visibility.
                if (column.DataField == null)
                {
                }
                else if (IsDistributingField(column.DataField))
                {
                    // The unit is the fourth underscore-separated part of the field name, so these
                    // fields need at least four parts. This is a substring search. For
                    // "a_b_c_total", "total" is found at index 4 and the column is shown. A unit
                    // such as "price" gives -1 and hides the column.
                    column.IsVisible = queryDisUnit.IndexOf(column.DataField.Split('_')[3]) >= 0;
                    if (column.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(column.DataField, true);
                }
            }
        }

        protected override string DataProcName
        {
            get
            {
                return "StockAgeAnalyse";
            }
        }

        /// <summary>
        /// Lists the product, average age and price columns, plus a "库龄间隔" group with quantity,
        /// cost total and retail total children.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>()
                                                 {                                  
                                                  new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid",DisplayFields="pusercode,pfullname",ColumnName="ptypeid",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                                                  new TorvoDexColumnBase(){Caption="平均库龄",DataField="stockageavg",TypeName="qty",RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                                                  new TorvoDexColumnBase()
                                                      {
                                                          Caption = "库龄间隔", ColumnName = "DistributingExpand", IsVisible = true, ColumnType = typeof(Column).ToString(),
                                                          Children = new List<TorvoDexColumnBase>()
                                                              {
                                                                  new TorvoDexColumnBase() { Caption = "库存数量", DataField = "qty",  TypeName="qty",RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                                  new TorvoDexColumnBase() { Caption = "库存金额", DataField = "total", TypeName="total", DecimalScale = AppUtils.Pub_Total, RoundMode = DalreMex.AppUtils.DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                                  new TorvoDexColumnBase() { Caption = "零售金额", DataField = "retailtotal", TypeName="total", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                              }
                                                      },
                                                   new TorvoDexColumnBase(){Caption="库存均价",DataField="price",TypeName="price",RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                                                   new TorvoDexColumnBase(){Caption="零售价",DataField="retailprice",TypeName="price",RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                                                 };
            // Hands the column list to FzDrpGridUtils.AppendColumnByUser to add to the grid.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }

        /// <summary>
        /// Before each refresh, every column's field is added to a fresh visible list. Number
        /// columns show blank instead of zero.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            foreach (var column in ((DataGrid)grid).Columns)
            {
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                (grid as DrpGrid).AddVisibleColumn(column.DataField);
            }
        }


        public override void InitChartXSelectorItems(global::Galbenia.Windows.Controls.DropDownEdit selector)
        {
            // The only X item charts by product, keyed on ptypeid and labelled with pfullname. It
            // is selected at index 0.
            var itemXpType = new HashObject(new string[] { "text", "key", "showfield" }, "商品", "ptypeid", "pfullname");
            var list = new HashObjectList() { itemXpType };
            selector.DataSource = list;
            selector.SelectedIndex = 0;
        }

        public override void InitChartYSelectorItems(XWGrid grid)
        {
            var items = new HashObject(new string[] { "text", "key", "Checked" }, "销售Sku", "salesku", false);
            var items1 = new HashObject(new string[] { "text", "key", "Checked" }, "库存Sku", "stocksku", false);
            var list = new HashObjectList();
            list.Add(items);
            list.Add(items1);
            grid.DataSource = list;
            // With two items, two rows are shown, and both items start unchecked.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }

        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // This class adds no checks on the query values, so every query passes.
            return true;
        }
    }
}
