using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using CarpaServer.BillCenter;
using Galbenia.Web.Script;
using Tests.ServerFramework;
using Xunit;

namespace Tests.ServerApp.BillCenter
{
    /// <summary>
    /// The product order list (QueryOrderBillTotalListDataSourceHelper) queries a joined (JM)
    /// operator's own login branch, whatever branch the list's parameters name.
    /// </summary>
    public class QueryOrderBillTotalListBranchTests
    {
        const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=none;Password=none;Connect Timeout=1";

        [Fact]
        public void AJoinedOperatorGetsTheLoginBranch()
        {
            HttpContext.Current = new FakeRequest("/BillCenter/QueryOrderBillTotalList.gaml", "", "GET", null, "")
                .CreateContext(new Dictionary<string, object> { { "BranchID", "0000400001" } });
            try
            {
                IHashObject query = new HashObject();
                foreach (string key in new[] { "vtypeid", "StartDate", "Enddate", "ToStartDate", "ToEnddate", "ptypeid", "btypeid",
                    "etypeid", "ktypeid", "IncludeB", "ochildtypeid", "ochildfullname", "AuditStatus" }) query[key] = "";
                for (int i = 1; i <= 8; i++)
                {
                    query["otypeid" + i] = "";
                    query["otypeParentId" + i] = "0";
                }
                query["ctypeid"] = "0000400002";

                // The database is not there: the call ends at the connection, with its parameters set.
                DbHelper dbHelper = new DbHelper(NoServer);
                Assert.ThrowsAny<Exception>(() => new QueryOrderBillTotalListDataSourceHelper(dbHelper).DoQuery(query));

                List<SqlParameter> parameters = (List<SqlParameter>)typeof(DbHelper)
                    .GetField("parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dbHelper);
                Assert.Equal("0000400001", parameters.Find(p => p.ParameterName == "@branchid").Value);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
