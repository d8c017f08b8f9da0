/*
 * Runs the stored procedure FNOrderPtype for the detail view. DoQuery copies filter values from
 * the caller's query parameters into named procedure parameters on a DbHelper supplied by the
 * caller. The caller keeps ownership of that DbHelper, and its connection and parameter list are
 * used as given. The result is the procedure's DataTable, unchanged.
 */
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PH
{
    public class JMPHPtypeOrderDataSourceHelper
    {
        private DbHelper dbHelper = null;

        public JMPHPtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Writes "全部" back into the caller's queryParams when ochildfullname is missing, null
            // or empty. The caller's dictionary therefore changes, and @CustValue1 is never empty.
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
            // vchtype and AuditStatus go through ToString, so both must be present and non-null.
            // The other values are passed through as they are.
            dbHelper.AddParameter("@szvchtype", queryParams["vchtype"].ToString());
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            // @szBType, @szEType, @szKType2, @szKType and @branchid2 are fixed to empty strings
            // here, so this query ignores any such values in queryParams.
            dbHelper.AddParameter("@szBType", "");
            dbHelper.AddParameter("@szEType", "");
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            // The operator ID comes from the logged-in user, not from queryParams.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // @flag is the only parameter that differs from JMPHPtypeOrderListDataSourceHelper,
            // which sends 0 for the summary rows.
            dbHelper.AddParameter("@flag", 1);/*For明细 */
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            //将明细数据放入输出的DataTable中
            System.Data.DataTable table = new System.Data.DataTable();
            // The new DataTable created above is replaced by the procedure's result.
            table = dbHelper.ExecuteProcedure("FNOrderPtype");
            return table;

        } 
    }
}
