/*
 * Runs the FZOrderBillTotalList stored procedure and returns its result table, after turning a
 * hash of query values into named procedure parameters. DoQuery adds every parameter to the
 * DbHelper given to the constructor, then executes the procedure on that same helper. Empty type
 * filters and zero parent ids become -1, and a few flags are fixed rather than read from the
 * query. The logged-in user's operator flag decides the mentype value and where the branch id
 * comes from.
 */
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;

namespace CarpaServer.BillCenter
{
    public class QueryOrderBillTotalListDataSourceHelper{
        /// <summary>
        /// DoQuery adds all of its parameters to this helper before running the procedure, so this
        /// helper carries the parameter set.
        /// </summary>
        private DbHelper dbHelper;

        public QueryOrderBillTotalListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Each key read through ToString must yield a non-null value, or the call throws before
        /// the procedure runs.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("szToBeginDate", queryParams["ToStartDate"].ToString());
            dbHelper.AddParameter("szToEndDate", queryParams["ToEnddate"].ToString());
            dbHelper.AddParameter("szPType", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("include", queryParams["IncludeB"]);   //"" or "1" 结算单位是否包含下级
            // An empty otypeid becomes -1, and any other value is passed as the original object
            // rather than its string. For example, "" gives attrib1 = -1, and "7" passes the
            // stored value.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);
            // These are tested against "0", not "", so an empty parent id is passed through
            // unchanged and only "0" becomes -1.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]); 
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);
            // The condition tests ochildtypeid, but a non-empty id sends ochildfullname. An empty
            // id sends the literal text instead.
            dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildfullname"].ToString());  
            dbHelper.AddParameter("includez",0);                    //默认都不带出下级   
            // Like includez, this is fixed at 0, and no query key is read for it.
            dbHelper.AddParameter("includeJ",0);  
            dbHelper.AddParameter("mentype", AppUtils.UserInfo.IsJmOperator ? 2 : 0);
            // When IsJmOperator is true, the user's BranchID is sent and ctypeid is ignored.
            // Otherwise ctypeid supplies the branch.
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());
            
            // The procedure's table is returned as-is, with no further filtering here.
            DataTable dt = dbHelper.ExecuteProcedure("FZOrderBillTotalList");
            return dt;
        }
    }
}
