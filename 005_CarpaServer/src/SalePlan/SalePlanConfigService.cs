/*
 * Backs a sale plan configuration page that requires login. The service exposes the list data
 * source and four LSJHPZ permission flags, and a web method deletes one configuration. The nested
 * data source runs FZGetPlanConfig for the current operator; its helper does not read the page
 * parameters. Deletion runs inside a transaction and succeeds only for a plan id that no
 * SalePlanBill row references.
 */
namespace CarpaServer.SalePlan
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    [NeedLogin]
    public class SalePlanConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["dataSource"] = new QuerySalePlanConfigDataSource(base.PageParams);
            base.Context["LSJHPZ_XZ"] = UserLimit.LSJHPZ_XZ;
            base.Context["LSJHPZ_XG"] = UserLimit.LSJHPZ_XG;
            base.Context["LSJHPZ_SC"] = UserLimit.LSJHPZ_SC;
            base.Context["LSJHPZ_DY"] = UserLimit.LSJHPZ_DY;
         }

         [WebMethod]
        public int salePlanConfigDelete(IHashObject rowData)
         {
             // The id is read as an int, so only a number is formatted into the SQL text below.
             int salePlanId = rowData.GetValue<int>("saleplanid");  
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 dbHelper.BeginTransaction();
                 try
                 {
                     string SQLStr = "delete from SalePlanConfig where SalePlanId={0} and SalePlanId not in(select SalePlanId from SalePlanBill)";
                     SQLStr = string.Format(SQLStr, salePlanId);
                     // Because of the NOT IN condition, a plan that bills still use deletes
                     // nothing. Flag is then 0, the transaction rolls back and the caller gets 0.
                     int Flag = dbHelper.ExecuteNonQuerySQL(SQLStr);
                     if (Flag == 0)
                     {
                         dbHelper.RollbackTransaction();
                         return Flag;
                     }
                     else if (Flag == 1)
                     {
                         // When exactly one row is deleted, the change is committed and 1 is
                         // returned. Any other count skips both branches, and the method returns 0
                         // once the connection is disposed.
                         dbHelper.CommitTransaction();
                         return Flag;
                     }
                 }
                 catch (Exception e)
                 {
                     // Any failure rolls back first, then throws a new exception that carries only
                     // the original message.
                     dbHelper.RollbackTransaction();
                     throw new Exception(e.Message);
                 }
             }
             return 0;
         }

        [Serializable]
        public class QuerySalePlanConfigDataSource : XWDbPagerDataSource
        {
            public QuerySalePlanConfigDataSource(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                SalePlanConfigDataHelper helper = new SalePlanConfigDataHelper(dbHelper);
                return helper.DoQuery(queryParams);
            }

        }

        public class SalePlanConfigDataHelper
        { 
            private DbHelper dbHelper;

            public SalePlanConfigDataHelper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            /// <summary>
            /// queryParams is not read here, so the result depends only on the operator id.
            /// </summary>
            public DataTable DoQuery(IHashObject queryParams)
            {
                dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteProcedure("FZGetPlanConfig");

                return dt;
            }
        }
    }
}
