/*
 * Internal paged data source behind the account selector. Every query defaults stypeid, typeid and
 * datafiled in the page parameters. It then runs Web_SearchAccount with the operator id, those
 * three values and the filter.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// AccountPageerDataSource 的摘要说明
    /// </summary>
    [Serializable]
    internal class AccountPageerDataSource : XWDbPagerDataSource
    {
        internal AccountPageerDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            this.RemoveOldSession();

            // stypeid falls back to the logged-in user's UserInfo.StypeID, and typeid and
            // datafiled fall back to empty strings.
            this.queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            this.queryParams.CheckSetValue("typeid","");
            this.queryParams.CheckSetValue("datafiled","");

            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@stypeid",this.queryParams["stypeid"]);
            dbHelper.AddParameter("@typeid", this.queryParams["typeid"]);
            // The parameter key is spelled datafiled but is sent as @datafield, so callers must
            // set datafiled.
            dbHelper.AddParameter("@datafield", this.queryParams["datafiled"]);
            // filter gets no fallback here and is sent as whatever the page parameters hold.
            dbHelper.AddParameter("@filter", this.queryParams["filter"]);

            DataTable dt = dbHelper.ExecuteProcedure("Web_SearchAccount");
             
            return dt;
        }
    }
}
