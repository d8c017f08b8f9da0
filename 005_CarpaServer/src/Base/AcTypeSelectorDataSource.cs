/*
 * Supplies the account-subject selector with its rows. DoQuery defaults the optional filters, then
 * calls the stored procedure Web_AcTypeSelectorQuery for the requested stypeid. The result is
 * page-sized through the XWDbPagerDataSource base.
 */
using System;
using System.Data;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;


namespace CarpaServer.Base
{
    /// <summary>
    /// 会计科目数据查询。
    /// </summary>
    [Serializable]
    public class AcTypeSelectorDataSource : XWDbPagerDataSource
    {
        public AcTypeSelectorDataSource(IHashObject pageParams):base(UserInfo.ConnectionString)
        {
            // The data source keeps the page's own parameter object rather than a copy. Keys that
            // DoQuery writes therefore also appear in the page parameters.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = new DataTable();
            this.queryParams.CheckSetValue("parid", string.Empty);
            this.queryParams.CheckSetValue("stypeid", string.Empty);
            this.queryParams.CheckSetValue("query", string.Empty);

            // Without an stypeid no procedure runs, and an empty table with no columns is
            // returned.
            if (this.queryParams["stypeid"].ToString() == string.Empty) return dt;

            // The current user's id is sent with the three filters. parid and query may reach the
            // procedure as empty strings.
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@STypeId", this.queryParams["stypeid"].ToString());
            dbHelper.AddParameter("@ParId", this.queryParams["parid"].ToString());
            dbHelper.AddParameter("@Query", this.queryParams["query"].ToString());
            return dbHelper.ExecuteProcedure("Web_AcTypeSelectorQuery");
        }
    }
}
