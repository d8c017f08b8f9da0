/*
 * Builds a bill statistics list page for the bill type given in the vchtype page parameter.
 * Initialize first fills the page context with defaults: labels, selector tag strings, visibility
 * of the second branch and warehouse pickers, and the quantity and total columns with their bound
 * data fields. A switch then overrides these per type and picks the print permission and the
 * "****" cost mask. Afterwards it adds enable flags, the page parameters, a data source and the
 * current user's price list. The data source passes the same parameter object to
 * AllBillTotalListDataSourceHelper for each query. AddSummaryItems sums the fields that Initialize
 * bound for that type.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.BillCenter
{
    public class AllBillTotalListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // True for franchise operators. It decides which branch pickers stay editable and, for
            // type 224, which branch the employee picker depends on.
            bool isJmBranch = AppUtils.UserInfo.IsJmOperator;
            // Print flag, true by default; every listed type replaces it with its own permission,
            // so only an unknown vchtype keeps it true.
            bool p = true;
            // An empty string means cost values are shown. Types that set no mask (11, 45, 24, 12,
            // 150, 222) keep it empty, as does an unknown type.
            string ReplaceText = "";
            // Tag strings are pipe-separated KEY=VALUE lists. In this default, employee and
            // customer pickers name Branch1 as their parent.
            Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=34||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["BIsVisible"] = true;

            Context["BC1Label"] = "机构全名";
            Context["BC1Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
            Context["BC1IsEnabled"] = true;
            Context["K1Label"] = "仓库全名";
            Context["K1Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";

            // The second branch and second warehouse pickers start hidden. Only the transfer,
            // exchange, assembly and distribution cases show them.
            Context["BC2Label"] = "";
            Context["BC2Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1";
            Context["BC2IsEnabled"] = true;
            Context["BC2IsVisible"] = false;
            Context["K2Label"] = "";
            Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["K2IsVisible"] = false;

            // The default columns are Qty1 bound to qty and Total1 bound to Total. These are the
            // same fields the default branch of AddSummaryItems sums, so a type left untouched
            // here needs no summary case.
            Context["Qty1Caption"] = "";
            Context["Qty1DataField"] = "qty";
            Context["Qty1IsVisible"] = true;
            Context["Total1Caption"] = ""; Context["Total1DataField"] = "Total";
            Context["Total1IsVisible"] = true;
            Context["Qty2Caption"] = ""; Context["Qty2DataField"] = "qtyout";
            Context["Qty2IsVisible"] = false;
            Context["Total2Caption"] = "";
            Context["Total2DataField"] = "Totalout";
            Context["Total2IsVisible"] = false;
            Context["MarginCaption"] = "";
            Context["MarginDataField"] = "Total_C";
            Context["MarginIsVisible"] = false;
            Context["isVisiblePhid"] = false;
            Context["isVisiblePrice"] = false;
            Context["isVisibleReferenceTotal"] = false;
            // This is a plain string match, so a missing vchtype throws, and a value with extra
            // characters such as "034" falls to the default branch.
            switch (PageParams["vchtype"].ToString())
            {
                case "34":      // 采购入库
                    Context["title"] = "采购入库单统计--列表";
                    Context["Qty1Caption"] = "采购数量"; Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    p = UserLimit.CGRKD_DJZX_DY;
                    // Without the cost-view permission, ReplaceText becomes "****" for this type.
                    ReplaceText = UserLimit.CGRKD_DJZX_CBCK ? "" : "****";
                    break;
                case "6":       // 采购退货
                    Context["title"] = "采购退货单统计--列表";
                    Context["Qty1Caption"] = "退货数量"; Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    p = UserLimit.CGTHD_DJZX_DY;
                    ReplaceText = UserLimit.CGTHD_DJZX_CBCK ? "" : "****";
                    break;
                case "11":  // 销售出库
                    Context["title"] = "销售出库单统计--列表";
                    Context["Qty1Caption"] = "销售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    p = UserLimit.XSCKD_DJZX_DY;
                    break;
                case "45":  // 销售退回
                    Context["title"] = "销售退货单统计--列表";
                    Context["Qty1Caption"] = "销售退货数量"; Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    p = UserLimit.XSTHD_DJZX_DY;
                    break;
                // Exchange binds Qty1 and Total1 to the in fields and shows Qty2 and Total2 on the
                // out fields. All four are summed in the "24" case of AddSummaryItems.
                case "24":  // 销售换货
                    Context["title"] = "销售换货单统计--列表";
                    Context["K1Label"] = "换出仓库";
                    Context["K2Label"] = "换入仓库";
                    Context["K2IsVisible"] = true;

                    Context["Qty1Caption"] = "换入数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "换入含税金额";
                    Context["Total1DataField"] = "Totalin";

                    Context["Qty2Caption"] = "换出数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Qty2IsVisible"] = true;
                    Context["Total2Caption"] = "换出含税金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    p = UserLimit.XSHHD_DJZX_DY;
                    break;
                case "12":      // 零售单
                    Context["title"] = "零售单统计--列表";
                    Context["Qty1Caption"] = "零售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    p = UserLimit.LSD_DJZX_DY;
                    break;
                case "17":      // 同价调拨
                    Context["title"] = "同价调拨单统计--列表";
                    Context["Qty1Caption"] = "调拨数量";
                    Context["Total1Caption"] = "调拨金额";
                    Context["K1Label"] = "发货仓库";
                    Context["K2Label"] = "收货仓库";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    p = UserLimit.TJDBD_DJZX_DY;
                    ReplaceText = UserLimit.TJDBD_DJZX_CBCK ? "" : "****";
                    break;
                // Only amounts differ on both sides here: Qty2 stays hidden, and the "21" summary
                // case omits qtyout to match.
                case "21":      // 变价调拨
                    Context["title"] = "变价调拨单统计--列表";
                    Context["Qty1Caption"] = "调拨数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "入库金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Total2Caption"] = "出库金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;
                    Context["K1Label"] = "发货仓库";
                    Context["K2Label"] = "收货仓库";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    p = UserLimit.BJDBD_DJZX_DY;
                    ReplaceText = UserLimit.BJDBD_DJZX_CBCK ? "" : "****";
                    break;
                // Total1 is hidden for detail adjustments, and the "150" summary case sums only
                // qty.
                case "150":     // 明细调整
                    Context["title"] = "明细调整单统计--列表";
                    Context["BIsVisible"] = false;
                    Context["Qty1Caption"] = "调整数量";
                    Context["Total1IsVisible"] = false;
                    p = UserLimit.MXDZD_DJZX_DY;
                    break;
                case "14":      // 报溢
                    Context["title"] = "报溢单统计--列表";
                    Context["Qty1Caption"] = "报溢数量";
                    Context["Total1Caption"] = "报溢金额";
                    Context["BIsVisible"] = false;
                    p = UserLimit.BYD_DJZX_DY;
                    ReplaceText = UserLimit.BYD_DJZX_CBCK ? "" : "****";
                    break;
                case "9":      // 报损
                    Context["title"] = "报损单统计--列表";
                    Context["Qty1Caption"] = "报损数量";
                    Context["Total1Caption"] = "报损金额";
                    Context["BIsVisible"] = false;
                    p = UserLimit.BSD_DJZX_DY;
                    ReplaceText = UserLimit.BSD_DJZX_CBCK ? "" : "****";
                    break;
                case "16":      // 拆卸组装
                    Context["title"] = "拆卸组装单统计--列表";
                    Context["K1Label"] = "出货仓库";
                    Context["K2Label"] = "入货仓库";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;

                    Context["Qty1Caption"] = "入库数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "入库金额";
                    Context["Total1DataField"] = "Totalin";

                    Context["Qty2Caption"] = "出库数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Qty2IsVisible"] = true;
                    Context["Total2Caption"] = "出库金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;

                    p = UserLimit.CXZZD_DJZX_DY; ;
                    ReplaceText = UserLimit.CXZZD_DJZX_CBCK ? "" : "****";
                    break;
                case "126":     // 获赠
                    Context["title"] = "获赠单统计--列表";
                    Context["Qty1Caption"] = "获赠数量";
                    Context["Total1Caption"] = "获赠金额";
                    Context["BIsVisible"] = false;
                    p = UserLimit.HZD_DJZX_DY;
                    ReplaceText = UserLimit.HZD_DJZX_CBCK ? "" : "****";
                    break;
                case "139":     // 赠送
                    Context["title"] = "赠送单统计--列表";
                    Context["Qty1Caption"] = "赠送数量";
                    Context["Total1Caption"] = "赠送金额";
                    Context["BIsVisible"] = false;
                    p = UserLimit.ZSD_DJZX_DY;
                    ReplaceText = UserLimit.ZSD_DJZX_CBCK ? "" : "****";
                    break;
                // Quantity is hidden. Total1 and Total2 hold the before and after amounts, and the
                // margin column shows Total_C. All three amounts are summed in the "57" summary
                // case.
                case "57":      // 成本调整
                    Context["title"] = "成本调整单统计--列表";
                    Context["BIsVisible"] = false;
                    Context["Qty1IsVisible"] = false;
                    Context["Total1Caption"] = "调价前金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Total2Caption"] = "调价后金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;
                    Context["MarginCaption"] = "调价差额";
                    Context["MarginIsVisible"] = true;

                    p = UserLimit.CBDZD_DJZX_DY;
                    ReplaceText = UserLimit.CBDZD_DJZX_CBCK ? "" : "****";
                    break;
                 // Distribution types show a second branch. K2Tag switches its parent to Branch2,
                 // so the receiving warehouse follows the receiving branch rather than Branch1.
                 // The phid and price filters shown here match the @PHID and @priceid parameters
                 // the helper adds for 212 and 218.
                 case "218":     // 同价配货单
                    Context["title"] = "同价配货单统计--列表";
                    Context["Qty1Caption"] = "发货数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "参考发货金额";
                    Context["Total1DataField"] = "Totalin";

                    Context["Qty2Caption"] = "验收数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Total2Caption"] = "参考验收金额";

                    Context["Total2DataField"] = "Totalout";
                    Context["BC1Label"] = "发货机构";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    
                    Context["K1Label"] = "发货仓库";

                    Context["BC2Label"] = "收货机构"; 
                    Context["BC2Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
                    Context["BC2IsVisible"] = true;

                    Context["K2Label"] = "收货仓库";
                    Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";

                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;

                    Context["Qty2IsVisible"] = true;
                    Context["Total2IsVisible"] = true;

                    p = UserLimit.TJPHD_DJZX_DY;
                    ReplaceText = UserLimit.TJPHD_DJZX_CBCK ? "" : "****";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;
                    break;
                case "212":     // 变价配货单
                    Context["title"] = "变价配货单统计--列表";
                    Context["Qty1Caption"] = "发货数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "参考发货金额";
                    Context["Total1DataField"] = "Totalin";

                    Context["Qty2Caption"] = "验收数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Total2Caption"] = "参考验收金额";

                    Context["Total2DataField"] = "Totalout";
                    Context["BC1Label"] = "发货机构";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";

                    Context["K1Label"] = "发货仓库";

                    Context["BC2Label"] = "收货机构";
                    Context["BC2Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
                    Context["BC2IsVisible"] = true;

                    Context["K2Label"] = "收货仓库";
                    Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";

                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;

                    Context["Qty2IsVisible"] = true;
                    Context["Total2IsVisible"] = true;
                    p = UserLimit.BJPHD_DJZX_DY;
                    ReplaceText = UserLimit.BJPHD_DJZX_CBCK ? "" : "****";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;

                    break;
                // Franchise distribution keeps the default qty and Total fields and also shows a
                // reference total. The "222" summary case therefore adds ReferenceTotal to the
                // default pair. No mask is set, so costs stay visible.
                case "222":      // 加盟商配货单
                    Context["title"] = "加盟商配货单统计--列表";
                    Context["Qty1Caption"] = "配货数量";
                    Context["Qty1DataField"] = "qty";
                    Context["Total1Caption"] = "含税金额";
                    Context["Total1DataField"] = "Total";

                    Context["BC1Label"] = "配货机构";
                    Context["BC1Tag"] = "SELECTTYPE=11|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";

                    Context["K1Label"] = "发货仓库";


                    Context["BC2Label"] = "收货机构";
                    Context["BC2Tag"] = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
                    Context["BC2IsVisible"] = true;

                    Context["K2Label"] = "收货仓库";

                    Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    p = UserLimit.JMSPHD_DJZX_DY;

                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                case "224":      // 加盟商退货单
                    Context["title"] = "加盟商退货单统计--列表";
                    Context["Qty1Caption"] = "退货数量";
                    Context["Qty1DataField"] = "qty";
                    Context["Total1Caption"] = "含税金额";
                    Context["Total1DataField"] = "Total";

                    Context["BC1Label"] = "退货机构";
                    Context["BC1Tag"] = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,sBtype";

                    Context["K1Label"] = "发货仓库";

                    Context["BC2Label"] = "收货机构";
                    Context["BC2Tag"] = "SELECTTYPE=11|ISQUICKQUERY=1|CLEARCONTROL=sKtype2,Employee";
                    Context["BC2IsVisible"] = true;

                    Context["K2Label"] = "收货仓库";

                    Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    // For non-franchise users, the employee picker depends on Branch2, the
                    // receiving branch. Franchise operators keep the Branch1 default.
                    if (!isJmBranch)
                        Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    p = UserLimit.JMSTHD_DJZX_DY;
                    // This type uses its own cost-view permission, JMSTHD_DJZX_JMDCBCK, rather
                    // than a CBCK flag.
                    ReplaceText = UserLimit.JMSTHD_DJZX_JMDCBCK ? "" : "****";

                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                // An unknown type gets an empty title and keeps every default, including print
                // enabled and no mask.
                default:
                    Context["title"] = "";
                    break;
            }
            // These replace the true set earlier, which no case changes. Non-franchise users can
            // edit both branch pickers. A franchise operator can edit BC1 only on 222 and BC2 only
            // on 224, so on type 34, for example, both are locked.
            Context["BC1IsEnabled"] = !(isJmBranch && PageParams["vchtype"].ToString() != "222");
            Context["BC2IsEnabled"] = !(isJmBranch && PageParams["vchtype"].ToString() != "224");
            Context["enablePrint"] = p;
            Context["ReplaceText"] = ReplaceText;
            Context["obj"] = PageParams;
            // The data source shares the same PageParams object, so its queries see the vchtype
            // that configured the columns here.
            Context["AllBillTotalListDataSource"] = new AllBillTotalListDataSource(PageParams);
            // The current user's ID is passed as the etypeid that limits which price types are
            // listed.
            Context["PriceList"] = getPriceList(AppUtils.UserInfo.UserID);
        }

        //获取价格体系
        IHashObjectList getPriceList(string etypeid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", etypeid);
                // A blank PriceTypeID row labelled as bill price, with sortlevel 0, is added to
                // the price types the function returns for this user. The function's rows are
                // restricted to types S and R, and the result is sorted by sortlevel.
                return dbHelper.Select(@"SELECT '' AS PriceTypeID,'单据价格' AS DisplayName,0 AS sortlevel UNION ALL SELECT PriceTypeID,DisplayName,sortlevel FROM FN_GetPowerRangePriceTypeList(@etypeid) PL WHERE pl.Type IN ('S','R') ORDER BY sortlevel");
            }
        }
    }
    [Serializable]
    [DelayQueryAttribute]
    public class AllBillTotalListDataSource : XWDbPagerDataSource
    {
        public AllBillTotalListDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// A new helper is built per query around the dbHelper that the base class passes in, so
        /// parameters from one query do not carry over through this class.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var helper = new AllBillTotalListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Each name must match a column returned by FZAllBillTotalList and the DataField bound for
        /// that type in Initialize. For example, type 24 binds Qty1 to qtyin, so the summary also
        /// uses qtyin.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            switch (queryParams["vchtype"].ToString())
            {
                case "24":  // 销售换货
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                case "21":  // 变价调拨
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("Totalout");
                    break;
                case "150":     // 明细调整
                    items.Add("qty");
                    break;
                case "16":      // 拆卸组装
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                case "57":      // 成本调整
                    items.Add("Totalin");
                    items.Add("Totalout");
                    items.Add("Total_C");  
                    break;
                // Both distribution types bind the in and out quantity and amount fields, so they
                // share one summary list.
                case "212":     // 变价配货单
                case "218":     // 同价配货单
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                case "222":      // 加盟商配货单
                case "224":      // 加盟商退货单
                    items.Add("qty");
                    items.Add("Total");
                    items.Add("ReferenceTotal");
                    break;
                // Covers every type that keeps the qty and Total defaults in Initialize (34, 6,
                // 11, 45, 12, 17, 14, 9, 126, 139) and any unknown vchtype.
                default:
                    items.Add("qty");
                    items.Add("Total");
                    break;
            }
        }

    }
}
