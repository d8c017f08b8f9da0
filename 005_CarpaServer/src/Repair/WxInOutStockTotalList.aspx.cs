/*
 * Paged data source for the repair stock in-out summary. The constructor keeps the page parameters
 * and adds the operator id and an stypeid default. DoQuery copies the page filter keys onto the
 * names Comm_Wx_StockChangeRep expects, adds fixed paging and search values, and runs the
 * procedure through AppUtilsFunction. AddSummaryItems reads the same user configuration row as the
 * page and totals the quantity columns only when that row is absent or its showsum is "1".
 */
using System;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Script;
using ElreRia.Repair;
using CarpaServer.Properties;

namespace CarpaServer.Repair
{
	[Serializable]
	public class WxFillInOutStockTotalList : XWDbPagerDataSource
	{
        public WxFillInOutStockTotalList(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
		}
		
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            // Page filter keys are copied onto the parameter names the procedure reads, and the
            // original keys stay in queryParams as well.
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["szPtypeId"] = queryParams["ptypeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];  //指定仓库
            queryParams["szEtypeId"] = queryParams["etypeid"];  //指定经手人

            // These values are fixed on every call, so the request always asks for page 1 with 14
            // rows and no code or name search, whatever the pager state is.
            queryParams["szFlag"] = "P";
            queryParams["Web"] = 0;  
            queryParams["UserCode"] = "";
            queryParams["FullName"] = "";
            queryParams["PTypeid"] = "";
            queryParams["PageRows"] = 14;
            queryParams["GoPageFlag"] = 1;  //第一次查询
            queryParams["PageNo"] = 1;  //第一页
            queryParams["szPTypeKind"] = "Type";
            queryParams["szPEntryCode"] = "";
            return AppUtilsFunction.ExecuteProcedure("Comm_Wx_StockChangeRep", queryParams);
		}

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The configuration row is fetched again on each call rather than shared with
            // InOutStockTotalListService.
            DataRow drConfig = RepairUtils.GetUserWxStockConfig();
            //如果没有配置项，或者统计配置显示，那么都需要汇总
            if (drConfig == null || drConfig["showsum"].ToString() == "1")
            {
                items.Add("sqcqty");
                items.Add("bqcqty");
                items.Add("jjrkqty");
                items.Add("wxdrqty");
                items.Add("zxwxrkqty");
                items.Add("smwxrkqty");
                items.Add("sxfhrkqty");
                items.Add("byqty");
                items.Add("wxdbdrqty");
                items.Add("wxdcqty");
                items.Add("zxwxckqty");
                items.Add("zjghckqty");
                items.Add("wxqjckqty");
                items.Add("smwxckqty");
                items.Add("sxckqty");
                items.Add("bsqty");
                items.Add("wxdbdcqty");
            }
        }

	}
}
