/*
 * Builds the paged data for the account reconciliation page, which checks items against the
 * contact accounts. The service puts an AcCheckItemsDataSource into the page Context, built from
 * the page parameters. Its constructor adds fixed query values to those parameters. DoQuery then
 * runs the Web_QueryAcCheckItmes procedure. When the result is empty, it runs the procedure again
 * with @atdid set to -1. When the result has three columns, it adds two columns filled from the
 * caller-supplied assitemdata.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Account
{
    /// <summary>
    /// 查询往来对账的Service类
    /// </summary>
    [NeedLogin]
    public class AcCheckItemsService : PageService
    {
       
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The page reads the data source from Context under this key, so the key must match
            // the page's binding name.
            Context["AcCheckItemsDataSource"] = new AcCheckItemsDataSource(this.PageParams);
        }

    }


    /// <summary>
    /// 往来对账分页数据源。负责提供查询往来对账的数据集。
    /// </summary>
    [Serializable]
    public class AcCheckItemsDataSource : XWDbPagerDataSource
    {
        public AcCheckItemsDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams points to the same object as pageParams, so the values written below
            // also appear in the caller's page parameters.
            queryParams = pageParams;
            queryParams["billtype"] = 11;
            queryParams["rfullname"] = "";
            queryParams["rfieldvalues"] = "";
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["assitemdata"] = pageParams["assitemdata"];

        }

        /// <summary>
        /// 查询往来对账的过程
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            dbHelper.AddParameter("@atypeid", queryParams["atypeid"]);
            dbHelper.AddParameter("@choice", queryParams["choice"]);
            dbHelper.AddParameter("@atid", queryParams["atid"]);
            dbHelper.AddParameter("@atdid", queryParams["atdid"]);

            // The five parameters come straight from the page parameters; a missing key passes
            // whatever the map returns for it.
            DataTable dt = dbHelper.ExecuteProcedure("Web_QueryAcCheckItmes");

            // With no rows, the query runs again with @atdid set to -1; all five parameters are
            // added again before this second call.
            if (dt.Rows.Count == 0)
            {
                dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
                dbHelper.AddParameter("@atypeid", queryParams["atypeid"]);
                dbHelper.AddParameter("@choice", queryParams["choice"]);
                dbHelper.AddParameter("@atid", queryParams["atid"]);
                dbHelper.AddParameter("@atdid", -1);
                dt = dbHelper.ExecuteProcedure("Web_QueryAcCheckItmes");
            }
            // With exactly three columns, each assitemdata element fills the row at its own index:
            // element 0 goes to row 0, element 1 to row 1, and so on. The table therefore needs at
            // least as many rows as there are elements, or the row indexer throws, and each
            // element must cast to HashObject.
            if (dt.Columns.Count == 3 && queryParams["assitemdata"] != null)
            {
                dt.Columns.Add(new DataColumn("nids"));
                dt.Columns.Add(new DataColumn("items"));
                int count = 0;
                foreach (object obj in (object[])queryParams["assitemdata"])
                {
                    dt.Rows[count]["nids"] = ((HashObject)obj)["nids"];
                    dt.Rows[count]["items"] = ((HashObject)obj)["items"];
                    count++;
                }
            }
            return dt;
        }

        
        /// <summary>
        /// Runs the detail procedure with queryParams as its parameters and returns only the output
        /// parameters; the table the procedure returns is not used.
        /// </summary>
        private IHashObject getItems(string AscIds, IHashObject queryParams, DbHelper dbHelper)
        {
            IHashObject output;
            var items = dbHelper.ExecuteProcedureAndOutputParameter("Web_QueryAcCheckItmes_Mx", out output, queryParams);
            return output;
        }
    }
}
