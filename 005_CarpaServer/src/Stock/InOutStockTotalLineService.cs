/*
 * Prepares a stock in/out totals page. It resolves display names for the ptype, stock and employee
 * filters, sets the ptype info column flags, the unit and showsum, and builds the inOutLineDs data
 * source. It then decides which quantity and total columns are visible. That choice depends on one
 * optional row from StockUtils.GetUserStockConfig: with no row, NullRowDataAndCheckExistsLimit
 * applies fixed defaults, and with a row, ExistsRowData reads per-bill settings through setRkItems
 * and setCkItems. Every total column also depends on Limit.LIMIT_CHECKCOSTPRICE, and some columns
 * apply only when AppUtils.productName is V3, A8 or QP.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using System.Data;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class InOutStockTotalLineService : PageService
    {
        //页面初始化方法
        public override void Initialize()
        {
            base.Initialize();

            // bdPtype starts as "1" and keeps that value unless a config row supplies showBdPType;
            // it ends up in PageParams as strBdSp.
            string bdPtype = "1";
            // An empty ptypeid falls back to UserInfo.PublicManPty before the name lookup, so
            // ptypeid "" gives the name for the user's default; a non-empty id is looked up as
            // given, with the "ptype" kind.
            this.Context["pfullname"] = AppUtils.GetUserSelectNameFromId((this.PageParams["ptypeid"]).ToString() == "" ? UserInfo.PublicManPty : this.PageParams["ptypeid"].ToString(), "ptype");
            // Same fallback as for ptype: an empty ktypeid is replaced by UserInfo.PublicManKty
            // and looked up with the "stock" kind.
            this.Context["kfullname"] = AppUtils.GetUserSelectNameFromId((this.PageParams["ktypeid"]).ToString() == "" ? UserInfo.PublicManKty : this.PageParams["ktypeid"].ToString(), "stock");
            // The employee default is written back into PageParams, not just used for the label,
            // so later readers of PageParams, including inOutLineDs, get the defaulted etypeid.
            this.PageParams["etypeid"] = (this.PageParams["etypeid"]).ToString() == "" ? UserInfo.PublicManEty : this.PageParams["etypeid"];
            // When etypeid is "00001", the label is a fixed text instead of a lookup; any other id
            // is looked up with the "employee" kind.
            this.Context["efullname"] = (this.PageParams["etypeid"].ToString() == "00001") ? "全部经手人" : AppUtils.GetUserSelectNameFromId((this.PageParams["etypeid"]).ToString() == "" ? UserInfo.PublicManEty : this.PageParams["etypeid"].ToString(), "employee");

            // All five flags from showtm through showdw share one switch: they are true only when
            // showptypeinfo is exactly "1". Any other value, including empty, hides them, and the
            // raw string is also passed on as showptypeinfo.
            this.Context["showtm"] = this.PageParams["showptypeinfo"].ToString() == "1";
            this.Context["showgg"] = this.PageParams["showptypeinfo"].ToString() == "1";
            this.Context["showxh"] = this.PageParams["showptypeinfo"].ToString() == "1";
            this.Context["showcd"] = this.PageParams["showptypeinfo"].ToString() == "1";
            this.Context["showdw"] = this.PageParams["showptypeinfo"].ToString() == "1";
            this.Context["showptypeinfo"] = this.PageParams["showptypeinfo"].ToString();

            // unitIndex defaults to "3" when it is null or empty; otherwise the passed value is
            // used unchanged.
            this.Context["unit"] = string.IsNullOrEmpty(this.PageParams.GetValue<string>("unitIndex"))?"3":this.PageParams.GetValue<string>("unitIndex");
            //获取当前库存设置参数
            DataRow row = StockUtils.GetUserStockConfig();
            // showsum stays "1" when there is no config row.
            string showsum = "1";
            // A null row leaves bdPtype and showsum at their defaults, and SetContextVisible later
            // takes the default branch for the same row.
            if (row != null)
            {
                bdPtype = row["showBdPType"].ToString();
                showsum = row["showsum"].ToString();
            }
            this.Context["showsum"] = showsum;
            // strBdSp is written into PageParams before inOutLineDs is constructed from them, so
            // the value is already present when the data source is built.
            this.PageParams["strBdSp"] = bdPtype;
            this.Context["inOutLineDs"] = new inOutLineDs(this.PageParams);

            // Visibility is set last and reuses the same row, so the config is read only once per
            // page load.
            SetContextVisible(row);
        }

        /// <summary>
        /// Chooses fixed defaults or config-driven visibility, based only on whether a stock config
        /// row exists.
        /// </summary>
        private void SetContextVisible(DataRow row)
        {
            if (row == null)
                 NullRowDataAndCheckExistsLimit();
            else
                 ExistsRowData(row);
        }

        /// <summary>
        /// Defaults used without a config row. Ungated quantity columns are set true, and each
        /// total column needs the cost price limit. For example, with productName "QP" and
        /// LIMIT_CHECKCOSTPRICE false: showmaterialbackstockqty is true, showmaterialbackstocktotal
        /// is false, and showwxdbrkqty is false because it applies only to V3 or A8.
        /// </summary>
        private void NullRowDataAndCheckExistsLimit()
        {    
              // At most one of these three flags is true; if productName matches none of them,
              // every product-gated column below is false.
              bool showV3= AppUtils.productName == "V3";
              bool showQp = AppUtils.productName == "QP";
              bool showA8= AppUtils.productName == "A8";
              // Read once, so every total column in this method uses the same cost price limit
              // value.
              bool IsCostPriceLimit = Limit.LIMIT_CHECKCOSTPRICE;
              // replaceLimit is empty when the cost price limit holds and "****" when it does not.
              this.Context["replaceLimit"] = IsCostPriceLimit?"":"****";
              // Here sqtotal, cbprice and bqtotal depend on the limit alone; with a config row
              // they also need showmoney "1".
              this.Context["sqtotal"] = IsCostPriceLimit;
              this.Context["cbprice"] = IsCostPriceLimit;
              this.Context["bqtotal"] = IsCostPriceLimit;
              //入库项目
              this.Context["showcgqty"] =  true;
              this.Context["showcgtotal"] = IsCostPriceLimit;
              this.Context["showxsthqty"] = true;
              this.Context["showxsthtotal"] = IsCostPriceLimit;
              this.Context["showbyqty"] = true;
              this.Context["showbytotal"] = IsCostPriceLimit;
              this.Context["showtjdbrkqty"] = true;
              this.Context["showtjdbrktotal"] = IsCostPriceLimit;
              this.Context["showbjdbrkqty"] = true;
              this.Context["showbjdbrktotal"] = IsCostPriceLimit;
              this.Context["showczrkqty"] = true;
              this.Context["showczrktotal"] = IsCostPriceLimit;
              this.Context["showtjrkqty"] = true;
              this.Context["showtjrktotal"] = IsCostPriceLimit;
              this.Context["showhzqty"] = true;
              this.Context["showhztotal"] = IsCostPriceLimit;
              this.Context["showwtthqty"] = true;
              this.Context["showwtthtotal"] = IsCostPriceLimit;
              this.Context["showstshqty"] = true;
              this.Context["showstshtotal"] = IsCostPriceLimit;
              this.Context["showspwxrkqty"] = true;
              this.Context["showspwxrktotal"] = IsCostPriceLimit;
              this.Context["showcghhrkqty"] = true;
              this.Context["showcghhrktotal"] = IsCostPriceLimit ;
              this.Context["showxshhrkqty"] = true;
              this.Context["showxshhrktotal"] = IsCostPriceLimit;
              // The wxdb columns apply only to V3 or A8, and their totals also need the cost price
              // limit.
              this.Context["showwxdbrkqty"] =  (showV3 || showA8);
              this.Context["showwxdbrktotal"] =  (showV3 || showA8) && IsCostPriceLimit;
              this.Context["showinnerinqty"] = true;
              this.Context["showinnerintotal"] = IsCostPriceLimit;
              // The material back stock pair applies to QP only.
              this.Context["showmaterialbackstockqty"] = showQp ;
              this.Context["showmaterialbackstocktotal"] = showQp && IsCostPriceLimit;
              // The other-in pair applies to any of the three product names.
              this.Context["showotherinqty"] = showA8 || showV3 || showQp;
              this.Context["showotherintotal"] = (showA8 || showV3 || showQp) && IsCostPriceLimit;

              //出库项目
              this.Context["showxsqty"] = true;
              // As with the inbound items, ungated outbound quantities are set true and each total
              // mirrors the cost price limit.
              this.Context["showxstotal"] = IsCostPriceLimit;
              this.Context["showcgthqty"] = true;
              this.Context["showcgthtotal"] = IsCostPriceLimit;
              this.Context["showbsqty"] = true;
              this.Context["showbstotal"] = IsCostPriceLimit;
              this.Context["showtjdbckqty"] = true;
              this.Context["showtjdbcktotal"] = IsCostPriceLimit;
              this.Context["showbjdbckqty"] = true;
              this.Context["showbjdbcktotal"] = IsCostPriceLimit;
              this.Context["showczckqty"] = true;
              this.Context["showczcktotal"] = IsCostPriceLimit;
              this.Context["showtjckqty"] = true;
              this.Context["showtjcktotal"] = IsCostPriceLimit;
              this.Context["showzsqty"] = true;
              this.Context["showzstotal"] = IsCostPriceLimit;
              this.Context["showwtfhqty"] = true;
              this.Context["showwtfhtotal"] = IsCostPriceLimit;
              this.Context["showstthqty"] = true;
              this.Context["showstthtotal"] = IsCostPriceLimit;
              this.Context["showspwxckqty"] = true;
              this.Context["showspwxcktotal"] = IsCostPriceLimit;
              this.Context["showcghhckqty"] = true;
              this.Context["showcghhcktotal"] = IsCostPriceLimit;
              this.Context["showxshhckqty"] = true;
              this.Context["showxshhcktotal"] = IsCostPriceLimit;
              this.Context["showwxdbckqty"] =    showV3 || showA8;
              this.Context["showwxdbcktotal"] =   (showV3 || showA8) && IsCostPriceLimit;
              // The zjgh, wxd and smwxd pairs are limited to V3 or A8, like wxdb.
              this.Context["showzjghqty"] =  showV3 || showA8;
              this.Context["showzjghtotal"] =  (showV3 || showA8) && IsCostPriceLimit;
              this.Context["showwxdqty"] = (showV3 || showA8);
              this.Context["showwxdtotal"] = (showV3 || showA8) && IsCostPriceLimit;
              this.Context["showsmwxdqty"] = (showV3 || showA8);
              this.Context["showsmwxdtotal"] = (showV3 || showA8) && IsCostPriceLimit;
              // The kxck and jyck pairs apply to QP only.
              this.Context["showkxckqty"] = showQp;
              this.Context["showkxcktotal"] = showQp && IsCostPriceLimit;
              this.Context["showjyckqty"] = showQp;
              this.Context["showjycktotal"] = showQp && IsCostPriceLimit;
              // The Integral pair applies to QP, A8 or V3.
              this.Context["showIntegralckqty"] = showQp || showA8|| showV3;
              this.Context["showIntegralcktotal"] = (showQp || showA8|| showV3) && IsCostPriceLimit;
              this.Context["showinneroutqty"] = true;
              this.Context["showinnerouttotal"] = IsCostPriceLimit;
              this.Context["showmaterialoutstockqty"] = showQp;
              this.Context["showmaterialoutstocktotal"] = showQp && IsCostPriceLimit;
              this.Context["showotheroutqty"] =  (showA8 || showV3 || showQp);
              this.Context["showotherouttotal"] =  (showA8 || showV3 || showQp) && IsCostPriceLimit;
              // showinnerin and showinnerout come from SysData.IfSType in both branches,
              // independent of the config row and the cost price limit. They are separate keys
              // from showinnerinqty and showinnerintotal.
              this.Context["showinnerin"] = SysData.IfSType;
              this.Context["showinnerout"] = SysData.IfSType;
        }

        /// <summary>
        /// Config-driven visibility. Every money column needs the row's showmoney to be "1" as well
        /// as the cost price limit, while quantity columns follow the per-bill settings applied by
        /// setRkItems and setCkItems.
        /// </summary>
        private void ExistsRowData(DataRow row)
        {
            bool showQp = AppUtils.productName == "QP";
            bool showV3 = AppUtils.productName == "V3";
            bool showA8 = AppUtils.productName == "A8";
            bool IsCostPriceLimit = Limit.LIMIT_CHECKCOSTPRICE;
            // replaceLimit ignores showmoney and follows only the cost price limit, as in the
            // default branch.
            this.Context["replaceLimit"] = IsCostPriceLimit ? "" : "****";
            // showmoney is compared as text, so only exactly "1" enables money columns; "0", empty
            // or any other value turns them off.
            string showMoney = row["showmoney"].ToString();
            this.Context["sqtotal"] = (showMoney == "1") && IsCostPriceLimit;
            this.Context["cbprice"] = (showMoney == "1") && IsCostPriceLimit;
            this.Context["bqtotal"] = (showMoney == "1") && IsCostPriceLimit;
            // The inbound and outbound setters get the same inputs and write disjoint Context
            // keys, so their relative order does not change the result.
            setRkItems(showMoney, IsCostPriceLimit, showV3, showA8,showQp); 
            setCkItems(showMoney, IsCostPriceLimit, showV3, showA8, showQp);
            // Set from SysData.IfSType exactly as in the branch without a row.
            this.Context["showinnerin"] = SysData.IfSType;
            this.Context["showinnerout"] = SysData.IfSType;
        }
        /// <summary>
        /// Sets inbound column flags from per-bill settings. Each pair reads GetUserStockConfigBill
        /// with one bill-type number: the quantity flag is that setting alone, and the total flag
        /// is that setting only when showmoney is "1" and the limit holds, otherwise false. With
        /// showmoney "1", the limit true and bill 34 enabled, showcgqty and showcgtotal are both
        /// true; with showmoney "0", only showcgqty is true.
        /// </summary>
        private void setRkItems(string showmoney,bool IsCostPriceLimit, bool showV3, bool showA8,bool showQp)
        {
             //入库项目
            this.Context["showcgqty"] = StockUtils.GetUserStockConfigBill(34) ;
            // && binds tighter than ?:, so this reads as (showmoney == "1" && limit) ? setting :
            // false, and the bill setting is read only when both money conditions hold.
            this.Context["showcgtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(34) : false;
            this.Context["showxsthqty"] = StockUtils.GetUserStockConfigBill(45) ;
            this.Context["showxsthtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(45) : false;
            this.Context["showbyqty"] = StockUtils.GetUserStockConfigBill(14) ;
            this.Context["showbytotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(14) : false;
            this.Context["showtjdbrkqty"] = StockUtils.GetUserStockConfigBill(171) ;
            this.Context["showtjdbrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(171) : false;
            this.Context["showbjdbrkqty"] = StockUtils.GetUserStockConfigBill(211) ;
            this.Context["showbjdbrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(211) : false;
            this.Context["showczrkqty"] = StockUtils.GetUserStockConfigBill(161) ;
            this.Context["showczrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(161) : false;
            this.Context["showtjrkqty"] = StockUtils.GetUserStockConfigBill(571) ;
            this.Context["showtjrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(571) : false;
            this.Context["showhzqty"] = StockUtils.GetUserStockConfigBill(126) ;
            this.Context["showhztotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(126) : false;
            this.Context["showwtthqty"] = StockUtils.GetUserStockConfigBill(142);
            this.Context["showwtthtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(142) : false;
            this.Context["showstshqty"] = StockUtils.GetUserStockConfigBill(144);
            this.Context["showstshtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(144) : false;
            this.Context["showspwxrkqty"] = StockUtils.GetUserStockConfigBill(1571) ;
            this.Context["showspwxrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1571) : false;
            this.Context["showcghhrkqty"] = StockUtils.GetUserStockConfigBill(1611) ;
            this.Context["showcghhrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1611) : false;
            this.Context["showxshhrkqty"] = StockUtils.GetUserStockConfigBill(1601);
            this.Context["showxshhrktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1601) : false;
            // The product test comes first, and && short-circuits, so GetUserStockConfigBill(174)
            // is not called for other products.
            this.Context["showwxdbrkqty"] = (showV3 || showA8) && StockUtils.GetUserStockConfigBill(174);
            // The product gate, showmoney and the limit together form the condition, so any false
            // part gives false without reading the bill setting.
            this.Context["showwxdbrktotal"] = (showV3 || showA8) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(174) : false;
            this.Context["showinnerinqty"] = StockUtils.GetUserStockConfigBill(188);
            this.Context["showinnerintotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(188) : false;
            this.Context["showmaterialbackstockqty"] = showQp && StockUtils.GetUserStockConfigBill(197);
            this.Context["showmaterialbackstocktotal"] = showQp && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(197) : false;
            this.Context["showotherinqty"] = (showA8 || showV3 || showQp) && StockUtils.GetUserStockConfigBill(201);
            this.Context["showotherintotal"] = (showA8 || showV3 || showQp) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(201) : false;
        }

        /// <summary>
        /// Outbound counterpart of setRkItems. It uses the same quantity and total rule with its
        /// own bill-type numbers, plus product gates matching the default branch for the wxdb,
        /// zjgh, wxd, smwxd, kxck, jyck, Integral, material out stock and other-out pairs.
        /// </summary>
        private void setCkItems(string showmoney, bool IsCostPriceLimit, bool showV3, bool showA8, bool showQp)
        {
            //出库项目
            this.Context["showxsqty"] = StockUtils.GetUserStockConfigBill(11) ;
            this.Context["showxstotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(11) : false;
            this.Context["showcgthqty"] = StockUtils.GetUserStockConfigBill(6);
            this.Context["showcgthtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(6) : false;
            this.Context["showbsqty"] = StockUtils.GetUserStockConfigBill(9) ;
            this.Context["showbstotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(9) : false;
            this.Context["showtjdbckqty"] = StockUtils.GetUserStockConfigBill(172) ;
            this.Context["showtjdbcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(172) : false;
            this.Context["showbjdbckqty"] = StockUtils.GetUserStockConfigBill(212) ;
            this.Context["showbjdbcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(212) : false;
            this.Context["showczckqty"] = StockUtils.GetUserStockConfigBill(162) ;
            this.Context["showczcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(162) : false;
            this.Context["showtjckqty"] = StockUtils.GetUserStockConfigBill(572);
            this.Context["showtjcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(572) : false;
            this.Context["showzsqty"] = StockUtils.GetUserStockConfigBill(139) ;
            this.Context["showzstotal"] =( showmoney == "1" )&& IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(139) : false;
            this.Context["showwtfhqty"] = StockUtils.GetUserStockConfigBill(140);
            this.Context["showwtfhtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(140) : false;
            this.Context["showstthqty"] = StockUtils.GetUserStockConfigBill(146) ;
            this.Context["showstthtotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(146) : false;
            this.Context["showspwxckqty"] = StockUtils.GetUserStockConfigBill(1572) ;
            this.Context["showspwxcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1572) : false;
            this.Context["showcghhckqty"] = StockUtils.GetUserStockConfigBill(1612) ;
            this.Context["showcghhcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1612) : false;
            this.Context["showxshhckqty"] = StockUtils.GetUserStockConfigBill(1602) ;
            this.Context["showxshhcktotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1602) : false;
            this.Context["showwxdbckqty"] = (showV3 || showA8) && StockUtils.GetUserStockConfigBill(173) ;
            this.Context["showwxdbcktotal"] = (showV3 || showA8)  &&(showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(173) : false;
            this.Context["showzjghqty"] = (showV3 || showA8) && StockUtils.GetUserStockConfigBill(168) ;
            this.Context["showzjghtotal"] = (showV3 || showA8) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(168) : false;
            this.Context["showwxdqty"] = (showV3 || showA8) && StockUtils.GetUserStockConfigBill(166) ;
            this.Context["showwxdtotal"] = (showV3 || showA8) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(166) : false;
            this.Context["showsmwxdqty"] = (showV3 || showA8) && StockUtils.GetUserStockConfigBill(1722) ;
            this.Context["showsmwxdtotal"] = (showV3 || showA8) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(1722) : false;
            // These QP-only pairs are false for V3 or A8 without consulting the bill setting.
            this.Context["showkxckqty"] = showQp && StockUtils.GetUserStockConfigBill(178) ;
            this.Context["showkxcktotal"] = showQp && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(178) : false;
            this.Context["showjyckqty"] = showQp && StockUtils.GetUserStockConfigBill(196) ;
            this.Context["showjycktotal"] = showQp && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(196) : false;
            this.Context["showIntegralckqty"] = (showQp || showA8 || showV3) && StockUtils.GetUserStockConfigBill(183);
            this.Context["showIntegralcktotal"] = (showQp || showA8 || showV3) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(183) : false;
            // innerout has no product gate, matching the default branch, where showinneroutqty is
            // set true.
            this.Context["showinneroutqty"] = StockUtils.GetUserStockConfigBill(187);
            this.Context["showinnerouttotal"] = (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(187) : false;
            this.Context["showmaterialoutstockqty"] = showQp && StockUtils.GetUserStockConfigBill(191);
            this.Context["showmaterialoutstocktotal"] = showQp && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(191) : false;
            this.Context["showotheroutqty"] = (showA8 || showV3 || showQp) && StockUtils.GetUserStockConfigBill(202);
            this.Context["showotherouttotal"] = (showA8 || showV3 || showQp) && (showmoney == "1") && IsCostPriceLimit ? StockUtils.GetUserStockConfigBill(202) : false;
        }
    }
}
