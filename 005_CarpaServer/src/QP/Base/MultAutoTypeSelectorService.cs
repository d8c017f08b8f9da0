/*
 * Serves a selector page whose paged list is read from the AutoType table, sorted by FullName and
 * optionally narrowed by a substring match, with the pager source keeping the page parameters and
 * reading FilterStr from them on each query.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Base
{
	[NeedLogin]
	public class MultAutoTypeSelectorService : PageService
	{
        public override void Initialize()
        {
            IHashObject param = PageParams;
            base.Initialize();

            base.Context["autoTypeDataSource"] = new MultAutoTypeSelectorPagerSource(param);
            base.Context["sysCount"] = 5;
        }
    }
	
	
	/* 实现组件绑定的DataSource
	 */
	[Serializable]
	public class MultAutoTypeSelectorPagerSource : XWDbPagerDataSource
	{
        public MultAutoTypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			string sql = "SELECT * FROM AutoType";
			// A missing FilterStr reads as empty, which drops the WHERE clause and binds no
			// parameter; otherwise "ab" is bound as "%ab%", so any FullName containing ab matches.
			string fStr = queryParams.GetValue<string>("FilterStr", string.Empty);
			string whereStr = fStr == string.Empty ? string.Empty : " WHERE FullName LIKE @FilterStr";
			if (fStr != string.Empty)
				dbHelper.AddParameter("@FilterStr", "%" + fStr + "%");
			DataTable dt = dbHelper.ExecuteSQL(sql + whereStr + " ORDER BY FullName");
			return dt;
		}
	}
}
