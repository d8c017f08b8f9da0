/*
 * Builds the setup for a bill statistics query page and runs the query behind it, driven by the
 * page's vchtype parameter. Initialize writes default captions, data fields, visibility, print
 * rights and cost masking into Context, then overrides them in a switch on vchtype. It then stores
 * default branch and date filters as Context["info"], an AllBillTotalDataSource built from the
 * same page parameters, and the user's price types. On query, the data source hands its parameters
 * to AllBillTotalDataSourceHelper, which maps them onto the FZAllBillTotal procedure. The data
 * source also picks the totalled columns by vchtype.
 */
using System;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    /// <summary>
    /// Page service that keeps no fields of its own; everything it produces is written into Context
    /// during Initialize.
    /// </summary>
    public class AllBillTotalService : PageService
    {
        /// <summary>
        /// Calls the base setup before writing any Context key, then writes defaults, then per-type
        /// overrides. The defaults must stay above the switch, because each case writes only the
        /// keys it changes and relies on the defaults for the rest.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Hash of initial filter values; it is filled after the switch and stored as
            // Context["info"] at the end.
            IHashObject _info = new HashObject();
            // Read once and reused in the switch (case 224) and in the branch defaults after it,
            // so every decision sees the same value.
            bool _isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string _branchId = AppUtils.UserInfo.BranchID.ToString();
            //加载查询机构条件
            Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";

            // Default tag of the B control; cases 34 and 6 replace it, and most other cases hide
            // the control by setting BIsVisible to false.
            Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=34||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["BIsVisible"] = true;
            Context["BC1Label"] = "机构全名";
            // Default tag of the first branch control. Cases 17, 21, 150, 14, 9, 16, 126, 139 and
            // 57 keep it, while the other listed cases replace it with their own SELECTTYPE and
            // CLEARCONTROL list.
            Context["BC1Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
            Context["BC1IsEnabled"] = true;
            Context["K1Label"] = "仓库全名";
            Context["K1Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            // The second branch control starts hidden with an empty label; only cases 218, 212,
            // 222 and 224 show it and label it.
            Context["BC2Label"] = "";
            Context["BC2Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1";
            Context["BC2IsEnabled"] = true;
            Context["BC2IsVisible"] = false;
            // The second warehouse control is hidden by default; cases 24, 17, 21, 16, 218, 212,
            // 222 and 224 show it.
            Context["K2Label"] = "";
            Context["K2Tag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch1|ISMUSTPARENT=1";
            Context["K2IsVisible"] = false;
            // Each Caption/DataField/IsVisible triple describes one grid column. The DataField
            // values name the same columns AddSummaryItems totals for each type: qty and Total by
            // default, and qtyin/qtyout with Totalin/Totalout for the paired types.
            Context["Qty1Caption"] = "";
            Context["Qty1DataField"] = "qty";
            Context["Qty1IsVisible"] = true;
            Context["Total1Caption"] = "";
            Context["Total1DataField"] = "Total";
            Context["Total1IsVisible"] = true;
            // The second quantity and amount columns start hidden; types reporting an in side and
            // an out side make them visible and point Qty1/Total1 at qtyin/Totalin.
            Context["Qty2Caption"] = "";
            Context["Qty2DataField"] = "qtyout";
            Context["Qty2IsVisible"] = false;
            Context["Total2Caption"] = "";
            Context["Total2DataField"] = "Totalout";
            Context["Total2IsVisible"] = false;
            // The margin column, bound to Total_C, is shown only for case 57, which is also the
            // only type whose summary adds Total_C.
            Context["MarginCaption"] = "";
            Context["MarginDataField"] = "Total_C";
            Context["MarginIsVisible"] = false;
            // The Phid, price and reference total columns are off by default. Cases 218 and 212
            // enable Phid and price, and cases 222 and 224 enable price and reference total,
            // matching the ReferenceTotal summary for those two types.
            Context["isVisiblePhid"] = false;
            Context["isVisiblePrice"] = false;
            Context["isVisibleReferenceTotal"] = false;
            // Printing defaults to allowed, so a vchtype that reaches the default branch keeps
            // printing enabled with an empty title.
            Context["enablePrint"] = true;
            // Empty ReplaceText is the default. Cases with a cost-view right set it to **** when
            // that right is missing, while cases 11, 45, 24, 12, 150 and 222 leave it empty.
            Context["ReplaceText"] = "";
            // vchtype is compared as an exact string, so "34" matches its case but "034" or " 34"
            // falls to the default branch.
            string _vchType = this.PageParams["vchtype"].ToString();
            //单据类型名称,打印权限,只读单价
            switch (_vchType)
            {
                // Cases 34 and 6 pair a print right with a cost-view right, and they are the only
                // cases that also replace BTag.
                case "34":
                    Context["title"] = "采购入库单统计";
                    Context["Qty1Caption"] = "采购数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    Context["enablePrint"] = UserLimit.CGRKD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.CGRKD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                case "6":
                    Context["title"] = "采购退货单统计";
                    Context["Qty1Caption"] = "退货数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,Employee,sBtype";
                    Context["BTag"] = "ISQUICKQUERY=1|SELECTTYPE=1||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                    Context["enablePrint"] = UserLimit.CGTHD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.CGTHD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                case "11":
                    Context["title"] = "销售出库单统计";
                    Context["Qty1Caption"] = "销售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    Context["enablePrint"] = UserLimit.XSCKD_DJZX_DY;
                    break;
                case "45":
                    Context["title"] = "销售退货单统计";
                    Context["Qty1Caption"] = "销售退货数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    Context["enablePrint"] = UserLimit.XSTHD_DJZX_DY;
                    break;
                // Case 24 shows two quantity and two amount columns. Qty1/Total1 read
                // qtyin/Totalin and Qty2/Total2 read qtyout/Totalout, the same four columns
                // AddSummaryItems totals for 24.
                case "24":
                    Context["title"] = "销售换货单统计";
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
                    Context["enablePrint"] = UserLimit.XSHHD_DJZX_DY;
                    break;
                case "12":
                    Context["title"] = "零售单统计";
                    Context["Qty1Caption"] = "零售数量";
                    Context["Total1Caption"] = "含税金额";
                    Context["BC1Tag"] = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype1,sKtype2,Employee,sBtype";
                    Context["enablePrint"] = UserLimit.LSD_DJZX_DY;
                    break;
                // Cases 17 and 21 relabel both warehouse controls and hide the B control. Case 17
                // keeps the single qty/Total pair, while 21 reads qtyin, Totalin and Totalout.
                case "17":
                    Context["title"] = "同价调拨单统计";
                    Context["Qty1Caption"] = "调拨数量";
                    Context["Total1Caption"] = "调拨金额";
                    Context["K1Label"] = "发货仓库";
                    Context["K2Label"] = "收货仓库";
                    Context["K2IsVisible"] = true;
                    Context["BIsVisible"] = false;
                    Context["enablePrint"] = UserLimit.TJDBD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.TJDBD_DJZX_CBCK ? "" : "****";//调拨单显示成本价处理
                    break;
                case "21":
                    Context["title"] = "变价调拨单统计";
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
                    Context["enablePrint"] = UserLimit.BJDBD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.BJDBD_DJZX_CBCK ? "" : "****";//调拨单显示成本价处理
                    break;
                // Case 150 shows only the quantity column and hides the amount, which matches its
                // summary of qty alone.
                case "150":
                    Context["title"] = "明细调整单统计";
                    Context["BIsVisible"] = false;
                    Context["Qty1Caption"] = "调整数量";
                    Context["Total1IsVisible"] = false;
                    Context["enablePrint"] = UserLimit.MXDZD_DJZX_DY;
                    break;
                case "14":
                    Context["title"] = "报溢单统计";
                    Context["Qty1Caption"] = "报溢数量";
                    Context["Total1Caption"] = "报溢金额";
                    Context["BIsVisible"] = false;
                    Context["enablePrint"] = UserLimit.BYD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.BYD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;							
                case "9":
                    Context["title"] = "报损单统计";
                    Context["Qty1Caption"] = "报损数量";
                    Context["Total1Caption"] = "报损金额";
                    Context["BIsVisible"] = false;
                    Context["enablePrint"] = UserLimit.BSD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.BSD_DJZX_CBCK ? "" : "****";//报损显示成本价处理
                    break;
                case "16":
                    Context["title"] = "拆卸组装单统计";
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
                    Context["enablePrint"] = UserLimit.CXZZD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.CXZZD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                case "126":
                    Context["title"] = "获赠单统计";
                    Context["Qty1Caption"] = "获赠数量";
                    Context["Total1Caption"] = "获赠金额";
                    Context["BIsVisible"] = false;
                    Context["enablePrint"] = UserLimit.HZD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.HZD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                case "139":
                    Context["title"] = "赠送单统计";
                    Context["Qty1Caption"] = "赠送数量";
                    Context["Total1Caption"] = "赠送金额";
                    Context["BIsVisible"] = false;
                    Context["enablePrint"] = UserLimit.ZSD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.ZSD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                // Case 57 hides quantity and shows the before, after and margin amounts from
                // Totalin, Totalout and Total_C.
                case "57":
                    Context["title"] = "成本调整单统计";
                    Context["BIsVisible"] = false;
                    Context["Qty1IsVisible"] = false;
                    Context["Total1Caption"] = "调价前金额";
                    Context["Total1DataField"] = "Totalin";
                    Context["Total2Caption"] = "调价后金额";
                    Context["Total2DataField"] = "Totalout";
                    Context["Total2IsVisible"] = true;
                    Context["MarginCaption"] = "调价差额";
                    Context["MarginIsVisible"] = true;
                    Context["enablePrint"] = UserLimit.CBDZD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.CBDZD_DJZX_CBCK ? "" : "****";//显示成本价处理
                    break;
                // Cases 218 and 212 set the same layout apart from title and rights. Both branch
                // controls are visible, and K2Tag names Branch2 as parent, so the second warehouse
                // depends on the second branch instead of Branch1.
                case "218":
                    Context["title"] = "同价配货单统计";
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
                    Context["enablePrint"] = UserLimit.TJPHD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.TJPHD_DJZX_CBCK ? "" : "****";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;
                    break;
                case "212":
                    Context["title"] = "变价配货单统计";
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
                    Context["enablePrint"] = UserLimit.BJPHD_DJZX_DY;
                    Context["ReplaceText"] = UserLimit.BJPHD_DJZX_CBCK ? "" : "****";
                    Context["isVisiblePhid"] = true;
                    Context["isVisiblePrice"] = true;
                    break;
                // Case 222 restates the default qty and Total fields explicitly. Its BC1 and BC2
                // tags use SELECTTYPE 11 and 16, the reverse of case 224.
                case "222"://加盟商配货单统计
                    Context["title"] = "加盟商配货单统计";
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
                    Context["enablePrint"] = UserLimit.JMSPHD_DJZX_DY;
                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                case "224"://加盟商退货单统计
                    Context["title"] = "加盟商退货单统计";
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
                    // For a user who is not a Jm operator, ETag is switched to take Branch2 as
                    // parent; Jm operators keep the default Branch1 parent.
                    if (!_isJmOperator)
                    {
                        Context["ETag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
                    }
                    Context["enablePrint"] = UserLimit.JMSTHD_DJZX_DY;
                    // This case reads the JMSTHD_DJZX_JMDCBCK right rather than a right ending in
                    // DJZX_CBCK.
                    Context["ReplaceText"] = UserLimit.JMSTHD_DJZX_JMDCBCK ? "" : "****";
                    Context["isVisiblePrice"] = true;
                    Context["isVisibleReferenceTotal"] = true;
                    break;
                // An unknown vchtype only clears the title; every other key keeps the default
                // written above.
                default:
                    Context["title"] = "";
                    break;
            }
            //重置机构信息,加盟商操作员，明细调整单，过滤ctypeid 
            _info["ctypeid1"] = (_isJmOperator && _vchType != "222") ? _branchId : this.PageParams["vchtype"].ToString() == "224" ? "" : "00001";
            // The branch id above and this name come from the same nested conditional, read as a ?
            // b : (c ? d : e). A Jm operator on any type but 222 gets the own branch; otherwise
            // 224 gets an empty id and name, and every other type gets "00001" with the name 内部机构.
            // Example: a Jm operator opening 222 gets "00001", while a non-operator opening 224
            // gets "".
            _info["cfullname1"] = (_isJmOperator && _vchType != "222") ? AppUtils.GetBaseFullName("Branch", _branchId) : this.PageParams["vchtype"].ToString() == "224" ? "" : "内部机构";
            _info["ctypeid2"] = "";
            _info["cfullname2"] = "";
            // Only the four two-branch types fill the second branch; for every other type ctypeid2
            // and cfullname2 stay empty.
            if (_vchType == "218" || _vchType == "212" || _vchType == "222" || _vchType == "224")
            {
                // This mirrors the first rule with 222 and 224 swapped. Example: a Jm operator on
                // 224 gets the own branch as the first branch and "00001" as the second. On 222
                // the operator gets "00001" first and the own branch second, and on 218 or 212 the
                // own branch on both sides.
                _info["ctypeid2"] = (_isJmOperator && _vchType != "224") ? _branchId : this.PageParams["vchtype"].ToString() == "222" ? "" : "00001";
                _info["cfullname2"] = (_isJmOperator && _vchType != "224") ? AppUtils.GetBaseFullName("Branch", _branchId) : this.PageParams["vchtype"].ToString() == "222" ? "" : "内部机构";
            }
            // A branch control is disabled exactly when it was filled with the user's own branch
            // above. For a Jm operator, 224 locks BC1 and leaves BC2 editable, 222 does the
            // reverse, 212 and 218 lock both, and other types lock BC1. For non-operators both
            // stay enabled.
            Context["BC1IsEnabled"] = !(_isJmOperator && _vchType != "222");
            Context["BC2IsEnabled"] = !(_isJmOperator && _vchType != "224");
            //重置日期信息
            _info["StartDate"] = AppUtils.CheckMonthProcDate();
            // The start date comes from CheckMonthProcDate and the end date from GetCruDate. The
            // keys StartDate and Enddate use the same spelling that the helper reads from its
            // query parameters.
            _info["Enddate"] = AppUtils.GetCruDate();
            Context["info"] = _info;
            // The data source keeps the same PageParams object, so its query and its summaries use
            // the vchtype read here.
            Context["AllBillTotalDataSource"] = new AllBillTotalDataSource(PageParams);
            // Price types are loaded for the current user's id, which getPriceList passes as
            // @etypeid.
            Context["PriceList"] = this.getPriceList(AppUtils.UserInfo.UserID);
        }

        /// <summary>
        /// Returns the selectable price types. A fixed first row with an empty PriceTypeID and the
        /// name 单据价格 is followed by the rows of FN_GetPowerRangePriceTypeList for the given id
        /// whose Type is S or R.
        /// </summary>
        private IHashObjectList getPriceList(string etypeid)
        {
            // The helper is disposed when the using block ends, after Select has produced the list
            // it returns.
            using (DbHelper _helper = AppUtils.CreateDbHelper())
            {
                _helper.AddParameter("@etypeid", etypeid);
                // ORDER BY applies to the whole UNION ALL. The fixed row comes first only while
                // the function returns no sortlevel below 0, and rows tied at 0 have no set order.
                return _helper.Select(@"SELECT '' AS PriceTypeID,'单据价格' AS DisplayName,0 AS sortlevel 
                                                  UNION ALL
                                                  SELECT PriceTypeID,DisplayName,sortlevel FROM FN_GetPowerRangePriceTypeList(@etypeid) PL
                                                  WHERE pl.Type IN ('S','R') ORDER BY sortlevel");
            }
        }
    }

    #region AllBillTotalDataSource
    /// <summary>
    /// 单据统计查询
    /// </summary>
    [Serializable]
    [DelayQueryAttribute]
    public class AllBillTotalDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// Opens with the connection string of the user logged in when the source is built.
        /// </summary>
        public AllBillTotalDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Keeps the page parameters; DoQuery and AddSummaryItems both read vchtype from them.
            this.queryParams = pageParams;
        }

        #region 查询数据
        /// <summary>
        /// Builds a new helper on the DbHelper passed in for each query, so the parameters the
        /// helper adds go to that DbHelper only.
        /// </summary>
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            AllBillTotalDataSourceHelper helper = new AllBillTotalDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion

        /// <summary>
        /// Chooses the totalled columns by vchtype, using the names Initialize binds for each type.
        /// For example, 21 totals qtyin, Totalin and Totalout but not qtyout, since its second
        /// quantity column stays hidden.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
             switch (this.queryParams["vchtype"].ToString())
             {
                case "24":
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                case "21":
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("Totalout");
                    break;
                case "150":
                    items.Add("qty");
                    break;
                case "16":
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                // Case 57 totals the two amounts and their difference column Total_C, with no
                // quantity.
                case "57":
                    items.Add("Totalin");
                    items.Add("Totalout");
                    items.Add("Total_C");
                    break;
                case "212":
                case "218":
                    items.Add("qtyin");
                    items.Add("Totalin");
                    items.Add("qtyout");
                    items.Add("Totalout");
                    break;
                // Cases 222 and 224 add ReferenceTotal on top of qty and Total.
                case "222":
                case "224":
                    items.Add("qty");
                    items.Add("Total");
                    items.Add("ReferenceTotal");
                    break;
                 // Every other type, unknown ones included, totals qty and Total.
                 default:
                    items.Add("qty");
                    items.Add("Total");
                    break;
            }
        }
    };

    /// <summary>
    /// Turns page query parameters into stored procedure arguments on a DbHelper that belongs to
    /// the caller.
    /// </summary>
    public class AllBillTotalDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public AllBillTotalDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Rewrites the type and branch values first, then adds all parameters, then runs
        /// FZAllBillTotal. The rewrites must come before the AddParameter calls, because each
        /// parameter takes its variable's value at the moment it is added.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            string _vchType = queryParams["vchtype"].ToString();
            string cTypeId1 = "";
            string cTypeId2 = "";
            string kTypeId1 = "";
            string kTypeId2 = "";
            // Branch and warehouse ids default to empty strings when absent, while the other
            // filters below are passed straight from the indexer.
            cTypeId2 = queryParams.GetValue<string>("ctypeid2", "");
            cTypeId1 = queryParams.GetValue<string>("ctypeid1", "");
            kTypeId1 = queryParams.GetValue<string>("ktypeid1", "");
            kTypeId2 = queryParams.GetValue<string>("ktypeid2", "");
            //赋值加盟商入库机构 加盟商退货单统计单独用
            if ((queryParams["vchtype"].ToString() == "224"))
            {
                // For 224, a Jm operator sends 234 as @Vchtype and other users send 224. The tests
                // check queryParams["vchtype"] rather than _vchType, so the 222 test below still
                // sees the original value.
                _vchType = AppUtils.UserInfo.IsJmOperator ? "234" : queryParams["vchtype"].ToString();//加盟操作员
            }
            //赋值加盟商出库机构 加盟商配货单统计单独用
            if (queryParams["vchtype"].ToString() == "222")
            {
                // Same rewrite for 222: a Jm operator sends 232 instead.
                _vchType = AppUtils.UserInfo.IsJmOperator ? "232" : queryParams["vchtype"].ToString();//加盟操作员
            }
            //换回机构
            if (queryParams["vchtype"].ToString() == "224" || queryParams["vchtype"].ToString() == "222" || queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218")
            {
                // For the four two-branch types the ids are swapped. With ctypeid1 "A" and
                // ctypeid2 "B", the procedure receives @branchid "B" and @branchid2 "A". Warehouse
                // ids are not swapped.
                cTypeId2 = queryParams.GetValue<string>("ctypeid1", "");
                cTypeId1 = queryParams.GetValue<string>("ctypeid2", "");
            }
            this.dbHelper.AddParameter("@Vchtype", _vchType);
            this.dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            this.dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            this.dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            // ktypeid1 goes to @szKtypeId and ktypeid2 to @szKtypeIdOut.
            this.dbHelper.AddParameter("@szKtypeId", kTypeId1);
            this.dbHelper.AddParameter("@szKtypeIdOut", kTypeId2);
            this.dbHelper.AddParameter("@szBeginDate", queryParams["StartDate"]);
            this.dbHelper.AddParameter("@szEndDate", queryParams["Enddate"]);
            this.dbHelper.AddParameter("@szCategory", queryParams["Category"]);
            this.dbHelper.AddParameter("@szSeason", queryParams["Season"]);
            this.dbHelper.AddParameter("@branchid", cTypeId1);
            // The operator id comes from the session, not from the query parameters.
            this.dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            this.dbHelper.AddParameter("@branchid2", cTypeId2);
            // @PHID is added only for 212 and 218, the types whose page shows the Phid column.
            if (queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218")
            {
                this.dbHelper.AddParameter("@PHID", queryParams["phid"]);
            }

            // @priceid is added only for the four two-branch types; every other type calls the
            // procedure without it and without @PHID.
            if (queryParams["vchtype"].ToString() == "212" || queryParams["vchtype"].ToString() == "218" || queryParams["vchtype"].ToString() == "222" || queryParams["vchtype"].ToString() == "224")
            {
                this.dbHelper.AddParameter("@priceid", queryParams["priceid"]);
                
            }
            // Returns the procedure's table unchanged to the data source's DoQuery.
            DataTable dataTable = this.dbHelper.ExecuteProcedure("FZAllBillTotal");
            return dataTable;
        }

    }
    #endregion
}
