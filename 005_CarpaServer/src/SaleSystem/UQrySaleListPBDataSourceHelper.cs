/*
 * Runs the stored procedure FNSaleListPB for a sales list report. DoQuery maps query parameters,
 * including the customer, operator, department and branch filters, onto named procedure
 * parameters. It then passes the resulting table through DatabaseTransferProblem.SalePartProblem
 * before returning it. The DbHelper comes from the caller, and this helper only adds parameters
 * and a timeout to it.
 */
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script; 

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// UQrySaleListPBDataSourceHelper 的摘要说明
    /// </summary>
    public class UQrySaleListPBDataSourceHelper
    {
        private DbHelper dbHelper = null;

        public UQrySaleListPBDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Ensures @CustValue1 gets "全部" whenever ochildfullname is missing, null or empty, and
            // stores that default in the caller's queryParams.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            } 
            // vchtype and AuditStatus are converted with ToString, so both must be present and
            // non-null. The other filters pass through as they are.
            dbHelper.AddParameter("@szvchtype", queryParams["vchtype"].ToString());
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEType", queryParams["Operator"]);
            dbHelper.AddParameter("@szKType2", queryParams["departmentid"]);
            // Only @szKType is fixed to an empty string here. Unlike the order helpers, this
            // helper takes the other filters from queryParams.
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", queryParams["qtypeId"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            // The operator ID always comes from the logged-in user.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            // The long timeout is set on the shared DbHelper, so it also applies to any later
            // command run through it.
            dbHelper.CommandTimeout = 2000;
            System.Data.DataTable table = new System.Data.DataTable();
            table = dbHelper.ExecuteProcedure("FNSaleListPB");
            // The same table object is handed to SalePartProblem and then returned, so any edits
            // that call makes to it are what the grid shows.
            DatabaseTransferProblem.SalePartProblem(table);
            return table;
        }
    } 
}
