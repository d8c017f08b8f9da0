/*
 * Builds the page state for a stock in/out summary report and supplies its rows. Initialize
 * creates an inOutListDs over the request parameters and resolves display names for the product,
 * stock and handler filters, falling back to the user's defaults. SetContextVisible then sets one
 * flag per bill type column. The flags depend on whether StockUtils.GetUserStockConfig returns a
 * row, on the product name and the cost price limit, and, when there is a row, on per-bill
 * settings. inOutListDs runs Comm_StockChangeRep and picks its summary columns from the same
 * config row, which it looks up itself.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 进销存汇总表
    /// </summary>
    [NeedLogin]
    public class InOutStockTotalListService : PageService
    {
        #region 父类方法
        public override void Initialize()
        {
            base.Initialize();

            String strBdSp = "1";
            // The data source gets PageParams before the etypeid default and strBdSp are written
            // below. Its constructor adds its own strBdSp and OperatorId to the object it is
            // given.
            Context["inOutListDs"] = new inOutListDs(PageParams);

            // An empty ptypeid is replaced by UserInfo.PublicManPty only for this name lookup, and
            // PageParams["ptypeid"] stays empty. The stock name below follows the same rule with
            // ktypeid and PublicManKty.
            Context["pfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ptypeid"].ToString() == "" ?
               UserInfo.PublicManPty :
               PageParams["ptypeid"].ToString(), "ptype");

            Context["kfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString() == "" ?
                UserInfo.PublicManKty :
                PageParams["ktypeid"].ToString(), "stock");

            // Unlike the product and stock ids, an empty etypeid is written back into PageParams.
            // Later readers of PageParams therefore see the user's default handler instead of an
            // empty value.
            PageParams["etypeid"] = PageParams["etypeid"].ToString() == "" ?
                                  UserInfo.PublicManEty :
                                  PageParams["etypeid"];

            // The id "00001" gets a fixed label and skips the lookup, and any other id is resolved
            // with the "employee" kind. After the previous step, the empty-string test here only
            // matters when PublicManEty is itself empty.
            Context["efullname"] = PageParams["etypeid"].ToString() == "00001" ?
                "全部经手人" :
                AppUtils.GetUserSelectNameFromId(PageParams["etypeid"].ToString() == "" ?
                UserInfo.PublicManEty :
                PageParams["etypeid"].ToString(), "employee");

            // All five product info columns share the one showptypeinfo switch and are on only
            // when it is "1".
            Context["showtm"] = PageParams["showptypeinfo"].ToString() == "1";
            Context["showgg"] = PageParams["showptypeinfo"].ToString() == "1";
            Context["showxh"] = PageParams["showptypeinfo"].ToString() == "1";
            Context["showcd"] = PageParams["showptypeinfo"].ToString() == "1";
            Context["showdw"] = PageParams["showptypeinfo"].ToString() == "1";

            // The config row may be null; then strBdSp stays "1", otherwise it takes the row's
            // showBdPType value. Either way the value is stored in PageParams.
            DataRow rowBd = StockUtils.GetUserStockConfig();

            if (rowBd != null)
                strBdSp = rowBd["showBdPType"].ToString();
            PageParams["strBdSp"] = strBdSp;
            // Runs last, after the names and the data source are set, and fills the bill type
            // column flags from the same row.
            SetContextVisible(rowBd);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// A null row means no saved config, so flags come from the product and the cost price
        /// limit alone. A row adds its showsum, showmoney and per-bill settings.
        /// </summary>
        private void SetContextVisible(DataRow row)
        {
            if (row == null)
                NullRowDataAndCheckExistsLimit();
            else
                ExistsRowData(row);
        }
        /// <summary>
        /// Default flags when there is no config row. Common quantity columns are always on, each
        /// matching total follows Limit.LIMIT_CHECKCOSTPRICE, and product-specific columns also
        /// need the product name. For example, with productName "QP" and the limit off,
        /// showmaterialbackstockqty is true, showmaterialbackstocktotal is false and every
        /// V3/A8-only column is false.
        /// </summary>
        private void NullRowDataAndCheckExistsLimit()
        {
            // At most one of these three can be true; any other product name leaves all three
            // false and hides every product-gated column.
            bool showV3 = AppUtils.productName == "V3";
            bool showA8 = AppUtils.productName == "A8";
            bool showQp = AppUtils.productName == "QP";
            bool IsCostPriceLimit = Limit.LIMIT_CHECKCOSTPRICE;

            // showsum is the number 1 here, while ExistsRowData stores the row's value as a
            // string.
            Context["showsum"] = 1;

            Context["sqtotal"] = IsCostPriceLimit;
            Context["cbprice"] = IsCostPriceLimit;
            Context["bqtotal"] = IsCostPriceLimit;

            Context["showcgqty"] = true;
            Context["showcgtotal"] = IsCostPriceLimit;
            Context["showxsthqty"] = true;
            Context["showxsthtotal"] = IsCostPriceLimit;

            Context["showbyqty"] = true;
            Context["showbytotal"] = IsCostPriceLimit;

            Context["showtjdbrkqty"] = true;
            Context["showtjdbrktotal"] = IsCostPriceLimit;
            Context["showbjdbrkqty"] = true;
            Context["showbjdbrktotal"] = IsCostPriceLimit;
            Context["showczrkqty"] = true;
            Context["showczrktotal"] = IsCostPriceLimit;
            Context["showtjrkqty"] = true;
            Context["showtjrktotal"] = IsCostPriceLimit;

            Context["showhzqty"] = true;
            Context["showhztotal"] = IsCostPriceLimit;

            Context["showwtthqty"] = true;
            Context["showwtthtotal"] = IsCostPriceLimit;

            Context["showstshqty"] = true;
            Context["showstshtotal"] = IsCostPriceLimit;

            Context["showspwxrkqty"] = true;
            Context["showspwxrktotal"] = IsCostPriceLimit;

            Context["showcghhrkqty"] = true;
            Context["showcghhrktotal"] = IsCostPriceLimit;

            Context["showxshhrkqty"] = true;
            Context["showxshhrktotal"] = IsCostPriceLimit;

            // Only V3 and A8 get these columns, and the total also needs the cost price limit.
            Context["showwxdbrkqty"] = showV3 || showA8;
            Context["showwxdbrktotal"] = (showV3 || showA8) && IsCostPriceLimit;
            Context["showinnerinqty"] = true;
            Context["showinnerintotal"] = IsCostPriceLimit;

            // The material columns are QP-only, while the other-in pair below is shown for A8, V3
            // or QP.
            Context["showmaterialbackstockqty"] = showQp;
            Context["showmaterialbackstocktotal"] = showQp && IsCostPriceLimit;
            Context["showotherinqty"] = showA8 || showV3 || showQp;
            Context["showotherintotal"] = (showA8 || showV3 || showQp) && IsCostPriceLimit;

            // Both inner switches follow SysData.IfSType alone, in this branch and in
            // OutStockExistsRowData.
            Context["showinnerin"] = SysData.IfSType;
            Context["showinnerout"] = SysData.IfSType;

            Context["showxsqty"] = true;
            Context["showxstotal"] = IsCostPriceLimit;
            Context["showcgthqty"] = true;
            Context["showcgthtotal"] = IsCostPriceLimit;

            Context["showbsqty"] = true;
            Context["showbstotal"] = IsCostPriceLimit;

            Context["showtjdbckqty"] = true;
            Context["showtjdbcktotal"] = IsCostPriceLimit;
            Context["showbjdbckqty"] = true;
            Context["showbjdbcktotal"] = IsCostPriceLimit;
            Context["showczckqty"] = true;
            Context["showczcktotal"] = IsCostPriceLimit;
            Context["showtjckqty"] = true;
            Context["showtjcktotal"] = IsCostPriceLimit;

            Context["showzsqty"] = true;
            Context["showzstotal"] = IsCostPriceLimit;

            Context["showwtfhqty"] = true;
            Context["showwtfhtotal"] = IsCostPriceLimit;

            Context["showstthqty"] = true;
            Context["showstthtotal"] = IsCostPriceLimit;

            Context["showspwxckqty"] = true;
            Context["showspwxcktotal"] = IsCostPriceLimit;

            Context["showcghhckqty"] = true;
            Context["showcghhcktotal"] = IsCostPriceLimit;

            Context["showxshhckqty"] = true;
            Context["showxshhcktotal"] = IsCostPriceLimit;

            Context["showwxdbckqty"] = showV3 || showA8;
            Context["showwxdbcktotal"] = (showV3 || showA8) && IsCostPriceLimit;

            // zjgh, wxd and smwxd use the same V3/A8 gate as wxdbck.
            Context["showzjghqty"] = showV3 || showA8;
            Context["showzjghtotal"] = (showV3 || showA8) && IsCostPriceLimit;
            Context["showwxdqty"] = showV3 || showA8;
            Context["showwxdtotal"] = (showV3 || showA8) && IsCostPriceLimit;
            Context["showsmwxdqty"] = showV3 || showA8;
            Context["showsmwxdtotal"] = (showV3 || showA8) && IsCostPriceLimit;

            Context["showkxckqty"] = showQp;
            Context["showkxcktotal"] = showQp && IsCostPriceLimit;
            Context["showjyckqty"] = showQp;
            Context["showjycktotal"] = showQp && IsCostPriceLimit;

            // Integral columns open for QP, A8 or V3; the material-out pair below is QP-only, and
            // other-out is for A8, V3 or QP.
            Context["showIntegralckqty"] = showQp || showA8 || showV3;
            Context["showIntegralcktotal"] = (showQp || showA8 || showV3) && IsCostPriceLimit;

            Context["showinneroutqty"] = true;
            Context["showinnerouttotal"] = IsCostPriceLimit;

            Context["showmaterialoutstockqty"] = showQp;
            Context["showmaterialoutstocktotal"] = showQp && IsCostPriceLimit;
            Context["showotheroutqty"] = showA8 || showV3 || showQp;
            Context["showotherouttotal"] = (showA8 || showV3 || showQp) && IsCostPriceLimit;
        }
        /// <summary>
        /// Flags when a config row exists. showmoney must be the text "1" for any money column, and
        /// each money column still needs the cost price limit. With showmoney "0", the three header
        /// totals here and every bill total in both helpers are false, whatever the bill settings
        /// say. showsum is passed through as a string.
        /// </summary>
        private void ExistsRowData(DataRow row)
        {
            bool showV3 = AppUtils.productName == "V3";
            bool showA8 = AppUtils.productName == "A8";
            bool showQp = AppUtils.productName == "QP";
            bool IsCostPriceLimit = Limit.LIMIT_CHECKCOSTPRICE;

            // Compared as a string, so only the text "1" enables money columns.
            string showmoney = row["showmoney"].ToString();

            Context["showsum"] = row["showsum"].ToString();

            Context["sqtotal"] = showmoney == "1" ? IsCostPriceLimit : false;
            Context["cbprice"] = showmoney == "1" ? IsCostPriceLimit : false;
            Context["bqtotal"] = showmoney == "1" ? IsCostPriceLimit : false;

            // Both helpers receive the same product flags, limit and showmoney, so every bill
            // column applies one shared rule.
            InstockExistsRowData(showV3, showA8, showQp, IsCostPriceLimit,showmoney);
            OutStockExistsRowData(showV3, showA8, showQp, IsCostPriceLimit,showmoney);
        }
        /// <summary>
        /// Each bill type sets a quantity flag from StockUtils.GetUserStockConfigBill with its bill
        /// code. Its total flag is that same value only when showmoney is "1" and the cost price
        /// limit holds, else false. For example, bill 34 configured on with showmoney "1" but the
        /// limit off gives showcgqty true and showcgtotal false.
        /// </summary>
        private void InstockExistsRowData(bool showV3, bool showA8, bool showQp, bool IsCostPriceLimit,string showmoney)
        {
            //采购入库
            Context["showcgqty"] = StockUtils.GetUserStockConfigBill(34);
            // The conditional binds looser than &&, so the test is (showmoney == "1" &&
            // IsCostPriceLimit), and the bill config is only read when that holds.
            Context["showcgtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(34)
                : false;
            //销售退货
            Context["showxsthqty"] = StockUtils.GetUserStockConfigBill(45);
            Context["showxsthtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(45)
                : false;

            //报溢
            Context["showbyqty"] = StockUtils.GetUserStockConfigBill(14);
            Context["showbytotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(14)
                : false;

            //同价调拨入库（非套打）
            Context["showtjdbrkqty"] = StockUtils.GetUserStockConfigBill(171);
            Context["showtjdbrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(171)
                : false;
            //变价调拨入库（非套打）
            Context["showbjdbrkqty"] = StockUtils.GetUserStockConfigBill(211);
            Context["showbjdbrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(211)
                : false;
            //出仓入库（非套打)
            Context["showczrkqty"] = StockUtils.GetUserStockConfigBill(161);
            Context["showczrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(161)
                : false;
            //条码调拨入库
            Context["showtjrkqty"] = StockUtils.GetUserStockConfigBill(571);
            Context["showtjrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(571)
                : false;

            //盘盈
            Context["showhzqty"] = StockUtils.GetUserStockConfigBill(126);
            Context["showhztotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(126)
                : false;

            //委托代销退货
            Context["showwtthqty"] = StockUtils.GetUserStockConfigBill(142);
            Context["showwtthtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(142)
                : false;

            //赊销退货
            Context["showstshqty"] = StockUtils.GetUserStockConfigBill(144);
            Context["showstshtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(144)
                : false;

            //商品无仓入库
            Context["showspwxrkqty"] = StockUtils.GetUserStockConfigBill(1571);
            Context["showspwxrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1571)
                : false;


            //采购换货入库
            Context["showcghhrkqty"] = StockUtils.GetUserStockConfigBill(1611);
            Context["showcghhrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1611)
                : false;

            //销售换货入库
            Context["showxshhrkqty"] = StockUtils.GetUserStockConfigBill(1601);
            Context["showxshhrktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1601)
                : false;

            //外销调拨入库
            Context["showwxdbrkqty"] = (showV3 || showA8)
                && StockUtils.GetUserStockConfigBill(174);
            // Product-gated columns put the product test first and wrap the conditional in
            // parentheses. Because && short-circuits, the bill 174 lookup is skipped for other
            // products and both flags are false.
            Context["showwxdbrktotal"] = (showV3 || showA8)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(174)
                : false);
            //内部入库
            Context["showinnerinqty"] = StockUtils.GetUserStockConfigBill(188);
            Context["showinnerintotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(188)
                : false;

            //材料退仓入库
            Context["showmaterialbackstockqty"] = showQp && StockUtils.GetUserStockConfigBill(197);
            // QP only, for bill 197, with the same pattern as the other gated totals.
            Context["showmaterialbackstocktotal"] = showQp && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(197)
                : false);

            //其他入库
            Context["showotherinqty"] = (showA8 || showV3 || showQp)
                && StockUtils.GetUserStockConfigBill(201);
            // Bill 201 is shown for A8, V3 or QP, matching the defaults in
            // NullRowDataAndCheckExistsLimit.
            Context["showotherintotal"] = (showA8 || showV3 || showQp)
                && (showmoney == "1" && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(201) : false);

        }
        /// <summary>
        /// Outgoing counterpart of InstockExistsRowData, with the same quantity and total rule per
        /// bill code. It uses the same product gates as the no-config defaults for the V3/A8, QP
        /// and QP/A8/V3 columns.
        /// </summary>
        private void OutStockExistsRowData(bool showV3, bool showA8, bool showQp, bool IsCostPriceLimit, string showmoney)
        {
            //销售出库
            Context["showxsqty"] = StockUtils.GetUserStockConfigBill(11);
            // Sales out, bill 11: with showmoney "1", the limit on and bill 11 configured off,
            // both showxsqty and showxstotal are false.
            Context["showxstotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(11)
                : false;

            //采购退货
            Context["showcgthqty"] = StockUtils.GetUserStockConfigBill(6);
            Context["showcgthtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(6)
                : false;

            //报损
            Context["showbsqty"] = StockUtils.GetUserStockConfigBill(9);
            Context["showbstotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(9)
                : false;

            //同价调拨出库（非套打）
            Context["showtjdbckqty"] = StockUtils.GetUserStockConfigBill(172);
            Context["showtjdbcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(172)
                : false;

            //变价调拨出库（非套打）
            Context["showbjdbckqty"] = StockUtils.GetUserStockConfigBill(212);
            Context["showbjdbcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(212)
                : false;

            //出仓出库（非套打)
            Context["showczckqty"] = StockUtils.GetUserStockConfigBill(162);
            Context["showczcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(162)
                : false;

            //条码调拨出库
            Context["showtjckqty"] = StockUtils.GetUserStockConfigBill(572);
            Context["showtjcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(572)
                : false;


            //盘亏
            Context["showzsqty"] = StockUtils.GetUserStockConfigBill(139);
            Context["showzstotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(139)
                : false;

            //委托代销发货
            Context["showwtfhqty"] = StockUtils.GetUserStockConfigBill(140);
            Context["showwtfhtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(140)
                : false;

            //赊销退货出库
            Context["showstthqty"] = StockUtils.GetUserStockConfigBill(146);
            Context["showstthtotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(146)
                : false;

            //商品无仓出库
            Context["showspwxckqty"] = StockUtils.GetUserStockConfigBill(1572);
            Context["showspwxcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1572)
                : false;


            //采购换货出库
            Context["showcghhckqty"] = StockUtils.GetUserStockConfigBill(1612);
            Context["showcghhcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1612)
                : false;

            //销售换货出库
            Context["showxshhckqty"] = StockUtils.GetUserStockConfigBill(1602);
            Context["showxshhcktotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1602)
                : false;
            //外销调拨出库
            Context["showwxdbckqty"] = (showV3 || showA8)
                && StockUtils.GetUserStockConfigBill(173);
            // V3/A8-gated outgoing columns start here; this pair and the three pairs after it are
            // false for QP and for any other product.
            Context["showwxdbcktotal"] = (showV3 || showA8)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(173)
                : false);

            //自建寄货
            Context["showzjghqty"] = (showV3 || showA8)
                && StockUtils.GetUserStockConfigBill(168);
            Context["showzjghtotal"] = (showV3 || showA8)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(168)
                : false);

            //外销出库
            Context["showwxdqty"] = (showV3 || showA8)
                && StockUtils.GetUserStockConfigBill(166);
            Context["showwxdtotal"] = (showV3 || showA8)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(166)
                : false);

            //实卖外销
            Context["showsmwxdqty"] = (showV3 || showA8)
                && StockUtils.GetUserStockConfigBill(1722);
            Context["showsmwxdtotal"] = (showV3 || showA8)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(1722)
                : false);


            //店面刻线出库
            Context["showkxckqty"] = showQp
                && StockUtils.GetUserStockConfigBill(178);
            // The kx and jy pairs both read bill code 178, so they always show or hide together.
            Context["showkxcktotal"] = showQp
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(178)
                : false);

            //店面加油出库
            Context["showjyckqty"] = showQp
                && StockUtils.GetUserStockConfigBill(178);
            Context["showjycktotal"] = showQp
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(178)
                : false);

            //积分兑换
            Context["showIntegralckqty"] = (showQp || showA8 || showV3)
                && StockUtils.GetUserStockConfigBill(183);
            // Integral exchange columns open for QP, A8 or V3 and read bill 183.
            Context["showIntegralcktotal"] = (showQp || showA8 || showV3)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(183)
                : false);

            //内部出库
            Context["showinneroutqty"] = StockUtils.GetUserStockConfigBill(187);
            // Bill 187 has no product gate, unlike the material pair below.
            Context["showinnerouttotal"] = showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(187)
                : false;

            //材料领料出库
            Context["showmaterialoutstockqty"] = showQp
                && StockUtils.GetUserStockConfigBill(191);
            Context["showmaterialoutstocktotal"] = showQp
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(191)
                : false);

            //其他出库
            Context["showotheroutqty"] = (showA8 || showV3 || showQp)
                && StockUtils.GetUserStockConfigBill(202);
            Context["showotherouttotal"] = (showA8 || showV3 || showQp)
                && (showmoney == "1" && IsCostPriceLimit
                ? StockUtils.GetUserStockConfigBill(202)
                : false);

            // Set after the bill columns and only from SysData.IfSType, so both branches of
            // SetContextVisible end with the same two switches.
            Context["showinnerin"] = SysData.IfSType;
            Context["showinnerout"] = SysData.IfSType;

            
        }
        #endregion

    }

    /// <summary>
    /// Paged data source for the report. The constructor records strBdSp and the operator id in the
    /// query parameters. Each DoQuery fills the fixed procedure arguments and runs
    /// Comm_StockChangeRep, and AddSummaryItems lists the columns to total.
    /// </summary>
    [Serializable]
    public class inOutListDs : XWDbPagerDataSource
    {
        /// <summary>
        /// Connects with UserInfo.ConnectionString and keeps the given page parameters as
        /// queryParams, which later carry the page's filters into the procedure call.
        /// </summary>
        public inOutListDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            DataRow rowBd = StockUtils.GetUserStockConfig();
            // Without a config row, strBdSp falls back to 1, the same default Initialize uses.
            if (rowBd != null)
                queryParams["strBdSp"] = rowBd["showBdPType"].ToString();
            else
                queryParams["strBdSp"] = 1;

            // The current user id goes in as OperatorId and replaces any value the request carried
            // under that key.
            queryParams["OperatorId"] = UserInfo.UserID;
        }
        /// <summary>
        /// Runs on each query. It copies the page's ptypeid, ktypeid and etypeid into sz-prefixed
        /// names, sets fixed values, then passes queryParams to Comm_StockChangeRep and returns
        /// that table.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            // The copies go under new names; the original keys stay in place.
            queryParams["szPtypeId"] = queryParams["ptypeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["szEtypeId"] = queryParams["etypeid"];

            // These arguments are reset on every query: empty code, name and product filters, 14
            // page rows, page 1 and GoPageFlag 1, whatever the request held under those keys.
            queryParams["Web"] = 0;
            queryParams["UserCode"] = "";
            queryParams["FullName"] = "";
            queryParams["PTypeid"] = "";
            queryParams["PageRows"] = 14;
            queryParams["GoPageFlag"] = 1;
            queryParams["PageNo"] = 1;
            queryParams["szPTypeKind"] = "Type";
            queryParams["szPEntryCode"] = "";
            // unitconvert is read as an Int32 when the request has it and is 3 otherwise.
            queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<Int32>("unitconvert") : 3;
            return AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep", queryParams);
        }
        /// <summary>
        /// With no config row the full summary list is added. With a row, the same list is added
        /// only when showsum is "1", and any other value adds no summary items. Product names add
        /// groups: V3 gets wxdr and innerin; V3 or A8 the wxdc, zjgh, wxd and smwxd group; QP or A8
        /// the kxck, jyck, Integral and material group; A8 gets innerin and innerout.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // A separate lookup from the ones in Initialize and the constructor.
            DataRow row = StockUtils.GetUserStockConfig();
            if (row == null)
            {
                items.Add("sqcqty");
                items.Add("sqctotal");
                items.Add("bqcqty");
                items.Add("bqctotal");


                items.Add("buyqty");
                items.Add("buytotal");
                items.Add("salebackqty");
                items.Add("salebacktotal");
                items.Add("overflowqty");
                items.Add("overflowtotal");

                items.Add("tjdbrkqty");
                items.Add("tjdbrktotal");
                items.Add("bjdbrkqty");
                items.Add("bjdbrktotal");
                items.Add("packetrkqty");
                items.Add("packetrktotal");
                items.Add("chgpricerkqty");
                items.Add("chgpricerktotal");

                items.Add("huozengqty");
                items.Add("huozengtotal");

                items.Add("wtthqty");
                items.Add("wtthtotal");
                items.Add("stshqty");
                items.Add("stshtotal");

                items.Add("cghrqty");
                items.Add("cghrtotal");

                items.Add("xshrqty");
                items.Add("xshrtotal");
                // V3 alone; A8 gets innerin from its own block below, so for A8 innerinqty is
                // added once.
                if (AppUtils.productName == "V3")
                {
                    items.Add("wxdrqty");
                    items.Add("wxdrtotal");
                    items.Add("innerinqty");
                    items.Add("innerintotal");
                }


                // Outgoing side of the list, mirroring the incoming pairs above.
                items.Add("saleqty");
                items.Add("saletotal");
                items.Add("buybackqty");
                items.Add("buybacktotal");
                items.Add("loseqty");
                items.Add("losetotal");

                items.Add("tjdbckqty");
                items.Add("tjdbcktotal");
                items.Add("bjdbckqty");
                items.Add("bjdbcktotal");
                items.Add("packetckqty");
                items.Add("packetcktotal");
                items.Add("chgpriceckqty");
                items.Add("chgpricecktotal");
                items.Add("zengsongqty");
                items.Add("zengsongtotal");

                items.Add("wtfhqty");
                items.Add("wtfhtotal");
                items.Add("stthqty");
                items.Add("stthtotal");

                items.Add("cghcqty");
                items.Add("cghctotal");

                items.Add("xshcqty");
                items.Add("xshctotal");
                items.Add("otherinqty");
                items.Add("otherintotal");
                items.Add("otheroutqty");
                items.Add("otherouttotal");

                if (AppUtils.ListContains("V3,A8", AppUtils.productName))
                {
                    items.Add("wxdcqty");
                    items.Add("wxdctotal");
                    items.Add("zjghqty");
                    items.Add("zjghtotal");
                    items.Add("wxdqty");
                    items.Add("wxdtotal");
                    items.Add("smwxdqty");
                    items.Add("smwxdtotal");
                }

                if (AppUtils.ListContains("QP,A8", AppUtils.productName))
                {
                    items.Add("kxckqty");
                    items.Add("kxcktotal");
                    items.Add("jyckqty");
                    items.Add("jycktotal");
                    items.Add("Integralckqty");
                    items.Add("Integralcktotal");
                    items.Add("materialoutstockqty");
                    items.Add("materialoutstocktotal");
                    items.Add("materialbackstockqty");
                    items.Add("materialbackstocktotal");
                }
                // A8 alone adds both inner pairs, while V3 gets only innerin above.
                if(AppUtils.productName =="A8")
                {
                    items.Add("innerinqty");
                    items.Add("innerintotal");
                    items.Add("inneroutqty");
                    items.Add("innerouttotal");
                }

            }
            else
            {
                // Any showsum other than "1" skips the whole list and leaves the report without
                // summary items.
                if (row["showsum"].ToString() == "1")
                {
                    items.Add("sqcqty");
                    items.Add("sqctotal");
                    items.Add("bqcqty");
                    items.Add("bqctotal");


                    items.Add("buyqty");
                    items.Add("buytotal");
                    items.Add("salebackqty");
                    items.Add("salebacktotal");
                    items.Add("overflowqty");
                    items.Add("overflowtotal");

                    items.Add("tjdbrkqty");
                    items.Add("tjdbrktotal");
                    items.Add("bjdbrkqty");
                    items.Add("bjdbrktotal");
                    items.Add("packetrkqty");
                    items.Add("packetrktotal");
                    items.Add("chgpricerkqty");
                    items.Add("chgpricerktotal");

                    items.Add("huozengqty");
                    items.Add("huozengtotal");

                    items.Add("wtthqty");
                    items.Add("wtthtotal");
                    items.Add("stshqty");
                    items.Add("stshtotal");

                    items.Add("cghrqty");
                    items.Add("cghrtotal");

                    items.Add("xshrqty");
                    items.Add("xshrtotal");
                    // Same product groups as the no-row branch, in the same order.
                    if (AppUtils.productName == "V3")
                    {
                        items.Add("wxdrqty");
                        items.Add("wxdrtotal");
                        items.Add("innerinqty");
                        items.Add("innerintotal");
                    }


                    items.Add("saleqty");
                    items.Add("saletotal");
                    items.Add("buybackqty");
                    items.Add("buybacktotal");
                    items.Add("loseqty");
                    items.Add("losetotal");

                    items.Add("tjdbckqty");
                    items.Add("tjdbcktotal");
                    items.Add("bjdbckqty");
                    items.Add("bjdbcktotal");
                    items.Add("packetckqty");
                    items.Add("packetcktotal");
                    items.Add("chgpriceckqty");
                    items.Add("chgpricecktotal");
                    items.Add("zengsongqty");
                    items.Add("zengsongtotal");

                    items.Add("wtfhqty");
                    items.Add("wtfhtotal");
                    items.Add("stthqty");
                    items.Add("stthtotal");

                    items.Add("cghcqty");
                    items.Add("cghctotal");

                    items.Add("xshcqty");
                    items.Add("xshctotal");
                    items.Add("otherinqty");
                    items.Add("otherintotal");
                    items.Add("otheroutqty");
                    items.Add("otherouttotal");

                    if (AppUtils.ListContains("V3,A8", AppUtils.productName))
                    {
                        items.Add("wxdcqty");
                        items.Add("wxdctotal");
                        items.Add("zjghqty");
                        items.Add("zjghtotal");
                        items.Add("wxdqty");
                        items.Add("wxdtotal");
                        items.Add("smwxdqty");
                        items.Add("smwxdtotal");
                    }

                    if (AppUtils.ListContains("QP,A8", AppUtils.productName))
                    {
                        items.Add("kxckqty");
                        items.Add("kxcktotal");
                        items.Add("jyckqty");
                        items.Add("jycktotal");
                        items.Add("Integralckqty");
                        items.Add("Integralcktotal");
                        items.Add("materialoutstockqty");
                        items.Add("materialoutstocktotal");
                        items.Add("materialbackstockqty");
                        items.Add("materialbackstocktotal");
                    }
                    if (AppUtils.productName == "A8")
                    {
                        items.Add("innerinqty");
                        items.Add("innerintotal");
                        items.Add("inneroutqty");
                        items.Add("innerouttotal");
                    }

                }

            }
        }
    }

}
