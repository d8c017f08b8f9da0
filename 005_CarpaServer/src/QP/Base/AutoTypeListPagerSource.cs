/*
 * Paged data source that lists every row of the autotype table ordered by fullname. The page
 * parameters are stored but play no part in the SQL. No summary columns are defined, and the
 * after-join step is replaced by one that does nothing.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [Serializable]
    public class AutoTypeListPagerSource : XWDbPagerDataSource
    {
        public AutoTypeListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt;
            dt = dbHelper.ExecuteSQL("select * from autotype order by fullname");
            return dt;
        }

        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
        #endregion
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
