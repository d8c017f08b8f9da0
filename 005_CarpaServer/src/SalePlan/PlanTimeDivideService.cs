/*
 * Lists sale plan time totals and lets the client delete a plan, check whether it exists or is in
 * use, and change its in-use flag. Initialize hands the page parameters to
 * QuerySaleTimeTotalDateSource, which runs WEB_QuerySaleTimeTotal when the pager asks for data.
 * Each web method opens and disposes its own DbHelper, and each procedure call passes idtype
 * "timeid".
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SalePlan
{

    [NeedLogin]
    public class PlanTimeDivideService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["saletimetotal"] = new QuerySaleTimeTotalDateSource(base.PageParams);
        }

         [WebMethod]
        public void DelPlan(string id,string fullname)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                dbHelper.AddParameter("@fullname", fullname); 
                dbHelper.AddParameter("@idtype", "timeid");
                dbHelper.ExecuteNonQueryProcedure("QP_DelSalePlan");
            }
        }

         [WebMethod]
         public bool saleplanifused(string id, string fullname)
         {
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 int result = 0;
                 dbHelper.AddParameter("@id", id);
                 dbHelper.AddParameter("@fullname", fullname);
                 dbHelper.AddParameter("@idtype", "timeid");
                 // The procedure's return value is written into result; -1 maps to true, and any
                 // other value, including the initial 0, maps to false.
                 dbHelper.ExecuteProcedureAndReturnValue("QP_SalePlanIfUsed", ref result);
                 if (result == -1)
                 {
                     return true;
                 }
                 return false;
             }
         }

         [WebMethod]
         public bool ifexistsPlan(string id)
         {
             // The IF EXISTS form always returns one row holding 1 or 0, which is why Rows[0][0]
             // is read without checking the row count.
             string sql = "IF EXISTS (SELECT *FROM SaleTimeTotal WHERE ID=@id) SELECT 1 ELSE SELECT 0";
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 dbHelper.AddParameter("@id", id);
                 DataTable dataTable = dbHelper.ExecuteSQL(sql);
                 string result = dataTable.Rows[0][0].ToString();
                 if (result == "1")
                 {
                     return true;
                 }
                 return false;
             }
         }
         [WebMethod]
         public int updateIfuse(string ifuse, string id,string fullname)
         {
             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {
                 dbHelper.AddParameter("ifuse",ifuse);
                 dbHelper.AddParameter("id",id);
                 dbHelper.AddParameter("fullname",fullname);
                 dbHelper.AddParameter("idtype","timeid");
                // The int returned by GP_UpdateSalePlanIfUsed goes back to the client unchanged.
                return dbHelper.ExecuteReturnValueProcedure("GP_UpdateSalePlanIfUsed");
             }
         }
    }

    [System.Serializable]
    public class QuerySaleTimeTotalDateSource : XWDbPagerDataSource
    {
        public QuerySaleTimeTotalDateSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Each of the six filter keys is reset to an empty string, so any values arriving in
            // the page parameters under those names are overwritten.
            queryParams = pageParams;
            queryParams["fullname"] = "";
            queryParams["years"] = "";
            queryParams["startdata"] = "";
            queryParams["endtime"] = "";
            queryParams["etypeid"] = "";
            queryParams["remark"] = "";
        }
        /// <summary>
        /// Ignores the supplied dbHelper and runs WEB_QuerySaleTimeTotal through AppUtilsFunction
        /// with the blanked query parameters.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            return AppUtilsFunction.ExecuteProcedure("WEB_QuerySaleTimeTotal", queryParams);
        }
    }
}
