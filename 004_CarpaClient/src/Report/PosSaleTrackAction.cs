/*
 * Sets up a sales-progress report grid that compares sold and stocked quantities per product and
 * colour, with size-expanded quantity columns and a sales-to-stock ratio. The column definitions
 * are handed to FzDrpGridUtils, which merges them with the user's preferences. Two grid events
 * shape each binding. Before data arrives, size columns are marked for cell merging. After
 * binding, only the sale and stock variants of the distributing columns stay visible. The chart
 * overrides offer product as the single X axis and the two quantities as the Y series.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using System.Windows;
using DalreMex.SysUtils;
using System.Windows.Browser;
using System.Collections.Generic;

namespace CarpaClient.Report
{
    /// <summary>
    /// 销售进度表
    /// </summary>
    public class PosSaleTrackAction : ReportTemplateAction
    {
        private string rePlaceText = string.Empty;

        /// <summary>
        /// The base setup runs before the handlers are attached. Each call adds another
        /// subscription to both events, so this should run only once per instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Grid.BeforeDataBind += Grid_BeforeDataBind;
            Grid.AfterDataBind += Grid_AfterDataBind; 
        }

        /// <summary>
        /// Merging is switched on only for visible columns whose name contains "$", and only when
        /// rows exist. Every other column has merging reset to off, so a setting from an earlier
        /// binding never lingers.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            string columnName = "";
 
            int rowCount = Grid.DataSource.Count;//行数
            foreach (Column column in Grid.Columns)
            {
                columnName += "," + column.ColumnName;
                //如果是可见列，并且配码横向显示，并且有行数据，则合并显示行
                if (column.IsVisible && column.ColumnName.Contains("$") && rowCount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }

            // The default row count follows the bound data: 12 rows give 12, and an empty source
            // gives 0.
            Grid.DefaultRowCount = (rowCount == 0) ? 0 : rowCount;
        }
        /// <summary>
        /// 注册Grid刷新数据后的事件处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            // This text is matched by substring search, so a name part counts as kept if it occurs
            // anywhere in it.
            string visibleColumns = "saleqty,stockqty";
           
            (sender as DrpGrid).ClearVisibleDisColumns();

            foreach (Column column in Grid.Columns)
            {
                // Columns without a DataField are skipped, because the split below needs a field
                // name.
                if (column.DataField == null) 
                    continue;
 
                // Only distributing fields are changed here. All other columns keep whatever
                // visibility they already had.
                if (!IsDistributingField(column.DataField)) continue;

                //去掉配码数据列
                column.IsVisible = visibleColumns.IndexOf(column.DataField.Split('_')[3]) >= 0;

                // Suppose a field's fourth '_'-separated part is "stockqty". IndexOf finds it, so
                // the column stays visible and is registered with the grid. A column whose part is
                // absent from the list is hidden and not registered.
                if (column.IsVisible)
                    (sender as DrpGrid).AddVisibleColumns(column.DataField, true);
            }
        }

        protected override string DataProcName
        {
            get
            {
                // This override supplies the report's data procedure name to the base template.
                return "FZPosSaleTrac";
            }
        }
        /// <summary>
        /// 根据用户偏好设置动态添加Grid的列
        /// </summary>
        /// <param name="grid"></param>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // These are the default columns: product, colour, a size group holding sale and stock
            // quantity, and the ratio. AppendColumnByUser applies the user's preferences to them.
            List<TorvoDexColumnBase> fzDrpColumns = new List<TorvoDexColumnBase>
            {
                new TorvoDexColumnBase
                {
                    // The product column binds ptypeid and shows pusercode and pfullname, with
                    // captions listed in the same order.
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayCaptions = "商品编号,商品名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString(),
                },
                new TorvoDexColumnBase
                {
                    TypeName = "pctype",
                    DataField = "colorid",
                    DisplayFields = "pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    Caption = "尺码",
                    ColumnName = "DistributingExpand",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase>
                    {
                        new TorvoDexColumnBase
                        {
                            // Sale quantity rounds with Digits_QtyRound, while stock quantity uses
                            // Digits_TotalRound.
                            Caption = "销售数量",
                            DataField = "saleqty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        },
                        new TorvoDexColumnBase
                        {
                            Caption = "库存数量",
                            DataField = "stockqty",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_TotalRound,
                            IsVisible = true,
                            ColumnType = typeof(XWNumberColumn).ToString()
                        }
                    } 
                },
                 new TorvoDexColumnBase
                 {
                     Caption = "销存比",
                     DataField = "ssPercent",
                     DecimalScale = 2,
                     RoundMode = DataDigits.Digits_TotalRound,
                     IsVisible = true,
                     ColumnType = typeof(XWNumberColumn).ToString()
                 }
            };
            //处理偏好设置数据
            FzDrpGridUtils.AppendColumnByUser(grid, fzDrpColumns);
        }

         
        /// <summary>
        /// 表格刷新前的处理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queryParams"></param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            // The visible-column list was cleared first, so it rebuilds from the current columns
            // on every refresh. Each number column also shows blank instead of zero.
            foreach (Column c in grid.Columns)
            {
                //数字列为零时显示为空
                if (c is NumberColumn) (c as NumberColumn).DisplayEmptyForZero = true;

                if (c.IsVisible) (grid as DrpGrid).AddVisibleColumn(c.DataField);
            }
        }

        public override void InitChartXSelectorItems(DropDownEdit selector)
        {
            // Product is the only X-axis choice. It is keyed by ptypeid and labelled from
            // pfullname.
            IHashObject iho1 = new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" });
            HashObjectList iholist = new HashObjectList();
            iholist.Add(iho1);
            selector.DataSource = iholist;
            // Index 0 preselects that single entry.
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// 销售和库存对比
        /// </summary>
        /// <param name="grid"></param>
        public override void InitChartYSelectorItems(XWGrid grid)
        {
            // Both Y series start unchecked, so neither is drawn until one is selected.
            IHashObject iho1 = new HashObject(new string[] {"text", "key", "Checked" }, new object[] { "销售数量", "saleqty", false });
            IHashObject iho2 = new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "库存数量", "stockqty", false });
            HashObjectList iholist = new HashObjectList();
            iholist.Add(iho1);
            iholist.Add(iho2);
            grid.DataSource = iholist;
            // The conditional yields the list count either way, which here gives two rows.
            grid.DefaultRowCount = iholist.Count > 0 ? iholist.Count : 0;
        }
    }
    
}
