/*
 * Page service that puts two independent pager data sources into the page context, under "test"
 * and "tests". Each source runs an unfiltered select over the whole EventLog table on the
 * logged-in user's connection string. The page also declares its own DoQuery web method with the
 * same query.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System;
using System.Data;
namespace CarpaServer.Test
{[NeedLogin]
    public class ComputerDIYSystemService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
              base.Context["test"] = new TestQueryDataSource();
              base.Context["tests"] = new TestQueryDataSource();
          
        }

        

        [WebMethod]
        protected DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteSQL("select * from EventLog");
        }

        
         /// <summary>
         /// Nested data source marked Serializable. Its base is built from
         /// UserInfo.ConnectionString, so each instance uses the current user's database.
         /// </summary>
         [Serializable]
        class TestQueryDataSource : XWDbPagerDataSource
        {
            public TestQueryDataSource()
                : base(UserInfo.ConnectionString)
            {

            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return dbHelper.ExecuteSQL("select * from EventLog");
            }
        }

       

    }
}
