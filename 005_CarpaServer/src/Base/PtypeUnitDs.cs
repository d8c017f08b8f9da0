/*
 * Pager data source for the unit list. DoQuery ignores both the passed DbHelper and queryParams
 * and returns every Ptype_Units row, ordered by UserCode.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using System.Data;

namespace CarpaServer.Base
{
   [Serializable]
    public class PtypeUnitDs : XWDbPagerDataSource
    {
        public PtypeUnitDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteSQL("select * from Ptype_Units order by UserCode");

        }
    }
}
