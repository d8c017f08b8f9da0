/*
 * Serves a repair-stock status page backed by a paged stored-procedure query. Initialize places a
 * WxStockStatusListDataSource in the context. It also sets a btnSerialShow flag that is true only
 * when serial handling is available and permitted. The data source first resets the filter keys in
 * the shared page-parameter object to defaults. On each query it then renames them to the
 * parameter names that Web_QueryWxStockList expects, and qty is summed in the pager's summary row.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Repair
{
    /// <summary>
    /// 维修库存状态
    /// </summary>
    [NeedLogin]
    public class WxStockStatusListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["WxStockStatusListDataSource"] = new WxStockStatusListDataSource(PageParams);
            // True only when both AppUtils.CheckCanSerial and LIMIT_SERIAL_DEAL are true; the
            // ternary just yields that conjunction.
            Context["btnSerialShow"] = AppUtils.CheckCanSerial() && Limit.LIMIT_SERIAL_DEAL ? true : false;
        }

        [WebMethod]
        public void getLoadedData()
        {
            BaseCheck.bCheck();
        }
    }

    #region 维修库存状态的数据源

    [Serializable]
    public class WxStockStatusListDataSource : XWDbPagerDataSource
    {
        public WxStockStatusListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as pageParams, so the defaults below overwrite
            // any incoming values for these keys.
            this.queryParams = pageParams;
            this.queryParams["pricetype"] = "0";
            this.queryParams["showkcinfo"] = "0";
            this.queryParams["usercode"] = "";
            this.queryParams["fullname"] = "";
            this.queryParams["entrycode"] = "";
            this.queryParams["standard"] = "";
            this.queryParams["type"] = "";
            this.queryParams["area"] = "";
            this.queryParams["ktypename"] = pageParams["ktypename"].ToString();
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["startdate"] = "";

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Copies the generic keys onto the procedure's parameter names; szPeriod, szUserCode
            // and szFullName are always sent blank.
            queryParams["EndDataPoint"] = queryParams["startdate"];
            queryParams["Parid"] = queryParams["typeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["IFLENDBorrow"] = queryParams["showkcinfo"];
            queryParams["szPeriod"] = "";
            queryParams["szUserCode"] = "";
            queryParams["szFullName"] = "";
            queryParams["szPEntryCode"] = queryParams["entrycode"];
            queryParams["szPStandard"] = queryParams["standard"];
            queryParams["szPType"] = queryParams["type"];
            queryParams["szPArea"] = queryParams["area"];
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            return AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockList", queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");

        }
    }
    #endregion
}
