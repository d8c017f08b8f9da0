/*
 * Backs a sale-plan page. Initialization places a paged data source, built from the page
 * parameters, in the context. Web methods update a plan's use flag, check that a plan exists,
 * delete it, and test whether it is used. Each method opens its own DbHelper; apart from the
 * existence check, each calls a stored procedure with idtype fixed to dplanid.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SalePlan
{
    [NeedLogin()]
    public class DtypeSalePlanService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["dplandatasource"] = new GetDplanDataSource(PageParams);
        }

        [WebMethod]
        public void updateIfuse(string ifuse, string id, string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {


                db.AddParameter("ifuse", ifuse);
                db.AddParameter("id", id);
                db.AddParameter("fullname", fullname);
                db.AddParameter("idtype", "dplanid");
                db.ExecuteNonQueryProcedure("GP_UpdateSalePlanIfUsed");
            }
        }

        [WebMethod]
        public bool ifexistsPlan(string id)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // A null id is sent as DBNull. Under standard NULL comparison ID=@id is then never
                // true, so the query selects 0 and the method returns false.
                db.AddParameter("@id", (object)id ?? DBNull.Value);
                string strsql = "IF EXISTS (SELECT *FROM DtypeSaleAllPlan WHERE ID=@id) SELECT 1 ELSE SELECT 0";
                DataTable dtresult = db.ExecuteSQL(strsql);
                // IF/ELSE always selects exactly one row, so row 0 exists; its value is read as
                // text and compared to 1.
                string isexist = dtresult.Rows[0][0].ToString();
                if (isexist == "1")
                {
                    return true;
                }
                return false;
            }
        }


        [WebMethod]
        public void DelPlan(string id, string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                db.AddParameter("@fullname", fullname);
                db.AddParameter("@idtype", "dplanid");
                db.ExecuteNonQueryProcedure("QP_DelSalePlan");
            }
        }

        [WebMethod]
        public bool saleplanifused(string id, string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int returnvalue = 0;
                db.AddParameter("@id", id);
                db.AddParameter("@fullname", fullname);
                db.AddParameter("@idtype", "dplanid");
                db.ExecuteProcedureAndReturnValue("QP_SalePlanIfUsed", ref returnvalue);
                // Only a return value of -1 gives true; 0, which is the starting value, or any
                // other value gives false.
                if (returnvalue == -1)
                {
                    return true;
                }
                return false;
            }
        }
    }



    [Serializable]
    public class GetDplanDataSource : XWDbPagerDataSource
    {


        public GetDplanDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Set after the page parameters are taken, so any fullname sent by the page is
            // replaced with the current user's id.
            queryParams["fullname"] = UserInfo.UserID;
        }


        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("AllRatingValue");
            items.Add("AllPlanValue");
        }


        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The supplied dbHelper is not used; the procedure runs through AppUtilsFunction with
            // the stored parameters.
            return AppUtilsFunction.ExecuteProcedure("WEB_QueryDtypeSalePlanTotal", queryParams);
        }
    }
}
