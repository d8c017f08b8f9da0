/*
 * Builds preconfigured data-grid column objects for goods bills: amounts, prices, quantities,
 * discount, unit rate, memo, integer and decimal, selector, text, date, detail-code and expression
 * columns. Every method creates a new column, sets its caption, data field, decimal scale,
 * alignment, width, value range, read-only and visible flags, and returns it as the base Column
 * type. Some methods also subscribe the new column's Change, LostFocus or DoubleClick events to
 * handlers such as DoChange and column_LostFocus, so editing those columns calls back into the
 * owning BillColumns instance. Apart from those handlers, the methods share no state, and calls
 * can come in any order.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using DataGridLength = System.Windows.Controls.DataGridLength;
using GraspControls;
using System.Windows;
using System;



namespace CarpaClient.Bill
{
    /// <summary>
    /// 商品单据：如采购入库单
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {

        /// <summary>
        /// 枚举一些BillColumns中表单常用的列，供子类的_BillColumns使用
        /// </summary> 
        public partial class BillColumns : IDisposable
        {

            /// <summary>
            /// 开票金额
            /// </summary>
            /// <param name="caption">开票金额</param>
            /// <param name="datafield">invocetotal</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillInvoceTotalColumn(string caption = "开票金额"
                                                , string datafield = "invocetotal"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Amount column built as an expression text column, not as the XWNumberColumn used
                // for the retail, cost and inbound amounts. It takes its decimal places from
                // DitDefInfo.DitTotal, is right-aligned and has a footer sum. A stored zero
                // displays as an empty cell. Input is limited to the range -1,000,000,000 to
                // 1,000,000,000.
                Column column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Sum,
                    DisplayEmptyForZero = true,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };

                // The caller gets the column with the visibility and read-only flags it passed; by
                // default it is visible and not editable.
                return column;
            }
            /// <summary>
            /// 开票金额
            /// </summary>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillInvoceTotalColumnVis(bool isVisible = false
                                              , bool isReadOnly = true)
            {
                // Fixed caption and field, hidden by default. The literal true is passed for
                // read-only, so the returned column is read-only whatever isReadOnly holds.
                return BillInvoceTotalColumn("开票金额", "invocetotal", isVisible, true);

            }

            /// <summary>
            /// 零售金额
            /// </summary>
            /// <param name="caption">零售金额</param>
            /// <param name="datafield">retailtotal</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillRetailTotalColumn(string caption = "零售金额"
                                                , string datafield = "retailtotal"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Same settings as the invoice amount column: DitTotal decimals, right alignment,
                // footer sum, "total" type name, width 100, ±1,000,000,000 range and blank zeros.
                // The only difference is the numeric column type.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Sum,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };
                // Visible and read-only unless the caller overrides either flag.
                return column;
            }
            /// <summary>
            /// 零售金额
            /// </summary>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillRetailTotalColumnVis(bool isVisible = false
                                                    , bool isReadOnly = true)
            {
                // Like the invoice variant, this hides the column by default and always passes
                // true for read-only, so the isReadOnly argument does not change the result.
                return BillRetailTotalColumn("零售金额", "retailtotal", isVisible, true);

            }


            /// <summary>
            /// 成本金额
            /// </summary>
            /// <param name="caption">成本金额</param>
            /// <param name="datafield">costtotal</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillCostTotalColumn(string caption = "成本金额"
                                                , string datafield = "costtotal"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // The cost amount uses the amount decimals with a footer sum, like the other amount
                // columns.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Sum,
                    Width = new DataGridLength(100),
                    TypeName = "total",
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };
                // Each call returns a new column instance, so the same definition can be placed in
                // several grids without sharing state.
                return column;
            }

            /// <summary>
            /// 入库金额
            /// </summary>
            /// <param name="caption">入库金额</param>
            /// <param name="datafield">intotal</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column InTotalColumn(string caption = "入库金额"
                                                , string datafield = "intotal"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Inbound amount column. Its settings match the cost amount column apart from the
                // default caption and the "intotal" field.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Sum,
                    Width = new DataGridLength(100),
                    TypeName = "total",
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };
                // Returned read-only by default; callers that let users type the inbound amount
                // must pass false.
                return column;
            }

            /// <summary>
            /// 入库单价
            /// </summary>
            /// <param name="caption">入库单价</param>
            /// <param name="datafield">inprice</param>
            /// <param name="isVisible">true</param>
            /// <param name="isReadOnly">true</param>
            /// <returns></returns>
            public Column InPriceColumn(string caption = "入库单价"
                                                , string datafield = "inprice"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Price column: decimals come from DitDefInfo.DitPrice and the text is
                // left-aligned, unlike the right-aligned amount columns. No SummaryKind is set, so
                // there is no footer sum unless the column type has one by default. It uses the
                // same ±1,000,000,000 range and blank zeros.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitPrice,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    Width = new DataGridLength(100),
                    TypeName = "price",
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };
                // Default flags give a visible, non-editable price.
                return column;
            }

            /// <summary>
            /// 成本金额
            /// </summary>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillCostTotalColumnVis(bool isVisible = false
                                              , bool isReadOnly = true)
            {
                // Fixed caption and "costtotal" field, hidden by default. The literal true is
                // passed for read-only, so the isReadOnly argument does not change the result.
                return BillCostTotalColumn("成本金额", "costtotal", isVisible, true);
            }


            /// <summary>
            /// 到货数量
            /// </summary>
            /// <param name="caption">到货数量</param>
            /// <param name="datafield">toqty</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillToQtyColumn(string caption = "到货数量"
                                                , string datafield = "toqty"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Arrived-quantity column: DitDefInfo.DitQty decimals, left alignment, footer sum,
                // "qty" type name, range ±1,000,000,000 and blank zeros.
                Column column = new XWNumberColumn()
                {Caption = caption,DataField = datafield,DecimalScale = CarpaClient.DitDefInfo.DitQty,TextAlign = System.Windows.HorizontalAlignment.Left,
                    Width = new DataGridLength(100), TypeName = "qty", SummaryKind = ColumnSummaryKind.Sum,MaxValue = 1000000000,MinValue = -1000000000,IsReadOnly = isReadOnly,IsVisible = isVisible, DisplayEmptyForZero=true
                };
                // Read-only unless the caller passes false.
                return column;
            }

            /// <summary>
            /// 累退数量
            /// </summary>
            /// <param name="caption">累退数量</param>
            /// <param name="datafield">toqty</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillAccQtyColumn(string caption = "到货数量"
                                                , string datafield = "toqty"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // The default caption and data field are the same as those of BillToQtyColumn. The
                // only setting that differs is MinValue, which is 0, so negative quantities are
                // out of range. Callers that want a separate accumulated field have to pass their
                // own caption and data field.
                Column column = new XWNumberColumn()
                {Caption = caption,DataField = datafield,DecimalScale = CarpaClient.DitDefInfo.DitQty,TextAlign = System.Windows.HorizontalAlignment.Left,
                    Width = new DataGridLength(100), TypeName = "qty", SummaryKind = ColumnSummaryKind.Sum,MaxValue = 1000000000,MinValue = 0,IsReadOnly = isReadOnly,IsVisible = isVisible, DisplayEmptyForZero=true
                };
                // The column is returned with the caller's flags; by default it is visible and
                // read-only.
                return column;
            }
            /// <summary>
            /// 折扣
            /// </summary>
            /// <param name="caption">折扣</param>
            /// <param name="datafield">discount</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column DiscountColumn(string caption = "折扣"
                                                , string datafield = "discount"
                                                , bool isVisible = true
                                                , bool isReadOnly = false)
            {
                // Discount column: decimals come from DitDefInfo.DitDiscount, values run from 0 to
                // 10, the width is a narrower 80, and it is editable by default. The local is
                // typed as GraspExpressionTextColumn rather than Column so the event subscriptions
                // below can reach its events.
                GraspExpressionTextColumn column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitDiscount,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    TypeName = "discount",
                    Width = new DataGridLength(80),
                    MaxValue = 10,
                    MinValue = 0,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };

                // An edit to the discount raises Change, which goes to DoChange. Each call
                // subscribes only the new column, so one column gets one subscription.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                // When the cell loses focus, column_LostFocus runs; this is the same handler used
                // by the quantity and profit columns.
                column.LostFocus += new EventHandler(column_LostFocus);

                // The column goes back with both handlers attached, so the grid that hosts it
                // drives those handlers while the user edits.
                return column;
            }



            /// <summary>
            /// 单位关系
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column UnitRateColumn(string caption = "单位关系"
                                                , string datafield = "urate"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Unit-rate column: DitDefInfo.DitUnitRate decimals, width 50, range 0 to 100.
                // Unlike most numeric columns here it sets no TypeName and no DisplayEmptyForZero,
                // so zero is shown as the column type's default display.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitUnitRate,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    Width = new DataGridLength(50),
                    MaxValue = 100,
                    MinValue = 0,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };

                // Visible and read-only by default.
                return column;
            }
            /// <summary>
            /// 单据备注
            /// </summary>
            /// <param name="caption">单据备注</param>
            /// <param name="datafield">vchmemo</param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column MemoColumn(string caption = "单据备注"
                                                , string datafield = "vchmemo"
                                                , bool isVisible = true
                                                , bool isReadOnly = false)
            {

                // Memo text column, editable by default, that accepts at most 100 characters.
                Column column = new TextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = new DataGridLength(120),
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };

                // Returns a plain text column with no handlers attached.
                return column;
            }

            /// <summary>
            /// 带长度的单据备注
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <param name="maxLength"></param>
            /// <returns></returns>
            public Column MemoColumnWithLength(string caption = "单据备注"
                                                , string datafield = "vchmemo"
                                                , bool isVisible = true
                                                , bool isReadOnly = false
                                                , int maxLength = 100)
            {
                // Same as MemoColumn except that the caller chooses the length limit. With
                // maxLength 100 and the default arguments it builds the same column as MemoColumn.
                Column column = new TextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = new DataGridLength(120),
                    MaxLength = maxLength,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };

                // The column is returned with no events wired.
                return column;
            }
            /// <summary>
            /// 整数
            /// </summary>
            /// <param name="caption">整数</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column IntColumn(string caption = "整数"
                                    , string datafield = ""
                                    , bool isVisible = true
                                    , bool isReadOnly = true)
            {
                // Integer column: it sets NumberType.Decimal0 instead of a DecimalScale from
                // DitDefInfo, and it sets no range, no summary and no blank-zero display. The
                // default data field is empty, so callers must pass a field name for the column to
                // bind to data.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    NumberType = NumberType.Decimal0,
                    Width = new DataGridLength(100),
                    IsReadOnly = isReadOnly,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    IsVisible = isVisible
                };

                // Read-only unless the caller passes false.
                return column;
            }

            /// <summary>
            /// 小数
            /// </summary>
            /// <param name="caption">小数</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column FloatColumn(string caption = "小数"
                                    , string datafield = ""
                                    , bool isVisible = true
                                    , bool isReadOnly = true)
            {
                // Decimal column that uses NumberType.Common for formatting instead of a
                // configured decimal scale. Otherwise it matches IntColumn, including the empty
                // default data field.
                Column column = new XWNumberColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    NumberType = NumberType.Common,
                    Width = new DataGridLength(100),
                    IsReadOnly = isReadOnly,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    IsVisible = isVisible
                };

                // Visible and read-only by default.
                return column;
            }

            /// <summary>
            /// 选择器列
            /// </summary>
            /// <param name="typeNeme">要查询的选择器类型</param>
            /// <param name="modeName">模式名</param>
            /// <param name="caption">列名</param>
            /// <param name="dataField">要显示值对应的列名</param>
            /// <returns></returns>
            public Column SelectorColumn(string typeNeme
                                        , string modeName
                                        , string caption
                                        , string dataField)
            {
                // Selector column. All four arguments are required, and only type name, mode name,
                // caption, field and width are set. Visibility and read-only therefore keep the
                // GraspXWSelectorColumn defaults.
                GraspXWSelectorColumn column = new GraspXWSelectorColumn();
                // The typeNeme argument becomes TypeName. With ModeName, it selects which selector
                // the column queries.
                column.TypeName = typeNeme;
                column.ModeName = modeName;
                column.Caption = caption;
                column.DataField = dataField;
                // Width is fixed at 120 for every selector column built here.
                column.Width = new DataGridLength(120);
                // It is returned without any event handlers.
                return column;
            }

            /// <summary>
            /// 文本列
            /// </summary>
            /// <param name="caption">列名</param>
            /// <param name="dataField">要显示值对应的列名</param>
            /// <param name="isVisible">是否可见</param>
            /// <param name="isReadOnly">是否只读</param>
            /// <param name="basicType">生成为文本型号(0)、值型(2)或自定义逻辑（1）</param>
            /// <param name="fieldsList"></param>
            /// <returns></returns>
            public Column TextColumn(string caption
                                        , string dataField
                                        , bool isVisible = true
                                        , bool isReadOnly = true
                                        , BasicType basicType = BasicType.Text
                                        , FieldsList fieldsList = FieldsList.Bill)
            {
                // Here new TextColumn() names the column type, not this method, because a type is
                // expected after new. BasicType and FieldsList are passed through unchanged; by
                // default they are Text and Bill.
                return new TextColumn()
                 {
                     Caption = caption,
                     DataField = dataField,
                     IsVisible = isVisible,
                     IsReadOnly = isReadOnly,
                     Width = new DataGridLength(120),
                     BasicType = basicType,
                     FieldsList = fieldsList
                 };
            }
            /// <summary>
            /// 文本列(不可见不为只读)
            /// </summary>
            /// <param name="caption">列名</param>
            /// <param name="dataField">要显示值对应的列名</param>
            /// <param name="isReadOnly">是否只读</param>
            /// <returns></returns>
            public Column TextColumnVis(string caption
                                        , string dataField
                                        , bool isReadOnly = true)
            {
                // Hidden text column. IsVisible is fixed to false and cannot be overridden, and
                // BasicType and FieldsList are left at the column type's defaults.
                return new TextColumn()
                {
                    Caption = caption,
                    DataField = dataField,
                    IsVisible = false,
                    IsReadOnly = isReadOnly,
                    Width = new DataGridLength(120)
                };
            }

            /// <summary>
            /// 日期列
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="datafield"></param>
            /// <param name="isReadOnly">是否只读</param>
            /// <param name="isVisible">是否可见</param>
            /// <returns></returns>
            public Column DateColumn(string caption = "日期"
                                                , string datafield = "data"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Date column limited to dates from 1900-01-01 through 2500-12-31.
                // Convert.ToDateTime parses both limit strings each time a column is built.
                Column column = new DateColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    IsVisible = isVisible,
                    IsReadOnly = isReadOnly,
                    Width = new DataGridLength(120),
                    MaxValue = Convert.ToDateTime("2500-12-31"),
                    MinValue = Convert.ToDateTime("1900-01-01")
                };

                // Visible and read-only by default.
                return column;
            }

            /// <summary>
            /// 商品查询分析下面的发票数量
            /// </summary>
            /// <param name="caption">数量</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column InviceQtyColumn(string caption = "数量"
                                                , string datafield = "qty"
                                                , bool isVisible = true
                                                , bool isReadOnly = false)
            {
                // Quantity column for invoice details: DitQty decimals, footer sum, ±1,000,000,000
                // range, and editable by default. Unlike BillSnColumn, it attaches no Change,
                // LostFocus or DoubleClick handlers, so edits do not reach DoChange.
                GraspExpressionTextColumn column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Sum,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero=true
                };

                // The column is returned as the base Column type.
                return column;
            }

            /// <summary>
            /// 表达式列
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="datafield"></param>
            /// <param name="decimalScale">小数点类型</param>
            /// <param name="displayEmptyForZero">true</param>
            /// <param name="columnSummaryKind">Sum</param>
            /// <param name="isVisible">true</param>
            /// <param name="isReadOnly">true</param>
            /// <returns></returns>
            public Column ExpressionColumn(string caption
                                        , string datafield
                                        , int decimalScale
                                        , bool displayEmptyForZero = true
                                        , ColumnSummaryKind columnSummaryKind = ColumnSummaryKind.Sum
                                        , bool isVisible = true
                                        , bool isReadOnly = true)
            {
                // General expression column. The caller supplies the decimal scale, the blank-zero
                // display and the summary kind, which defaults to Sum. No range, alignment or
                // TypeName is set, so those keep the column type's defaults.
                Column column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = decimalScale,
                    DisplayEmptyForZero = displayEmptyForZero,
                    SummaryKind = columnSummaryKind,
                    Width = new DataGridLength(120),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
                // Read-only and visible unless the caller overrides them.
                return column;
            }

            /// <summary>
            /// 采购入库单商品明细码列
            /// </summary>
            /// <param name="caption">明细码</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillPGManCodeColumn(string caption = "明细码"
                                                , string datafield = "pgdetail"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Detail-code column: width 180, GridColumnNum 5, MxmType "input", and sorting
                // disabled on this column.
                Column column = new GraspDetailCodeColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = new DataGridLength(180),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    GridColumnNum = 5,
                    MxmType = "input",
                    AllowSort = false
                };

                // Double-clicking a cell runs DoDetailCodeDoubleClick. Each call subscribes only
                // its own column.
                column.DoubleClick += new EventHandler(DoDetailCodeDoubleClick);
                return column;
            }

            /// <summary>
            /// 采购入库单商品明细码列
            /// </summary>
            /// <param name="caption">明细码</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column BillPGManCodeMangeColumn(string caption = "明细码"
                                                , string datafield = "pgdetail"
                                                , bool isVisible = true
                                                , bool isReadOnly = true)
            {
                // Same as BillPGManCodeColumn except that MxmType is "mange" and double-click goes
                // to a different handler.
                Column column = new GraspDetailCodeColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = new DataGridLength(180),
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    GridColumnNum = 5,
                    MxmType = "mange",
                    AllowSort = false
                };

                // Double-click is routed to DoDetailCodeMangeDoubleClick rather than
                // DoDetailCodeDoubleClick, which separates this column's double-click handling
                // from the input variant's.
                column.DoubleClick += new EventHandler(DoDetailCodeMangeDoubleClick);
                return column;
            }




            /// <summary>
            /// 采购入库单商品明细码列
            /// </summary>
            /// <param name="caption">明细码</param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <param name="isFormulaColumn">是否是计算列</param>
            /// <returns></returns>
            public Column BillSnColumn(string caption = "数量"
                                                , string datafield = "qty"
                                                , bool isVisible = true
                                                , bool isReadOnly = false
                                                , bool isFormulaColumn = true)
            {
                // Quantity column with the same settings as InviceQtyColumn. This one also gets
                // change, double-click and lost-focus handlers, and, for the "qty" field, formula
                // settings.
                GraspExpressionTextColumn column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitQty,
                    TextAlign = System.Windows.HorizontalAlignment.Left,
                    SummaryKind = ColumnSummaryKind.Sum,
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = -1000000000,
                    TypeName = "qty",
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true
                };

                // Quantity edits raise Change into DoChange, the same handler the discount and
                // profit columns use.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);

                // Double-clicking a quantity cell runs DoSNCodeDoubleClick.
                column.DoubleClick += new EventHandler(DoSNCodeDoubleClick);

 
                // On focus loss the column calls column_LostFocus, as the discount and profit
                // columns do.
                column.LostFocus += new EventHandler(column_LostFocus);

                // The formula settings apply only when the data field is exactly "qty" (a
                // case-sensitive string comparison). For any other field the isFormulaColumn
                // argument has no effect and notAddField is left unset. With the defaults, the
                // column is a formula column.
                if (datafield == "qty")///发票明细修改数量写在这里
                {
                    // The caller's isFormulaColumn value is copied onto the column; it defaults to
                    // true.
                    column.IsFormulaColumn = isFormulaColumn;
                    // A new list is built for each column. It names the quantity, price, amount,
                    // discount, tax, fee and retail fields plus xw_dsf9 and xw_dsf10, and is
                    // assigned to notAddField on this column only.
                    column.notAddField = new List<string>() { "qty", "price", "total", "discount", "discountprice", "discounttotal", "taxrate", "taxtotal", "hantaxprice", "hantaxtotal", "feetotal", "retailprice", "retailtotal",
                                                              "xw_dsf9",//单价
                                                              "xw_dsf10"  //单品码里的修改单价
                     };
                }

                // The column returns with all three handlers attached whatever the data field is.
                return column;
            }


            /// <summary>
            /// 创建列：利润
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="datafield"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column ProfitTotalColumn(string caption = ""
                                                 , string datafield = ""
                                                 , bool isVisible = true
                                                 , bool isReadOnly = false)
            {
                // Profit amount column: DitTotal decimals, right-aligned, footer sum, and editable
                // by default. Its MinValue is 0, so values must fall between 0 and 1,000,000,000.
                // The caption and data field default to empty strings, so callers need to supply
                // both.
                GraspExpressionTextColumn column = new GraspExpressionTextColumn()
                {
                    Caption = caption,
                    DataField = datafield,
                    DecimalScale = CarpaClient.DitDefInfo.DitTotal,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    SummaryKind = ColumnSummaryKind.Sum,
                    TypeName = "total",
                    Width = new DataGridLength(100),
                    MaxValue = 1000000000,
                    MinValue = 0,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    DisplayEmptyForZero = true
                };
                // Profit edits raise Change into DoChange, like the discount and quantity columns.
                column.Change += new EventHandler<ColumnChangeEventArgs>(DoChange);
                // On focus loss column_LostFocus runs, so profit edits pass through the same
                // handlers as discount and quantity edits.
                column.LostFocus += new EventHandler(column_LostFocus);

                // The column goes back with both handlers attached.
                return column;
            }

            /// <summary>
            /// 创建列：利润计算方式(比例，金额)
            /// </summary>
            /// <param name="caption"></param>
            /// <param name="dataField"></param>
            /// <param name="isVisible"></param>
            /// <param name="isReadOnly"></param>
            /// <returns></returns>
            public Column ProfitClacColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
            {
                // Right-aligned text column for the profit calculation method, width 120. The
                // caption and data field are required, it is visible and read-only by default, and
                // BasicType and FieldsList are not set.
                return new TextColumn()
                {
                    Caption = caption,
                    DataField = dataField,
                    IsVisible = isVisible,
                    IsReadOnly = isReadOnly,
                    TextAlign = System.Windows.HorizontalAlignment.Right,
                    Width = new DataGridLength(120)
                };
            }
        }
    }
}
