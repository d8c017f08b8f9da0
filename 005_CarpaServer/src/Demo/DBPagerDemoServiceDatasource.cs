/*
 * Demo pager that fetches one page at a time from QueryPgPtypeListDemo and reads the total row
 * count from an output parameter.
 */
namespace CarpaServer.Demo
{
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    [Serializable]
    public class DBPagerDemoServiceDatasource : XWSpPagerDataSource
    {
        private int _itemcount;

        public DBPagerDemoServiceDatasource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
        }

        /// <summary>
        /// Reports the count saved by the latest DoQuery and no summary values, so the count is
        /// only current after DoQuery has run.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = this._itemcount;
            return null;
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Converts the zero-based first row into a one-based page number; for example, first
            // 40 with count 20 gives page 3.
            int page = (first / count) + 1;
            IHashObject obj2 = new HashObject();
            dbHelper.AddParameter("PageNo", page);
            dbHelper.AddParameter("PageSize", count);
            dbHelper.AddOutputParameter("itemCount", 0);
            DataTable table = dbHelper.ExecuteProcedureAndOutputParameter("QueryPgPtypeListDemo", out obj2);
            this._itemcount = obj2.GetValue<int>("itemCount");
            return table;
        }
    }
}
