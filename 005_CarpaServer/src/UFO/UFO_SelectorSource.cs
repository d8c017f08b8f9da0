/*
 * Serializable pager data source for the selector. It keeps the btype and query it was built with
 * and, on each query, passes them with the current user's id to Web_UFOSelectorQuery.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
namespace CarpaServer.UFO
{
    [Serializable]
    public class UFO_SelectorSource : DbPagerDataSource
    {
        public UFO_SelectorSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Stores the caller's hash in the inherited queryParams, so later pages reuse the same
            // btype and query.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            using (AppUtils.CreateDbHelper())
            {
                // The parameters are added to the dbHelper passed in by the pager, and the
                // procedure runs on that helper.
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@btype", this.queryParams["btype"].ToString());
                dbHelper.AddParameter("@Query", this.queryParams["query"].ToString());

                return dbHelper.ExecuteProcedure("Web_UFOSelectorQuery");
            }
        }
    }
}
