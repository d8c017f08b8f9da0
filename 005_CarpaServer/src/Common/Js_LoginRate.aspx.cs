/*
 * Lists employees with their login counts, filtered by user code and full name substrings and
 * sorted by LogNum. Initialize fills in the missing parameters, and the nested pager source builds
 * the SQL text from them.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class LoginRateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Missing keys are filled so that DoQuery can read them; desc defaults to "1", which
            // gives descending order.
            PageParams["usercode"] = PageParams.ContainsKey("usercode") ? PageParams["usercode"] : string.Empty;
            PageParams["fullname"] = PageParams.ContainsKey("fullname") ? PageParams["fullname"] : string.Empty;
            PageParams["desc"] = PageParams.ContainsKey("desc") ? PageParams["desc"] : "1";
            Context["LoginRatePagerSource"] = new LoginRatePagerSource(PageParams);
        }

        [Serializable]
        public class LoginRatePagerSource : XWDbPagerDataSource
        {
            public LoginRatePagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            /// <summary>
            /// Single quotes are doubled so the value can sit inside a SQL literal; null stays
            /// null.
            /// </summary>
            private static string SqlText(object value)
            {
                return value == null ? null : value.ToString().Replace("'", "''");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                string where = string.Empty;
                // Initialize sets these keys to empty strings, so the filter becomes LIKE '%%',
                // which matches every non-NULL value.
                if (queryParams["usercode"] != null)
                    where = where + " AND e.UserCode Like '%" + SqlText(queryParams["usercode"]) + "%'";
                if (queryParams["fullname"] != null)
                    where = where + "  AND e.FullName Like '%" + SqlText(queryParams["fullname"]) + "%'";
                // Only "1" sorts descending; any other value sorts ascending.
                if (queryParams["desc"].ToString() == "1")
                    where += " order by LogNum desc";
                else
                    where += " order by LogNum asc";
                // "WHERE 1 = 1" lets every filter start with AND, and the ORDER BY comes last
                // because it is appended after the filters.
                string sql = "SELECT e.typeId AS ETypeNo, l.LogNum AS LogNum, e.FullName AS FullName, e.UserCode AS UserCode, e.Department AS Department FROM loginuser l INNER JOIN employee e ON l.etypeid = e.typeId WHERE 1 = 1" + where;
                return  dbHelper.ExecuteSQL(sql);
            }
        }
    }
}
