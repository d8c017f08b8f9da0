/*
 * Builds the settings for a bill-statistics detail page from the "vchtype" page parameter.
 * Initialize first writes default labels, selector tag strings, column captions, data-field names
 * and visibility flags into Context. A switch on vchtype then overwrites only the entries that
 * bill type needs, so the defaults must be written before it. Afterwards the method sets whether
 * the branch selectors are enabled from the operator type, and sets the print flag, the masking
 * text, a data source built from PageParams and a price-type list. getPriceList reads that
 * price-type list from the database for the current user.
 */
using System;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.BillCenter
{
    /// <summary>
    /// Page service whose only output is the Context entries written in Initialize; it keeps no
    /// fields of its own, so every value the page reads is set on each initialization.
    /// </summary>
    public class AllBillTotalDetailService : PageService
    {
        /// <summary>
        /// Calls base.Initialize before writing any entries. For example, vchtype "24" keeps the
        /// BC1 defaults but makes K2, Qty2 and Total2 visible, and points Qty1 at "qtyin" and
        /// Total1 at "Totalin".
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Read once and used in two places: in case "224" to repoint ETag, and after the
            // switch to decide BC1IsEnabled and BC2IsEnabled.
            bool isOperJM = AppUtils.UserInfo.IsJmOperator;

            // Stays true unless a case assigns a permission flag, so the default branch for an
            // unknown vchtype leaves printing enabled.
            bool isVisiblePrint = true;
            // Becomes "****" only when the case's matching permission flag is false. Cases "11",
            // "45", "24", "12", "150" and "222" never assign it, so it stays empty for them.
            string ReplaceText = "";

            // Default pipe-separated KEY=VALUE tag strings for the selector controls, tied to
            // Branch1 through PARENTCONTROL. Several cases replace BTag, BC1Tag or K2Tag with
            // their own strings.
            Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=34||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["BIsVisible"] = true;
            Context["BC1Label"] = "机构全名";
            // The CLEARCONTROL list names the controls tied to this selector; cases that replace
            // BC1Tag change both SELECTTYPE and this list.
            Context["BC1Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
            Context["BC1IsEnabled"] = true;
            Context["K1Label"] = "仓库全名";
            Context["K1Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            // The second branch and warehouse pair starts hidden with empty labels. Only the
            // two-warehouse cases show K2, and only "218", "212", "222" and "224" also show BC2.
            Context["BC2Label"] = "";
            Context["BC2Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1";
            Context["BC2IsEnabled"] = true;
            Context["BC2IsVisible"] = false;
            Context["K2Label"] = "";
            Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["K2IsVisible"] = false;

            // Each quantity and amount column pairs a caption with the data field it binds to.
            // Captions start empty and are filled per case, and the second pair starts hidden.
            Context["Qty1Caption"] = "";
            Context["Qty1DataField"] = "qty";
            Context["Qty1IsVisible"] = true;
            Context["Total1Caption"] = "";
            Context["Total1DataField"] = "Total";
            Context["Total1IsVisible"] = true;
            Context["Qty2Caption"] = "";
            Context["Qty2DataField"] = "qtyout";
            Context["Qty2IsVisible"] = false;
            Context["Total2Caption"] = "";
            Context["Total2DataField"] = "Totalout";
            Context["Total2IsVisible"] = false;

            // The margin column binds to "Total_C" and is made visible only by case "57".
            Context["MarginCaption"] = "";
            Context["MarginDataField"] = "Total_C";
            Context["MarginIsVisible"] = false;

            // Turned on only by the distribution cases: "218" and "212" show Phid and Price, while
            // "222" and "224" show Price and ReferenceTotal.
            Context["isVisiblePhid"] = false;
            Context["isVisiblePrice"] = false;
            Context["isVisibleReferenceTotal"] = false;

            // The switch compares exact strings. A value that matches no case takes the default
            // branch, which sets an empty title and leaves all defaults and flags as set above.
            string vchtype = PageParams["vchtype"].ToString();
            switch (vchtype)
            {
                // Replaces both BC1Tag and BTag for this type and masks amounts when the CBCK
                // permission is missing.
                case "34":
                    Context["title"] = "采购入库单统计--明细";
                    Context["Qty1Caption"] = "采购数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    isVisiblePrint = UserLimit.CGRKD_DJZX_DY;
                    ReplaceText = UserLimit.CGRKD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "6":
                    Context["title"] = "采购退货单统计--明细";
                    Context["Qty1Caption"] = "退货数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    isVisiblePrint = UserLimit.CGTHD_DJZX_DY;
                    ReplaceText = UserLimit.CGTHD_DJZX_CBCK == false ? "****" : "";
                    break;
                // Sets no ReplaceText, so amounts are never masked for this type regardless of
                // permissions.
                case "11":
                    Context["title"] = "销售出库单统计--明细";
                    Context["Qty1Caption"] = "销售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    isVisiblePrint = UserLimit.XSCKD_DJZX_DY;
                    break;
                case "45":
                    Context["title"] = "销售退货单统计--明细";
                    Context["Qty1Caption"] = "销售退货数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    isVisiblePrint = UserLimit.XSTHD_DJZX_DY;
                    break;
                // Two-warehouse layout: the first column pair binds to the "in" fields and the
                // second to the "out" fields. The labels place the out warehouse at K1 and the in
                // warehouse at K2.
                case "24":
                    Context["title"] = "销售换货单统计--明细";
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
                    isVisiblePrint = UserLimit.XSHHD_DJZX_DY;
                    break;
                case "12":
                    Context["title"] = "零售单统计--明细";
                    Context["Qty1Caption"] = "零售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    isVisiblePrint = UserLimit.LSD_DJZX_DY;
                    break;
                // Transfer and stock-adjustment types from here on mostly set BIsVisible to false,
                // hiding the B selector that purchase and sales types keep.
                case "17":
                    Context["title"] = "同价调拨单统计--明细";
                    Context["Qty1Caption"] = "调拨数量";
                    Context["Total1Caption"] = "调拨金额";
                    Context["K1Label"] = "发货仓库";
                    Context["K2Label"] = "收货仓库";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    isVisiblePrint = UserLimit.TJDBD_DJZX_DY;
                    ReplaceText = UserLimit.TJDBD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "21":
                    Context["title"] = "变价调拨单统计--明细";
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
                    isVisiblePrint = UserLimit.BJDBD_DJZX_DY;
                    ReplaceText = UserLimit.BJDBD_DJZX_CBCK == false ? "****" : "";
                    break;
                // Quantity-only layout: Total1 is hidden and no other amount column is shown, so
                // the page displays quantities alone.
                case "150":
                    Context["title"] = "明细调整单统计--明细";
                    Context["BIsVisible"] = false;
                    Context["Qty1Caption"] = "调整数量";
                    Context["Total1IsVisible"] = false;
                    isVisiblePrint = UserLimit.MXDZD_DJZX_DY;
                    break;
                case "14":
                    Context["title"] = "报溢单统计--明细";
                    Context["Qty1Caption"] = "报溢数量";
                    Context["Total1Caption"] = "报溢金额";
                    Context["BIsVisible"] = false;
                    isVisiblePrint = UserLimit.BYD_DJZX_DY;
                    ReplaceText = UserLimit.BYD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "9":
                    Context["title"] = "报损单统计--明细";
                    Context["Qty1Caption"] = "报损数量";
                    Context["Total1Caption"] = "报损金额";
                    Context["BIsVisible"] = false;
                    isVisiblePrint = UserLimit.BSD_DJZX_DY;
                    ReplaceText = UserLimit.BSD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "16":
                    Context["title"] = "拆卸组装单统计--明细";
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
                    isVisiblePrint = UserLimit.CXZZD_DJZX_DY;
                    ReplaceText = UserLimit.CXZZD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "126":
                    Context["title"] = "获赠单统计--明细";
                    Context["Qty1Caption"] = "获赠数量";
                    Context["Total1Caption"] = "获赠金额";
                    Context["BIsVisible"] = false;
                    isVisiblePrint = UserLimit.HZD_DJZX_DY;
                    ReplaceText = UserLimit.HZD_DJZX_CBCK == false ? "****" : "";
                    break;
                case "139":
                    Context["title"] = "赠送单统计--明细";
                    Context["Qty1Caption"] = "赠送数量";
                    Context["Total1Caption"] = "赠送金额";
                    Context["BIsVisible"] = false;
                    isVisiblePrint = UserLimit.ZSD_DJZX_DY;
                    ReplaceText = UserLimit.ZSD_DJZX_CBCK == false ? "****" : "";
                    break;
                // The two amount columns hold the values before and after the change ("Totalin"
                // and "Totalout"). The margin column ("Total_C") is shown with the difference
                // caption.
                case "57":
                    Context["title"] = "成本调整单统计--明细";
                    Context["BIsVisible"] = false;
                    Context["Qty1IsVisible"] = true;
                    Context["Qty1Caption"] = "数量";
                    Context["Total1Caption"] = "调价前金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Total2Caption"] = "调价后金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;
                    Context["MarginCaption"] = "调价差额";
                    Context["MarginIsVisible"] = true;

                    isVisiblePrint = UserLimit.CBDZD_DJZX_DY;
                    ReplaceText = UserLimit.CBDZD_DJZX_CBCK == false ? "****" : "";
                    break;
                // Shares its layout with case "212" entry for entry; the two differ only in title
                // and in which permission flags drive printing and masking.
                case "218":
                    Context["title"] = "同价配货单统计--明细";

                    Context["Qty1Caption"] = "发货数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "参考发货金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Qty2Caption"] = "验收数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Total2Caption"] = "参考验收金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Qty2IsVisible"] = true;
                    Context["Total2IsVisible"] = true;

                    Context["BC1Label"] = "发货机构";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    Context["K1Label"] = "发货仓库";
                    Context["BC2Label"] = "收货机构";
                    // The receiving-branch selector clears only sKtype2, and K2Tag below switches
                    // its parent to Branch2, so the receiving warehouse follows this second branch
                    // rather than Branch1.
                    Context["BC2Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
                    Context["BC2IsVisible"] = true;

                    Context["K2Label"] = "收货仓库";
                    Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;

                    isVisiblePrint = UserLimit.TJPHD_DJZX_DY;
                    ReplaceText = UserLimit.TJPHD_DJZX_CBCK == false ? "****" : "";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;
                    break;
                case "212":
                    Context["title"] = "变价配货单统计--明细";

                    Context["Qty1Caption"] = "发货数量";
                    Context["Qty1DataField"] = "qtyin";
                    Context["Total1Caption"] = "参考发货金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Qty2Caption"] = "验收数量";
                    Context["Qty2DataField"] = "qtyout";
                    Context["Total2Caption"] = "参考验收金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Qty2IsVisible"] = true;
                    Context["Total2IsVisible"] = true;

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

                    isVisiblePrint = UserLimit.BJPHD_DJZX_DY;
                    ReplaceText = UserLimit.BJPHD_DJZX_CBCK == false ? "****" : "";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;
                    break;
                // Restores the default "qty"/"Total" bindings explicitly and sets no ReplaceText,
                // so amounts for this type are never masked.
                case "222":
                    Context["title"] = "加盟商配货单统计--明细";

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

                    isVisiblePrint = UserLimit.JMSPHD_DJZX_DY;
                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                // The sending and receiving selectors use the reverse SELECTTYPE pair from case
                // "222".
                case "224":
                    Context["title"] = "加盟商退货单统计--明细";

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

                    // For an operator who is not JM, ETag follows Branch2 (the receiving branch)
                    // instead of Branch1.
                    if (!isOperJM)
                    {
                        Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    }

                    isVisiblePrint = UserLimit.JMSTHD_DJZX_DY;
                    // Masking here depends on the JMDCBCK flag rather than the CBCK flag used by
                    // the other cases.
                    ReplaceText = UserLimit.JMSTHD_DJZX_JMDCBCK == false ? "****" : "";
                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                // Leaves isVisiblePrint true and ReplaceText empty, since neither is assigned
                // here.
                default:
                    Context["title"] = "";
                    break;
            }
            // This overrides the enabled flags set before the switch. A non-JM operator gets both
            // selectors enabled. A JM operator gets both disabled except that "222" keeps BC1
            // enabled and "224" keeps BC2 enabled. For example, a JM operator on "224" gets
            // BC1IsEnabled false and BC2IsEnabled true.
            Context["BC1IsEnabled"] = (isOperJM && (vchtype != "222")) ? false : true;
            Context["BC2IsEnabled"] = (isOperJM && (vchtype != "224")) ? false : true;

            // Published only after the switch so that the case's permission flag, or the default
            // true, is what reaches the page.
            Context["enablePrint"] = isVisiblePrint;
            Context["ReplaceText"] = ReplaceText;
            // The page receives the raw parameters, and the data source is built from the same
            // PageParams object.
            Context["obj"] = PageParams;
            Context["AllBillTotalDetailDataSource"] = new AllBillTotalDetailDataSource(PageParams);

            // The price-type list is loaded for the logged-in user's ID on every initialization,
            // regardless of vchtype.
            Context["PriceList"] = getPriceList(AppUtils.UserInfo.UserID);
        }

        /// <summary>
        /// Returns one fixed row (empty PriceTypeID, bill-price label, sortlevel 0) joined by UNION
        /// ALL with the rows from FN_GetPowerRangePriceTypeList whose Type is 'S' or 'R'. The ORDER
        /// BY applies to the combined result, so the fixed row comes first only when no returned
        /// sortlevel is below 0.
        /// </summary>
        IHashObjectList getPriceList(string etypeid)
        {
            // The ID is inserted into the SQL text directly. A null ID becomes an empty string,
            // and each single quote is doubled so the literal stays closed; for example, ab'c is
            // sent as 'ab''c'.
            var sql = string.Format(@"SELECT '' AS PriceTypeID,'单据价格' AS DisplayName,0 AS sortlevel 
UNION ALL
SELECT PriceTypeID,DisplayName,sortlevel FROM FN_GetPowerRangePriceTypeList('{0}') PL WHERE pl.Type IN ('S','R') ORDER BY sortlevel", (etypeid ?? "").Replace("'", "''"));
            // The helper is disposed when the method returns, after Select has produced the list
            // that is handed back to Initialize.
            using (var db = AppUtils.CreateDbHelper())
            {
                return db.Select(sql);
            }
        }
    }
}
