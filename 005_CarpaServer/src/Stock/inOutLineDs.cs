/*
 * Supplies the data for the in/out stock summary report and its totals. The constructor stamps the
 * operator on the parameters. DoQuery renames the page's filters to the names Comm_StockChangeRep
 * expects and runs it, through ReportSwitchHelper when the K03006 switch is on and directly
 * otherwise. AddSummaryItems reads the same per-user stock config as the config page. When sums
 * are enabled or no config exists, it lists the qty/total columns to total, adding some only for
 * certain AppUtils.productName values.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script; 

namespace CarpaServer.Stock
{
    /// <summary>
    /// 进销存汇总表(统计进销存业务)
    /// </summary> 
    [Serializable]
    public class inOutLineDs : XWDbPagerDataSource
    {

        public inOutLineDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Parameters are set on each query rather than in the constructor, so the current
            // values of ptypeid, ktypeid and the other page filters are read every time.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams["szPtypeId"] = queryParams["ptypeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["szEtypeId"] = queryParams["etypeid"];
            queryParams["Web"] = 0;
            queryParams["PTypeid"] = "";
            queryParams["PageRows"] = 14;
            queryParams["GoPageFlag"] = 1;
            queryParams["PageNo"] = 1;
            queryParams["szPTypeKind"] = "one";
            queryParams["szPEntryCode"] = queryParams["entrycode"];
            queryParams["UserCode"] = queryParams["usercode"];
            queryParams["FullName"] = queryParams["fullname"];
            // unitconvert keeps a caller-supplied value and defaults to 3 only when the key is
            // absent.
            queryParams["unitconvert"] = (queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<int>("unitconvert") : 3);
            // use_old selects the direct procedure call. It is set when the switch is off or the
            // switched path throws, and a null table from the switched path has the same effect.
            // In each of those cases the report is produced by calling Comm_StockChangeRep
            // directly.
            bool use_old = false;
            System.Data.DataTable dt = null;
            try
            {
                if (Help.ReportSwitchHelper.Switch("K03006"))
                {
                    dt = Help.ReportSwitchHelper.Exec("K03006", "Comm_StockChangeRep", queryParams);
                }
                else
                {
                    use_old = true;
                }
            }
            catch { use_old = true; }
            if (use_old || dt == null)
                return AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep", queryParams);
            else
                return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Reads the same user stock config row the config page uses, so its showsum choice
            // decides whether any totals appear.
            DataRow dr = StockUtils.GetUserStockConfig();

            //dr为null 说明没有分配，则默认先前功能
            if (dr == null || dr["showsum"].ToString() == "1")
            {
                // Every column added is a qty/total pair. When a stored row has showsum other than
                // "1", no summary item is added.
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
                items.Add("cghrqty");            //采购换入
                items.Add("cghrtotal");        //采购换入
                items.Add("xshrqty");            //销售换入
                items.Add("xshrtotal");        //销售换入

                // V3 adds the wxdr pair. Going by AppUtils.ListContains against the listed names,
                // the wxdc, zjgh, wxd and smwxd pairs apply to V3 and A8, and the kxck, Integralck
                // and jyck pairs to QP and A8. The inner pairs apply to A8 only and the material
                // pairs to QP only.
                if (AppUtils.productName == "V3")
                {
                    items.Add("wxdrqty");
                    items.Add("wxdrtotal");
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
                items.Add("cghcqty");            //采购换出
                items.Add("cghctotal");        //采购换出
                items.Add("xshcqty");            //销售换出
                items.Add("xshctotal");        //销售换出

                // The other-in and other-out pairs are totalled for every product.
                items.Add("otherinqty");
                items.Add("otherintotal");
                items.Add("otheroutqty");
                items.Add("otherouttotal");
                if (AppUtils.ListContains("V3,A8",AppUtils.productName))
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
                    items.Add("Integralckqty");
                    items.Add("Integralcktotal");
                    items.Add("jyckqty");
                    items.Add("jycktotal");
                }

                if (AppUtils.productName == "A8")
                {
                    items.Add("innerinqty");
                    items.Add("innerintotal");
                    items.Add("inneroutqty");
                    items.Add("innerouttotal");
                }
                
                if (AppUtils.productName == "QP")
                {
                    items.Add("materialoutstockqty");
                    items.Add("materialoutstocktotal");
                    items.Add("materialbackstockqty");
                    items.Add("materialbackstocktotal");
                }
            }
        }
    }
}
