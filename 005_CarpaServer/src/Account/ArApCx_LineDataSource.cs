/*
 * Serves the receivables/payables line table one page at a time. The constructor takes the page
 * parameters, fills in defaults for the keys that may be missing, and overwrites the sort,
 * zero-filter, merge and operator keys. DoQuery passes the whole parameter set to the
 * Web_QueryLineTable procedure. AddSummaryItems names the total columns to be summed, and adds the
 * n-prefixed columns only under a currency condition.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace CarpaServer.Account
{
    /// <summary>
    /// 往来清欠表的数据源
    /// </summary>
    [Serializable]
    public class ArApCx_LineDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Caller values for usercode, fullname and stypeid are kept when present. The sortfield,
        /// sorttype, nozero, ifunite and OperatorID keys are assigned unconditionally, so the
        /// caller cannot choose them.
        /// </summary>
        public ArApCx_LineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
            queryParams["sortfield"] = "a.usercode";
            queryParams["sorttype"] = "asc";
            queryParams["nozero"] = "0";
            queryParams["ifunite"] = 0;
            queryParams["OperatorID"] = UserInfo.UserID;
            string btypeID = "00000";
            string querytype = "inout";
            queryParams.CheckSetValue("stypeid", "");
            // While UserConfig.BtypeAll is true the query type stays "inout". Otherwise a flag of
            // "a" gives "in" and any other flag value gives "out".
            if (!UserConfig.BtypeAll)
            {
                querytype = queryParams["flag"].ToString() == "a" ? "in" : "out";
            }
            // An empty or missing btypeid falls back to "00000", so the procedure always receives
            // a btypeid value.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("btypeid"))) btypeID = queryParams["btypeid"].ToString();
            queryParams["btypeid"] = btypeID;

            queryParams["querytype"] = querytype;
            // A missing etypeid becomes an empty string instead of staying absent.
            queryParams["etypeid"] = queryParams.ContainsKey("etypeid") ? queryParams["etypeid"] : "";

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryLineTable", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total00");
            items.Add("bqaddtotal");
            items.Add("bqrectotal");
            items.Add("qmtotal");
            if ((queryParams.GetValue<int>("cid", 0) != 0) || !SysData.IsForeignCurrency)//选择了特定币别，或者没有启用外币币别主键
            {
                // cid defaults to 0 when missing. With cid 0 and foreign currency switched on,
                // these four totals are left out of the summary.
                items.Add("ntotal00");
                items.Add("nbqaddtotal");
                items.Add("nbqrectotal");
                items.Add("nqmtotal");
            }
            items.Add("limitartotal");
            items.Add("arlimit");
        }
    }
}
