/*
 * Defines a per-branch report of sales SKU, stock SKU, sell-through percent and rank, with data
 * from the "BranchSkuPercent" procedure. The column definitions are appended to the grid. Once the
 * grid loads, the visible columns are cut down to the branch column. Before each refresh, every
 * column is made visible again and zeros show as blank. The chart offers branch on the X axis and
 * the two SKU counts on Y, and the containsstop query box starts checked.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using CarpaServer.Report.Proxy;
using DalreMex.Base;
using DalreMex.SysUtils;

namespace CarpaClient.Report
{
    public class BranchSkuPercentAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();

            // Column trimming waits for the grid's Loaded event.
            this.Grid.Loaded += Grid_Loaded;
        }

        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Names are wrapped in commas so IndexOf matches whole names only: "branchid" matches
            // ",branchid," but a field such as "subbranchid" would not.
            var groupFields = ",branchid,";

            // sender is assumed to be a DrpGrid; for any other grid the cast gives null and the
            // next line throws.
            var grid = sender as Controls.DrpGrid;
            grid.ClearVisibleColumns();
            foreach (var column in grid.Columns)
            {
                // Only XWBaseInfoColumn columns listed in groupFields stay visible, which here
                // leaves just the branchid column.
                if (column is XWBaseInfoColumn
                    && groupFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        protected override string DataProcName
        {
            get
            {
                return "BranchSkuPercent";
            }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The first entry is a base-info column on branchid shown under two captions from
            // bcusercode and bcfullname. The number columns follow, and only salesku has
            // NumberType.Group set.
            var columns = new List<TorvoDexColumnBase>
            {
                new TorvoDexColumnBase
                {
                    TypeName = "bctype",
                    DataField = "branchid",
                    DisplayCaptions = "机构编号,机构名称",
                    DisplayFields = "bcusercode,bcfullname",
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString(),
                },
                new TorvoDexColumnBase
                {
                    Caption = "销售sku",
                    DataField = "salesku",
                    TypeName = "qty",
                    NumberType = NumberType.Group,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    Caption = "库存sku",
                    DataField = "stocksku",
                    TypeName = "qty" ,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    Caption = "动销比%",
                    DataField = "dynamicpercent",
                    DecimalScale =2,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    Caption = "排名",
                    DataField = "levelorder",
                    DecimalScale = AppUtils.Pub_Qty,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                }
            };

            // The definitions are handed to FzDrpGridUtils.AppendColumnByUser rather than added to
            // the grid directly.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }
        /// <summary>
        /// Before every refresh, all columns become visible again, undoing the Loaded trimming, and
        /// number columns display empty instead of 0.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as Controls.DrpGrid).ClearVisibleColumns();
            foreach (var col in grid.Columns)
            {
                if (col is NumberColumn)
                    (col as NumberColumn).DisplayEmptyForZero = true;

                (grid as Controls.DrpGrid).AddVisibleColumn(col.DataField);
            }
        }

        public override void InitChartXSelectorItems(Galbenia.Windows.Controls.DropDownEdit selector)
        {
            // Branch is the only X-axis choice: key branchid with display field bcfullname, and it
            // is preselected at index 0.
            IHashObject data1 = new HashObject("text,key,showfield".Split(','), new object[] { "机构", "branchid", "bcfullname" });
            var listShop = new HashObjectList();
            listShop.Add(data1);
            selector.DataSource = listShop;
            selector.SelectedIndex = 0;
        }

        public override void InitChartYSelectorItems(XWGrid grid)
        {
            IHashObject data1 = new HashObject("text,key,Checked".Split(','), new object[] { "销售Sku", "salesku", false });
            IHashObject data2 = new HashObject("text,key,Checked".Split(','), new object[] { "库存Sku", "stocksku", false });

            var list = new HashObjectList();
            list.Add(data1);
            list.Add(data2);
            grid.DataSource = list;
            // DefaultRowCount follows the list size, here 2; both Y series start unchecked.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }

        /// <summary>
        /// Checks containsstop by default; the lookup throws if the key is missing, and the cast
        /// throws if the control is not a Galbenia CheckBox.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            ((Galbenia.Windows.Controls.CheckBox)queryControlDict["containsstop"]).IsChecked = true;
        }
    }
}
