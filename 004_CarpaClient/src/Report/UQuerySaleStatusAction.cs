/*
 * Sets up the sale-status report grid on top of ReportTemplateAction. InitRptGridColumns declares
 * lookup columns for customer, branch, three product-category levels, product, eight assist
 * fields, color and size, followed by quantity, amount, price and share columns, and passes them
 * to FzDrpGridUtils.AppendColumnByUser. Before each refresh, SetRptGridBeforeRefresh reads the
 * selected list and detail fields from the query parameters and shows only the columns named
 * there. It also reveals as many product-category levels as categories were picked.
 * Grid_BeforeDataBind turns cell merging on for visible "$" columns, but only when there are rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaClient.Common;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.SaleSystem;

namespace CarpaClient.Report
{
    public class UQuerySaleStatusAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Recomputes AutoMerge for every column on each bind, so a column merged for one result
        /// set does not stay merged for the next. With an empty data source, every column is set to
        /// not merge.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int count = Grid.DataSource.Count;
            foreach (Column item in Grid.Columns)
            {
                // Merging needs all three conditions: the column is visible, its ColumnName
                // contains "$", and the data source has at least one row.
                if (item.IsVisible && item.ColumnName.Contains("$") && count != 0)
                {
                    item.AutoMerge = true;
                }
                else
                {
                    item.AutoMerge = false;
                }
            }
            // Sets the default row count to the data source count, so an empty result gives zero
            // placeholder rows.
            Grid.DefaultRowCount = count == 0 ? 0 : count;

        }

        /// <summary>
        /// Only the lookup (XWBaseInfoColumn) entries carry a ColumnName, TypeName and
        /// DisplayFields pair. The numeric and percent entries rely on Caption and DataField alone.
        /// Only the sales-quantity column takes its DecimalScale and RoundMode from DataDigits.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            
            List<TorvoDexColumnBase> data = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase { TypeName="btype", DataField = "btypeid", DisplayCaptions = "客户编号,客户名称", DisplayFields = "busercode,bfullname", ColumnName="btype",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="bctype", DataField = "branchid", DisplayCaptions = "机构编号,机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName="bctype",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "ptypeid1", DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname", ColumnName="ptypeid1",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "ptypeid2", DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname", ColumnName="ptypeid2",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "ptypeid3", DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname", ColumnName="ptypeid3",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "ptypeid", DisplayCaptions = "商品编号,商品名称", DisplayFields = "pusercode,pfullname", ColumnName="ptypeid",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist1", DisplayFields = "assist1", ColumnName="assist1",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist2", DisplayFields = "assist2", ColumnName="assist2",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist3", DisplayFields = "assist3", ColumnName="assist3",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist4", DisplayFields = "assist4", ColumnName="assist4",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist5", DisplayFields = "assist5", ColumnName="assist5",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist6", DisplayFields = "assist6", ColumnName="assist6",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist7", DisplayFields = "assist7", ColumnName="assist7",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="ptype", DataField = "assist8", DisplayFields = "assist8", ColumnName="assist8",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
    
                new TorvoDexColumnBase { TypeName="pctype", DataField = "colorid", DisplayFields = "pcusercode,pcfullname", ColumnName="colorid",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { TypeName="pstype", DataField = "sizeid", DisplayFields = "psusercode,psfullname", ColumnName="sizeid",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { Caption="销售数量", DataField = "saleqty", DecimalScale = DalreMex.AppUtils.DataDigits.Digits_Qty, TypeName="qty", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible=true, ColumnType = typeof(NumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="销售金额", DataField = "saleTotal", TypeName="total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="销售均价", DataField = "salePrice", TypeName="price",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="税额", DataField = "taxTotal",TypeName="total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="含税单价", DataField = "taxprice",TypeName="price",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="抽成额", DataField = "ccTotal",TypeName="total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="价税合计", DataField = "price_taxTotal",TypeName="total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="参考金额", DataField = "retailTotal",TypeName="total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption="销售量比重", DataField = "xslbz",IsVisible=true, ColumnType = typeof(PercentColumn).ToString() },                
                new TorvoDexColumnBase { Caption="价税合计比重", DataField = "jshjbz",IsVisible=true, ColumnType = typeof(PercentColumn).ToString() }
            };
            // The list is handed over whole; which of these columns actually end up on the grid is
            // decided inside AppendColumnByUser.
            FzDrpGridUtils.AppendColumnByUser(grid, data);
        }
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject statFields = new HashObject();

        }
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            base.InitChartYSelectorItems(grid, queryParams);
        }
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            return base.CreateInitQueryValues(PrevQueryParams, timeRange);
        }
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Builds one search string from the list field, the detail field and a fixed
            // "ptypeid". For example, "btypeid" and "colorid" give "btypeid,coloridptypeid", and
            // "btypeid" with an empty detail field gives "btypeid,ptypeid". Because "ptypeid" is
            // always appended, the product column is always shown.
            string index = queryParams.GetValue<string>("dlistfield", "");
            // The comma is inserted only when a list field exists, so an empty list field gives no
            // leading comma.
            string subIndex = string.IsNullOrEmpty(index) ? "" : ",";
            index = string.Format("{0}{1}{2}{3}", index,subIndex, queryParams.GetValue<string>("ddistdetailfield", ""), "ptypeid");

            foreach (var item in grid.Columns)
            {
                // Matching is by substring, not by comma-separated token. A lowercased, trimmed
                // DataField matches wherever it occurs in the string, so a field name that forms
                // part of a longer listed name also becomes visible.
                if (index.IndexOf(item.DataField.ToLower().Trim()) >= 0)
                {
                    // Lookup columns change visibility through the base class's
                    // ChangeRptGridColumnVisibleState. Every other column has IsVisible set
                    // directly.
                    if (item is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(item.DataField, true);
                    else
                        item.IsVisible = true;
                }
                else
                {
                    if (item is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(item.DataField, false);
                    else
                        item.IsVisible = false;
                }
                //商品类别自动加载
                if (index.IndexOf("ptypecategory") != -1)
                {
                    // Empty entries are dropped, so "a,,b" counts as two categories.
                    string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Only "ptypeid1", "ptypeid2" and "ptypeid3" are exactly 8 characters long.
                    // The bare "ptypeid" column (7 characters) is skipped here.
                    if (item.DataField.IndexOf("ptypeid") != -1 && item.DataField.Length == 8)
                    {
                        // When no category is selected, the level count falls back to 1, so at
                        // least level 1 is shown.
                        int ptypecategoryCount = ptypecategory.Length == 0 ? 1 : ptypecategory.Length;//商品类别的级数
                        // Character 7 is the level digit. For example, with "ptypecategory" set to
                        // "a,b" the count is 2: "ptypeid1" (1 <= 2) and "ptypeid2" are shown,
                        // while "ptypeid3" keeps whatever the plain match decided.
                        if (Convert.ToInt32((item.DataField.Substring(7, 1))) <= ptypecategoryCount)
                            ChangeRptGridColumnVisibleState(item.DataField, true);
                    }
                }
            }
        }
    }
}
