using System.Windows;
using CarpaClient;
using Galbenia.Windows.Controls;
using GraspControls;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Common
{
    /// <summary>
    /// The columns of the report and bill grids, made alike: a caption, the field it shows,
    /// whether it is visible and read-only. Numbers take the decimal places of the user's digit
    /// settings (DitDefInfo) and the amounts and quantities are summed in the footer; a base
    /// information column shows the fields of its record (code, full name, ...) by its id.
    /// </summary>
    public static class HHColumn
    {
        /// <summary>
        /// The module tag that the employee (经手人, 制单人, ...) columns pass (tagName4UserDefineItem).
        /// </summary>
        public const string etypeEformPath = "*@#$%8";

        #region 文本
        public static Column TextColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true,
            HorizontalAlignment textAlignment = HorizontalAlignment.Left, int width = 0)
        {
            TextColumn column = new TextColumn
            {
                Caption = caption,
                DataField = dataField,
                TextAlign = textAlignment,
                IsVisible = isVisible,
                IsReadOnly = isReadOnly
            };
            if (width > 0) column.Width = new DataGridLength(width);
            return column;
        }

        /// <summary>
        /// A hidden column that carries a field of the rows (an id, a flag) for the page's code.
        /// </summary>
        /// <summary>
        /// 条码：文本列
        /// </summary>
        public static Column BarCodeColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return TextColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column TextColumnVis(string dataField, bool isVisible = false, bool isReadOnly = true)
        {
            return TextColumn(dataField, dataField, isVisible, isReadOnly);
        }

        public static Column MemoColumn(string caption = "备注", string dataField = "comment", bool isVisible = true, bool isReadOnly = true)
        {
            return TextColumn(caption, dataField, isVisible, isReadOnly, HorizontalAlignment.Left, 200);
        }

        public static Column MemoColumnWithLength(string caption = "备注", string dataField = "comment", bool isVisible = true, bool isReadOnly = true, int maxLength = 0)
        {
            TextColumn column = (TextColumn)MemoColumn(caption, dataField, isVisible, isReadOnly);
            column.MaxLength = maxLength;
            return column;
        }

        /// <summary>
        /// 自定义项(xw_dsf1..)
        /// </summary>
        public static Column DsfColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return TextColumn(caption, dataField, isVisible, isReadOnly);
        }

        /// <summary>
        /// A yes/no field shown as trueText for a true (or 1) value and falseText otherwise.
        /// </summary>
        public static Column BoolColumn(string caption, string dataField, string trueText = "√", string falseText = "",
            bool isVisible = true, bool isReadOnly = true)
        {
            Column column = TextColumn(caption, dataField, isVisible, isReadOnly, HorizontalAlignment.Center);
            column.GetDisplayText += (sender, e) => e.Text = IsTrue(e.Value) ? trueText : falseText;
            return column;
        }

        internal static bool IsTrue(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            string text = value.ToString().Trim();
            return text == "1" || string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region 日期
        public static Column DateColumn(string caption = "日期", string dataField = "date", bool isVisible = true, bool isReadOnly = true)
        {
            return new DateColumn { Caption = caption, DataField = dataField, IsVisible = isVisible, IsReadOnly = isReadOnly, Width = new DataGridLength(90) };
        }

        public static Column DateTimeColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return new DateTimeColumn { Caption = caption, DataField = dataField, IsVisible = isVisible, IsReadOnly = isReadOnly, Width = new DataGridLength(140) };
        }

        public static Column BillUsefulEndDateColumn(string caption = "有效期至", string dataField = "usefulenddate", bool isVisible = true, bool isReadOnly = false)
        {
            return DateColumn(caption, dataField, isVisible, isReadOnly);
        }
        #endregion

        #region 数字
        /// <summary>
        /// A number column: decimalScale places, summed in the footer when summary is set, zero
        /// shown as an empty cell.
        /// </summary>
        static GraspExpressionTextColumn Number(string caption, string dataField, int decimalScale, string typeName,
            bool summary, bool isVisible, bool isReadOnly, HorizontalAlignment textAlign)
        {
            return new GraspExpressionTextColumn
            {
                Caption = caption,
                DataField = dataField,
                DecimalScale = decimalScale,
                TypeName = typeName,
                TextAlign = textAlign,
                SummaryKind = summary ? ColumnSummaryKind.Sum : ColumnSummaryKind.None,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                IsVisible = isVisible,
                IsReadOnly = isReadOnly,
                DisplayEmptyForZero = true
            };
        }

        public static Column TotalColumn(string caption = "金额", string dataField = "total", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitTotal, "total", true, isVisible, isReadOnly, HorizontalAlignment.Right);
        }

        /// <summary>
        /// 财务金额
        /// </summary>
        public static Column AcTotalColumn(string caption = "金额", string dataField = "total", bool isVisible = true, bool isReadOnly = true)
        {
            return TotalColumn(caption, dataField, isVisible, isReadOnly);
        }

        /// <summary>
        /// An amount shown with the most decimal places that any kind of number is set to.
        /// </summary>
        public static Column MaxDitColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            int scale = System.Math.Max(DitDefInfo.DitTotal, System.Math.Max(DitDefInfo.DitPrice, DitDefInfo.DitQty));
            return Number(caption, dataField, scale, "total", true, isVisible, isReadOnly, HorizontalAlignment.Right);
        }

        public static XWNumberColumn QtyColumn(string caption = "数量", string dataField = "qty", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitQty, "qty", true, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        public static XWNumberColumn GraspQtyColumn(string caption = "数量", string dataField = "qty", bool isVisible = true, bool isReadOnly = true)
        {
            return QtyColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column PriceColumn(string caption = "单价", string dataField = "price", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitPrice, "price", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        public static Column TaxPriceColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return PriceColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column DiscountColumn(string caption = "折扣", string dataField = "discount", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitDiscount, "discount", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        public static Column CenDiscountColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return DiscountColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column TaxRateColumn(string caption = "税率", string dataField = "taxrate", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitTax, "taxrate", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        /// <summary>
        /// 百分比
        /// </summary>
        public static Column CentRateColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitcentRate, "centrate", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        public static Column UnitRateColumn(string caption = "单位关系", string dataField = "urate", bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitUnitRate, "unitrate", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        public static Column IntColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            GraspExpressionTextColumn column = Number(caption, dataField, 0, "int", false, isVisible, isReadOnly, HorizontalAlignment.Left);
            column.NumberType = NumberType.Integer;
            return column;
        }

        public static Column NumberColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return IntColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column FloatColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitQty, "float", false, isVisible, isReadOnly, HorizontalAlignment.Left);
        }

        /// <summary>
        /// A hidden number column that carries a field of the rows for the page's code.
        /// </summary>
        public static Column FloatColumnVis(string dataField, bool isVisible = false, bool isReadOnly = true)
        {
            return FloatColumn(dataField, dataField, isVisible, isReadOnly);
        }

        /// <summary>
        /// A number that may not be below zero.
        /// </summary>
        public static Column NoNegativeNumColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            GraspExpressionTextColumn column = (GraspExpressionTextColumn)QtyColumn(caption, dataField, isVisible, isReadOnly);
            column.MinValue = 0;
            return column;
        }

        /// <summary>
        /// A column whose value is computed from expression over the row's other fields
        /// ("total/qty"), decimalScale places.
        /// </summary>
        public static Column ExpressionNumberColumn(string caption, string dataField, string expression, int decimalScale, string typeName,
            bool isVisible = true, bool allowSummary = true, bool isReadOnly = true, HorizontalAlignment textAlign = HorizontalAlignment.Right)
        {
            GraspExpressionTextColumn column = Number(caption, dataField, decimalScale, typeName, allowSummary, isVisible, isReadOnly, textAlign);
            column.Expression = expression;
            return column;
        }
        #endregion

        #region 序列号、整件
        /// <summary>
        /// 序列号串(打印)；SnDemoPrintColumn 为序列号备注串
        /// </summary>
        public static Column SnNoPrintColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return MemoColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column SnDemoPrintColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return MemoColumn(caption, dataField, isVisible, isReadOnly);
        }

        /// <summary>
        /// 整件数量：数量的位数，调用者需要时再合计；ReportPGholInQtyColumn 为总件数，
        /// ReportCheckPGholInQtyColumn 为盘点总件数，ReportPGManCodeColumn 为整件的明细码
        /// </summary>
        public static Column ReportPGholQtyColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitQty, "qty", false, isVisible, isReadOnly, HorizontalAlignment.Right);
        }

        public static Column ReportPGholInQtyColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return ReportPGholQtyColumn(caption, dataField, isVisible, isReadOnly);
        }

        /// <summary>
        /// 整件数量、总件数，页脚合计(WithSummaryKind)
        /// </summary>
        public static Column ReportPGholQtyWithSummaryKindColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return Number(caption, dataField, DitDefInfo.DitQty, "qty", true, isVisible, isReadOnly, HorizontalAlignment.Right);
        }

        public static Column ReportPGholInQtyWithSummaryKindColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return ReportPGholQtyWithSummaryKindColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column ReportCheckPGholInQtyColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return ReportPGholQtyColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column ReportPGManCodeColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = true)
        {
            return TextColumn(caption, dataField, isVisible, isReadOnly);
        }
        #endregion

        #region 单据的可编辑列
        public static XWNumberColumn BillQtyColumn(string caption = "数量", string dataField = "qty", bool isVisible = true, bool isReadOnly = false)
        {
            return QtyColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column BillPriceColumn(string caption = "单价", string dataField = "price", bool isVisible = true, bool isReadOnly = false)
        {
            return PriceColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column BillTotalColumn(string caption = "金额", string dataField = "total", bool isVisible = true, bool isReadOnly = false)
        {
            return TotalColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column BillAcTotalColumn(string caption = "金额", string dataField = "total", bool isVisible = true, bool isReadOnly = false)
        {
            return AcTotalColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column BillDiscountColumn(string caption = "折扣", string dataField = "discount", bool isVisible = true, bool isReadOnly = false)
        {
            return DiscountColumn(caption, dataField, isVisible, isReadOnly);
        }

        public static Column BillCentRateColumn(string caption, string dataField, bool isVisible = true, bool isReadOnly = false)
        {
            return CentRateColumn(caption, dataField, isVisible, isReadOnly);
        }
        #endregion

        #region 选择
        public static Column MultSelectColumn(bool showHeaderCheckBox = true, string caption = "选择", string dataField = "selected",
            bool isVisible = true, bool isReadOnly = false)
        {
            return new MultiSelectColumn
            {
                ShowHeaderCheckBox = showHeaderCheckBox,
                Caption = caption,
                DataField = dataField,
                IsVisible = isVisible,
                IsReadOnly = isReadOnly
            };
        }
        #endregion

        #region 基本信息
        /// <summary>
        /// A base information column: the fields of the record (displayFields, "pusercode,pfullname")
        /// under their captions (displayCaptions, comma separated; empty for the grid's own), found by
        /// the record's id in dataField; typeName names the kind of record.
        /// </summary>
        static Column BaseInfo(string typeName, string displayFields, string displayCaptions, string dataField,
            bool isVisible, bool isReadOnly, string tagName4UserDefineItem, bool allowExpand)
        {
            return new XWBaseInfoColumn
            {
                TypeName = typeName,
                DisplayFields = displayFields,
                DisplayCaptions = displayCaptions,
                DataField = dataField,
                IsVisible = isVisible,
                IsReadOnly = isReadOnly,
                ModuleTag = tagName4UserDefineItem,
                AllowExpand = allowExpand
            };
        }

        public static Column PtypeColumn(string displayFields = "pusercode,pfullname", string displayCaptions = "", string dataField = "ptypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("ptype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column BtypeColumn(string displayFields = "busercode,bfullname", string displayCaptions = "", string dataField = "btypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("btype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column EtypeColumn(string displayFields, string displayCaptions = "", string dataField = "etypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("etype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column KtypeColumn(string displayFields, string displayCaptions = "", string dataField = "ktypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("ktype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// The warehouse column over ktypeid (its code and full name), shown or not, as the other
        /// *Vis columns.
        /// </summary>
        public static Column KtypeColumnVis(bool isVisible = false)
        {
            return KtypeColumn("kusercode,kfullname", "", "ktypeid", isVisible, true);
        }

        /// <summary>
        /// The storage location's full name as a selector column (TypeName sltype), as the bill
        /// pages' SelectSLtypeColumnName makes it, without the bill's row handlers.
        /// </summary>
        public static Column SelectSLtypeColumnName(string caption = "货位全名", string dataField = "slfullname")
        {
            return new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slfullname",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = new DataGridLength(120)
            };
        }

        /// <summary>
        /// The storage location's code as a selector column, skipped by Tab; unless defVisible it
        /// starts hidden and may be shown in the designer (as the bill pages' SelectSLtypeColumnUserCode).
        /// </summary>
        public static Column SelectSLtypeColumnUserCode(string caption = "货位编号", string dataField = "slusercode", bool defVisible = false)
        {
            Column column = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slusercode",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = new DataGridLength(120),
                IsTabStop = false
            };
            if (!defVisible)
            {
                column.IsVisible = false;
                column.DesignVisible = true;
                column.SaveInitConfig = true;
            }
            return column;
        }

        public static Column DtypeColumn(string displayFields, string displayCaptions = "", string dataField = "dtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("dtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column AtypeColumn(string displayFields, string displayCaptions = "", string dataField = "atypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("atype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column PPtypeColumn(string displayFields, string displayCaptions = "", string dataField = "pptypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("pptype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 地区
        /// </summary>
        public static Column AreatypeColumn(string displayFields, string displayCaptions = "", string dataField = "rtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("rtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column FtypeColumn(string displayFields, string displayCaptions = "", string dataField = "ftypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("ftype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column VchTypeColumn(string displayFields, string displayCaptions = "", string dataField = "vchtype",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("vchtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column CtypeColumn(string displayFields, string displayCaptions = "", string dataField = "ctypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("ctype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column LXtypeColumn(string displayFields, string displayCaptions = "", string dataField = "lxtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("lxtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column MtypeColumn(string displayFields, string displayCaptions = "", string dataField = "mtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("mtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column ZtypeColumn(string displayFields, string displayCaptions = "", string dataField = "ztypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("ztype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column FMtypeColumn(string displayFields, string displayCaptions = "", string dataField = "fmtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("fmtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column StypeColumn(string displayFields, string displayCaptions = "", string dataField = "stypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("stype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        public static Column ZCtypeColumn(string displayFields, string displayCaptions = "", string dataField = "zctypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("zctype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 现金券类型 (the cash coupon type's base information, "xj", as its selector names it)
        /// </summary>
        public static Column XJtypeColumn(string displayFields, string displayCaptions = "", string dataField = "xjtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("xj", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 门店
        /// </summary>
        public static Column MdtypeColumn(string displayFields, string displayCaptions = "", string dataField = "mdtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("mdtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 固定资产类别
        /// </summary>
        public static Column FDtypeColumn(string displayFields, string displayCaptions = "", string dataField = "fixedtypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("fdtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 固定资产使用状况
        /// </summary>
        public static Column FDUtypeColumn(string displayFields, string displayCaptions = "", string dataField = "fixeduseofid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("fdutype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 固定资产增减方式
        /// </summary>
        public static Column FDCtypeColumn(string displayFields, string displayCaptions = "", string dataField = "fixedchangetypeid",
            bool isVisible = true, bool isReadOnly = true, string tagName4UserDefineItem = "", bool allowExpand = false)
        {
            return BaseInfo("fdctype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, tagName4UserDefineItem, allowExpand);
        }

        /// <summary>
        /// 货位
        /// </summary>
        public static Column SLtypeColumn(string displayFields, string displayCaptions = "", string dataField = "sltypeid",
            bool isVisible = true, bool isReadOnly = true, bool allowExpand = false, bool allowGrouping = false, bool allowCollapse = false)
        {
            XWBaseInfoColumn column = (XWBaseInfoColumn)BaseInfo("sltype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, "", allowExpand);
            column.AllowGrouping = allowGrouping;
            column.AllowCollapse = allowCollapse;
            return column;
        }

        public static Column KWtypeColumn(string displayFields, string displayCaptions = "", string dataField = "kwtypeid",
            bool isVisible = true, bool isReadOnly = true, bool allowExpand = false, bool allowGrouping = false, bool allowCollapse = false)
        {
            XWBaseInfoColumn column = (XWBaseInfoColumn)BaseInfo("kwtype", displayFields, displayCaptions, dataField, isVisible, isReadOnly, "", allowExpand);
            column.AllowGrouping = allowGrouping;
            column.AllowCollapse = allowCollapse;
            return column;
        }
        #endregion
    }
}
