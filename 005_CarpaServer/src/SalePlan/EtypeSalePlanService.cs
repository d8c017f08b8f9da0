/*
 * Login-protected page for employee sales plans. Initialize publishes a paged total list from
 * WEB_QueryEtypeSalePlanTotal with summed rating and plan values. The web methods each open and
 * dispose their own DbHelper to read, flag, check or delete a single plan, and the flag, use-check
 * and delete procedures are always told the id is an eplanid.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.SalePlan
{
    /// <summary>
    /// EtypeSalePlanService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class EtypeSalePlanService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            GetEplanDataSource _getEplanDataSource = new GetEplanDataSource(base.PageParams);
            Context["eplandatasource"] = _getEplanDataSource;
        }

        [WebMethod]
        public IHashObject getPlanTimeDetial(string planid)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@planid", planid);
                // The plan must exist: the first row is read without a count check, and its
                // totalid feeds the second query.
                IHashObjectList list = dbhelper.Select("select moneyunit,ratingvalue,planvalue,totalid from DtypeSaleplan dp inner join DtypeSaleAllPlan da on da.ID=dp.DplanID where dp.ID=@planid");
                IHashObject obj = new HashObject();
                obj["moneyunit"] = list[0]["moneyunit"];
                // ratingvalue and planvalue are returned under the keys alltotalindex and
                // alltotalplan.
                obj["alltotalindex"] = list[0]["ratingvalue"];
                obj["alltotalplan"] = list[0]["planvalue"];
                // The second query runs on the same helper with @totalid added; the SaleTime rows
                // are returned as a list under detial.
                dbhelper.AddParameter("@totalid", list[0]["totalid"]);
                obj["detial"] = dbhelper.Select("select *from SaleTime where TotalID=@totalid");
                return obj;
            }
        }

        [WebMethod]
        public void updateIfuse(string ifuse,string id,string fullname)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("ifuse", ifuse);
                dbhelper.AddParameter("id", id);
                dbhelper.AddParameter("fullname",fullname);
                // idtype is fixed to "eplanid" here as in the other plan procedures; these
                // parameter names are given without the @ prefix used elsewhere in this class.
                dbhelper.AddParameter("idtype", "eplanid");
                dbhelper.ExecuteNonQueryProcedure("GP_UpdateSalePlanIfUsed");
            }
        }

        [WebMethod]
        public bool ifexistsPlan(string id)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@id", id);
                string strSql = "IF EXISTS (SELECT *FROM EtypeSaleAllPlan WHERE ID=@id) SELECT 1 ELSE SELECT 0";
                DataTable dt = dbhelper.ExecuteSQL(strSql);
                // The SQL always yields one row holding 1 or 0, so the result is true only when
                // that cell reads "1".
                string strIfexists = dt.Rows[0][0].ToString();
                if (strIfexists == "1")
                    return true;
                else
                    return false;
            }
        }

        [WebMethod]
        public void DelPlan(string id,string fullname)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@id", id);
                dbhelper.AddParameter("@fullname", fullname);
                dbhelper.AddParameter("@idtype", "eplanid");
                dbhelper.ExecuteNonQueryProcedure("QP_DelSalePlan");
            }
        }

        [WebMethod]
        public bool saleplanifused(string id,string fullname)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                int iif = 0;
                dbhelper.AddParameter("@id", id);
                dbhelper.AddParameter("@fullname", fullname);
                dbhelper.AddParameter("@idtype", "eplanid");
                dbhelper.ExecuteProcedureAndReturnValue("QP_SalePlanIfUsed", ref iif);
                // A procedure return value of -1 is reported as true; any other value, including
                // the untouched starting 0, gives false.
                if (iif == -1)
                    return true;
                else
                    return false;
            }
        }
    }

    [Serializable]
    public class GetEplanDataSource : XWDbPagerDataSource
    {
        public GetEplanDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The fullname key is filled with UserInfo.UserID, overwriting any fullname sent by
            // the page.
            queryParams["fullname"] = UserInfo.UserID;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("AllRatingValue");
            items.Add("AllPlanValue");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("WEB_QueryEtypeSalePlanTotal", queryParams);
        }
    }
}
