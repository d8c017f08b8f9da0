/*
 * Builds the column definitions for a goods bill's detail grid, one factory method per field, each
 * returning a newly configured column that the caller adds to a grid. Read-only informational
 * fields become TextColumn or XWNumberColumn instances with no event wiring. The editable
 * quantity, price, amount and tax fields become GraspExpressionTextColumn instances whose Change,
 * LostFocus and double-click events go to handlers of BillColumns such as DoChange and
 * column_LostFocus. Decimal places come from DitDefInfo, and a few switches come from SysCon and
 * SysData, read each time a method runs. The methods ending in Vis reuse a base factory with
 * visibility off by default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using System.Collections.Generic;
using CarpaClient.Bill;
using CarpaClient.Custom;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : Carpa.Net.WebServiceProxy {

        #region BillColumns

        /// <summary>
        /// 来自XPoint单据列状态初始化辅助类。
        /// </summary>
        /// <remarks>
        /// 增加BillCols命名空间，用于扩展批量定义各种用于单据的Carpa Datagrid的Columns。
        /// 因为单据列的情况很多，所以用这个扩展提供较为全面的结构体，方便各业务单据中扩展。
        /// 基于这个原因快速封装了与单据相关的DataGird列，并且统一了布局。
        /// </remarks>
        public partial class BillColumns : IDisposable {
            #region Second Columns

            #region 数量2_SecQTY2
            /// <summary>
            /// 数量2列
            /// </summary>
            public Column BillSecQTY2Column(string caption = "辅助数量2", string datafield = "secqty2",
                bool isVisible = true, bool isReadOnly = false) {
                // Editable secondary-quantity column with a range of plus or minus one billion,
                // DitDefInfo.DitQty decimal places and summary kind Total. IsTabStop is the
                // inverse of SysCon.SysSecQtyNotFocus, so when that setting is true, tabbing skips
                // this column. The setting is read once here, so a later change affects only
                // columns built afterwards.
                var column = new GraspExpressionTextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = new DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    DecimalScale = DitDefInfo.DitQty,
                    IsVisible = isVisible,
                    AllowSort = false,
                    IsTabStop = !SysCon.SysSecQtyNotFocus
                };
                // Display text comes from ColumnSecQtyGetDispalyText. Like every handler
                // subscribed in this file, the delegate keeps this BillColumns instance reachable
                // for as long as the column lives.
                column.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(ColumnSecQtyGetDispalyText);

                // Edits go to SecColumnChange, not to the DoChange used by the main quantity,
                // price and amount columns, so secondary quantities follow their own change path.
                column.Change += new EventHandler<ColumnChangeEventArgs>(SecColumnChange);
                return column;
            }
            #endregion

            #region 数量2_SecQTY2_ColumnVis
            /// <summary>
            /// 数量2列
            /// </summary>

            public Column BillSecQTY2ColumnVis(bool isVisible = false, bool isReadOnly = true) {
                // Hidden variant that forwards only isVisible, so caption, data field "secqty2",
                // read-only state and the handlers all come from BillSecQTY2Column. With the
                // default false, the column is built and wired like the visible one but not shown.
                return BillSecQTY2Column(isVisible: isVisible);
            }
            #endregion
            #endregion

            #region Logic First

            #region State_PSTUTAS
            /// <summary>
            /// 状态列
            /// </summary>
            public Column BillStateColumn(string caption = "状态", string datafield = "pstutas",
                bool isVisible = true, bool isReadOnly = true) {
                // Read-only text column for the row status field. Like the other text columns in
                // this region, it is 120 wide, caps input at 100 characters and has no handlers,
                // so it only displays what the row data holds.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 条码_UBarCode
            /// <summary>
            /// 条码列
            /// </summary>
            public Column BillBarCodeColumn(string caption = "条码", string datafield = "ubarcode",
                bool isVisible = true, bool isReadOnly = true) {
                // Same text-column shape as BillStateColumn, bound to "ubarcode"; only the caption
                // and field differ.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 商品单位_UCODE
            /// <summary>
            /// 商品单位列
            /// </summary>
            public Column BillUCodeColumn(string caption = "商品单位", string datafield = "unit",
                bool isVisible = false, bool isReadOnly = true) {
                // Unit text column bound to "unit", hidden by default but still bound to that
                // field.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 辅助单位_UNIT2
            /// <summary>
            /// 辅助单位列
            /// </summary>
            public Column BillUNIT2Column(string caption = "辅助单位", string datafield = "unit2",
                bool isVisible = true, bool isReadOnly = true) {
                // Auxiliary unit text column bound to "unit2", visible by default, unlike the unit
                // column above.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 单位关系_URate
            /// <summary>
            /// 单位关系列
            /// </summary>
            public Column BillURateColumn(string caption = "单位关系", string datafield = "urate",
                bool isVisible = false, bool isReadOnly = true) {
                // Unit relation column bound to "urate", hidden and read-only by default, so the
                // value is shown as text and cannot be edited here.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 零成本_ZEROCOSTPRICE
            /// <summary>
            /// 零成本
            /// </summary>
            public Column BillZeroPriceColumn(string caption = "零成本", string datafield = "zerocostprice",
                bool isVisible = false, bool isReadOnly = true) {
                // XWNumberColumn for the zero-cost value. No DecimalScale, range or summary is
                // set, so these come from XWNumberColumn's own defaults, and no events are wired.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion



            #region 促销单号_PromoVchcode
            /// <summary>
            /// 促销单号列
            /// </summary>
            public Column BillPromoVchcodeColumn(string caption = "促销单号", string datafield = "promovchcode",
                bool isVisible = false, bool isReadOnly = true) {
                // Promotion bill number column bound to "promovchcode", configured the same
                // minimal way as BillZeroPriceColumn: hidden and read-only by default, with no
                // handlers.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 会员卡ID_VipCardId
            /// <summary>
            /// 会员卡ID
            /// </summary>
            public Column BillVipCardIdColumn(string caption = "会员卡ID", string datafield = "vipcardid",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "vipcardid", with the same minimal
                // settings as the other XWNumberColumn fields.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                };
            }
            #endregion

            #region 定单号_OrderCode
            /// <summary>
            /// 定单号
            /// </summary>
            public Column BillOrderCodeColumn(string caption = "定单号", string datafield = "ordercode",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "ordercode", with no handlers.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 定单号_OrderDlyCode
            /// <summary>
            /// 定单号_OrderDlyCode
            /// </summary>
            public Column BillOrderDlyCodeColumn(string caption = "定单DLYORDER", string datafield = "orderdlycode",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "orderdlycode"; its default caption
                // contains the field name rather than a plain label.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 定单号_OrderVchtype
            /// <summary>
            /// 定单号_OrderVchtype
            /// </summary>
            public Column BillOrderVchtypeColumn(string caption = "定单OrderVchtype", string datafield = "ordervchtype",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "ordervchtype"; like the column above,
                // its caption contains the field name.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 批次_GOODSNO
            /// <summary>
            /// 批次_GoodsNo 
            /// </summary>
            public Column BillGoodsNoColumn(string caption = "批次", string datafield = "goodsno",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only batch column bound to "goodsno", built as an XWNumberColumn
                // like the order fields.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                };
            }
            #endregion

            #region 红冲_ROWFONTCOLOR
            /// <summary>
            /// 红冲
            /// </summary>
            public Column BillREDColumn(string caption = "红冲", string datafield = "rowfontcolor",
                bool isVisible = false, bool isReadOnly = true) {
                // Text column bound to "rowfontcolor" under the red-reversal caption. It is hidden
                // by default, so the field stays bound to the row without being shown.
                return new Galbenia.Windows.Controls.TextColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 单据DLYORDER_DLYORDER
            /// <summary>
            /// 单据DLYORDER_DLYORDER
            /// </summary>
            public Column BillDlyOrderColumn(string caption = "单据DLYORDER", string datafield = "dlyorder",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "dlyorder", with no handlers.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                };
            }
            #endregion

            #region 商品属性_PTYPETYPE
            /// <summary>
            /// 商品属性_PTYPETYPE
            /// </summary>
            public Column BillPtypeTypeColumn(string caption = "商品属性", string datafield = "ptypetype",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "ptypetype", the goods attribute field.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 单据BillOrder_BillOrder
            /// <summary>
            /// 单据BillOrder_BillOrder
            /// </summary>
            public Column BillOrderColumn(string caption = "单据BillOrder", string datafield = "billorder",
                bool isVisible = false, bool isReadOnly = true) {
                // Hidden, read-only number column bound to "billorder", the last of the
                // informational columns.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    Width = new System.Windows.Controls.DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion
            #endregion


            #region Third Columns

            #region 数量_QTY
            /// <summary>
            /// 数量列
            /// </summary>
            public Column QtyColumn(string caption = "数量", string datafield = "qty",
                bool isVisible = true, bool isReadOnly = false, bool isFormulaColumn = true) {
                // Main quantity column: DitDefInfo.DitQty decimal places, range plus or minus
                // 1,000,000,000, TypeName "qty" and summary kind Total. Its Change and LostFocus
                // handlers are the same DoChange and column_LostFocus used by the price and amount
                // columns below, so edits here go through the same change path.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                // Handlers are subscribed after construction. Each call builds a new column, so
                // each column gets one subscription per handler.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                // Double-click goes to DoQtyDoubleClick. The PG quantity variants use
                // DoDetailCodeDoubleClick or DoDetailCodeMangeDoubleClick instead.
                column.DoubleClick += new EventHandler(DoQtyDoubleClick);
                column.LostFocus += new EventHandler(column_LostFocus);
                // Set after the initializer from the isFormulaColumn argument, which is true by
                // default.
                column.IsFormulaColumn = isFormulaColumn;
                // Fifteen field names assigned to notAddField. The same list is repeated literally
                // in PGQtyColumn, PGSaleQtyColumn and TotalColumn, so any change to it must be
                // made in each copy.
                column.notAddField = new List<string>
                {
                    "qty", "price", "total", "discount", "discountprice", "discounttotal", "taxrate", 
                    "taxtotal", "hantaxprice", "hantaxtotal", "feetotal", "retailprice", "retailtotal", "xw_dsf9", "xw_dsf10"
                };
                return column;
            }
            #endregion

            #region 副单位数量_SideQty
            /// <summary>
            /// 副单位数量Columni
            /// </summary>
            public Column SideQtyColumn(string caption = "副单位数量", string datafield = "sideqty",
                bool isVisible = true, bool isReadOnly = false) {
                // Same numeric settings as QtyColumn, but with no double-click or LostFocus
                // handler and no formula settings.
                GraspExpressionTextColumn column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                // Visibility is overwritten here, after the initializer: the column is shown only
                // when SysData.TraDevVersion equals 1, whatever isVisible was passed. For example,
                // TraDevVersion 2 gives IsVisible false even with the default isVisible true.
                column.IsVisible = SysData.TraDevVersion == 1 ? true : false;
                // Edits go to SideQtyChange below instead of DoChange.
                column.Change += new EventHandler<ColumnChangeEventArgs>(SideQtyChange);
                return column;
            }
            /// <summary>
            /// Change handler for the side-quantity column. It works on the grid's currently
            /// selected row, not on a row identified by the event arguments.
            /// </summary>
            public void SideQtyChange(object sender, ColumnChangeEventArgs e) {
                // CustomHelper.RemoveTag receives the sender and event arguments first, before the
                // row is written back to the grid.
                CustomHelper.RemoveTag(sender, e);

                // The grid is reached through the column that raised the event, so this handler
                // serves whichever grid the column was added to.
                var dg = e.Column.OwningGrid;
                // Passes the selected row's data back to the grid's ModifyRowData at the selected
                // index, with true as the third argument. This is how the edited side quantity
                // reaches that row.
                dg.ModifyRowData(dg.SelectedRowIndex, dg.SelectedRowData, true);
            }
            #endregion




            #region 数量_PGQty
            /// <summary>
            /// 数量列
            /// </summary>
            public Column PGQtyColumn(string caption = "数量", string datafield = "qty",
                bool isVisible = true, bool isReadOnly = false, bool isFormulaColumn = true) {
                // Same numeric settings and Change and LostFocus routing as QtyColumn, but
                // double-click goes to DoDetailCodeDoubleClick.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.DoubleClick += new EventHandler(DoDetailCodeDoubleClick);
                column.LostFocus += new EventHandler(column_LostFocus);
                // The formula flag and notAddField are set only when the bound field is exactly
                // "qty". For another field, such as "pgqty", the isFormulaColumn argument is not
                // applied and the column keeps its type's defaults.
                if (datafield == "qty") {
                    column.IsFormulaColumn = isFormulaColumn;
                    column.notAddField = new List<string>
                    {
                        "qty", "price", "total", "discount", "discountprice", "discounttotal", "taxrate", 
                        "taxtotal", "hantaxprice", "hantaxtotal", "feetotal", "retailprice", "retailtotal", "xw_dsf9", "xw_dsf10"
                    };
                }
                return column;
            }
            #endregion

            #region 数量_PGHolQty
            /// <summary>
            /// PGHolQtyColumn
            /// </summary>
            public Column PGHolQtyColumn(string caption = "数量", string datafield = "qty",
                bool isVisible = true, bool isReadOnly = false) {
                // Whole-number quantity column: NumberType.Int and MinValue 0 restrict entries to
                // non-negative integers up to 1,000,000,000. No DecimalScale or TypeName is set.
                // It has no isFormulaColumn parameter and never sets notAddField.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    NumberType = NumberType.Int,
                    MinValue = 0,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                // Same Change, DoubleClick and LostFocus routing as PGQtyColumn.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.DoubleClick += new EventHandler(DoDetailCodeDoubleClick);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 数量_PGSaleQty
            /// <summary>
            /// PGSaleQtyColumn
            /// </summary>
            public Column PGSaleQtyColumn(string caption = "数量", string datafield = "qty",
                bool isVisible = true, bool isReadOnly = false, bool isFormulaColumn = true) {
                // Starts with the same settings as PGQtyColumn; the two conditional blocks below
                // adjust them by data field.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                // When bound to "pgholinqty", the column is switched after construction to
                // integers with a minimum of 0, replacing the -1,000,000,000 minimum from the
                // initializer, while DecimalScale stays set. For example,
                // PGSaleQtyColumn(datafield: "pgholinqty") gives an Int column with range 0 to
                // 1,000,000,000.
                if (datafield == "pgholinqty") {
                    column.NumberType = Galbenia.Windows.Controls.NumberType.Int;
                    column.MinValue = 0;
                }
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                // Double-click goes to DoDetailCodeMangeDoubleClick; this is the only column in
                // the file wired to it.
                column.DoubleClick += new EventHandler(DoDetailCodeMangeDoubleClick);
                column.LostFocus += new EventHandler(column_LostFocus);
                // As in PGQtyColumn, the formula flag and notAddField are set only for "qty", so a
                // "pgholinqty" column gets neither.
                if (datafield == "qty") {
                    column.IsFormulaColumn = isFormulaColumn;
                    column.notAddField = new List<string>
                    {
                        "qty", "price", "total", "discount", "discountprice", "discounttotal", "taxrate", 
                        "taxtotal", "hantaxprice", "hantaxtotal", "feetotal", "retailprice", "retailtotal", "xw_dsf9", "xw_dsf10"
                    };
                }
                return column;
            }
            #endregion

            #region 单价_Price
            /// <summary>
            /// 单价列
            /// </summary>
            public Column PriceColumn(string caption = "单价", string datafield = "price",
                bool isVisible = true, bool isReadOnly = false) {
                // Unit price column with DitDefInfo.DitPrice decimal places and TypeName "price".
                // No SummaryKind is set, unlike the quantity and amount columns.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "price",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                // The only editable price column here with a double-click handler,
                // DoPriceDoubleClick.
                column.DoubleClick += new EventHandler(DoPriceDoubleClick);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 折后单价_DiscountPrice
            /// <summary>
            /// 折后单价列
            /// </summary>
            public Column DiscountPriceColumn(string caption = "折后单价", string datafield = "discountprice",
                bool isVisible = true, bool isReadOnly = false) {
                // Same settings as PriceColumn but with no double-click handler; edits still go
                // through DoChange and column_LostFocus.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "price",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 含税单价_HanTaxPrice
            /// <summary>
            /// 含税单价
            /// </summary>
            public Column HanTaxePriceColumn(string caption = "含税单价", string datafield = "hantaxprice",
                bool isVisible = true, bool isReadOnly = false) {
                // Tax-inclusive unit price with the same settings and handlers as
                // DiscountPriceColumn, bound to "hantaxprice".
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "price",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 零售价_RETAILPRICE
            /// <summary>
            /// 零售价_RETAILPRICE
            /// </summary>
            public Column BillRetailPriceColumn(string caption = "零售价", string datafield = "retailprice",
                bool isVisible = true, bool isReadOnly = true) {
                // Read-only by default and returned directly as an XWNumberColumn, so no Change or
                // LostFocus handler is attached, even when isReadOnly false is passed.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "price",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
            }
            #endregion

            #region 零售价隐藏列_RETAILPRICE
            /// <summary>
            /// 零售价隐藏列_RETAILPRICE
            /// </summary>
            public Column BillRetailPriceColumnVis(bool isVisible = false, bool isReadOnly = true) {
                // Hidden variant that forwards only isVisible, so field "retailprice" and
                // read-only true come from BillRetailPriceColumn's defaults.
                return BillRetailPriceColumn(isVisible: isVisible);
            }

            #endregion

            #region 成本单价_costPRICE
            /// <summary>
            /// 成本单价_costPRICE
            /// </summary>
            public Column BillCostPriceColumn(string caption = "成本单价", string datafield = "costprice",
                bool isVisible = true, bool isReadOnly = true) {
                // Same as the retail price column except for the field, and DisplayEmptyForZero is
                // not set here.
                return new XWNumberColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "price",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            }
            #endregion

            #region 成本价隐藏列_COSTPRICE
            /// <summary>
            /// 成本价隐藏列_COSTPRICE
            /// </summary>
            public Column BillCostPriceColumnVis(bool isVisible = false, bool isReadOnly = true) {
                // Hidden variant that forwards only isVisible; everything else comes from
                // BillCostPriceColumn's defaults.
                return BillCostPriceColumn(isVisible: isVisible);
            }

            #endregion


            #region  金额_Total
            /// <summary>
            /// 金额列
            /// </summary>
            public Column TotalColumn(string caption = "金额", string datafield = "total",
                bool isVisible = true, bool isReadOnly = false, bool isFormulaColumn = true) {
                // Amount column with DitDefInfo.DitTotal decimal places, right alignment, summary
                // kind Total and TypeName "total". This is the pattern the other amount columns
                // follow.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Total,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                // Wired to DoChange and column_LostFocus, with no double-click handler.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                // Like QtyColumn, this column gets the formula flag and the shared fifteen-field
                // notAddField list unconditionally, whatever datafield is passed.
                column.IsFormulaColumn = isFormulaColumn;
                column.notAddField = new List<string>
                {
                    "qty", "price", "total", "discount", "discountprice", "discounttotal", "taxrate", 
                    "taxtotal", "hantaxprice", "hantaxtotal", "feetotal", "retailprice", "retailtotal", "xw_dsf9", "xw_dsf10"
                };
                return column;
            }
            #endregion

            #region 折后金额_DiscountTotal
            /// <summary>
            /// 折后金额列
            /// </summary>
            public Column DiscountTotalColumn(string caption = "折后金额", string datafield = "discounttotal",
                bool isVisible = true, bool isReadOnly = false) {
                // Discounted amount column with the same bounds, alignment and handlers as
                // TotalColumn, but without formula settings or notAddField.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Total,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 加工费用_FeeTotal
            /// <summary>
            /// 加工费用列
            /// </summary>
            public Column FeeTotalColumn(string caption = "加工费用", string datafield = "feetotal",
                bool isVisible = true, bool isReadOnly = false) {
                // Processing fee amount. Unlike the other amount columns, no MinValue is set, so
                // the lower bound is whatever GraspExpressionTextColumn starts with rather than
                // -1,000,000,000.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Total,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 税率_TaxRate
            /// <summary>
            /// 税率列
            /// </summary>
            public Column TaxRateColumn(string caption = "税率", string datafield = "taxrate",
                bool isVisible = true, bool isReadOnly = false) {
                // Tax rate column limited to 0 through 100, with DitDefInfo.DitTax decimal places
                // and TypeName "tax"; edits go through DoChange and column_LostFocus.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTax,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "tax",
                    Width = new DataGridLength(100),
                    MaxValue = 100,
                    MinValue = 0,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion

            #region 税率隐藏列_TaxRate
            /// <summary>
            /// 税率隐藏列_TaxRate
            /// </summary>
            public Column TaxRateColumnVis(bool isVisible = false, bool isReadOnly = true) {
                // Passes "taxrate" as both caption and data field, so the hidden column's header
                // shows the field name. Only isVisible is forwarded by name, and isReadOnly keeps
                // TaxRateColumn's default of false.
                return TaxRateColumn("taxrate", "taxrate", isVisible: isVisible);
            }
            #endregion

            #region 税额_TaxTotal
            /// <summary>
            /// 税额列
            /// </summary>
            public Column TaxTotalColumn(string caption = "税额", string datafield = "taxtotal",
                bool isVisible = true, bool isReadOnly = true) {
                // Tax amount column, read-only by default and returned directly with no event
                // handlers. It uses DitTotal and TypeName "total" but is left-aligned, unlike the
                // other total columns.
                return new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Total,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
            }
            #endregion

            #region 税额隐藏列_TaxTotal
            /// <summary>
            /// 税额隐藏列_TaxTotal
            /// </summary>
            public Column TaxTotalColumnVis(bool isVisible = false, bool isReadOnly = true) {
                // Hidden variant that forwards only isVisible; caption, field "taxtotal" and
                // read-only true come from TaxTotalColumn's defaults.
                return TaxTotalColumn(isVisible: isVisible);
            }
            #endregion

            #region 含税金额_HanTaxTotal
            /// <summary>
            /// 含税金额_HanTaxTotal列
            /// </summary>
            public Column HanTaxTotalColumn(string caption = "含税金额", string datafield = "hantaxtotal",
                bool isVisible = true, bool isReadOnly = false) {
                // Tax-inclusive amount column with the same bounds, alignment and summary as
                // TotalColumn. It is wired to DoChange and column_LostFocus but has no formula
                // settings or notAddField.
                var column = new GraspExpressionTextColumn {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Total,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true,
                };
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                column.LostFocus += new EventHandler(column_LostFocus);
                return column;
            }
            #endregion




            #endregion
        }
        #endregion

    }
}
