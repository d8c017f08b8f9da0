/*
 * Runs the stored procedure FNOrderPtype with @flag 0 for the summary list used by
 * JMPHPtypeOrderListDataSource. It uses the DbHelper handed in by that data source. Apart from
 * @flag, the parameters match JMPHPtypeOrderDataSourceHelper exactly, so a change to one parameter
 * set usually belongs in both.
 */
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PH
{
    public class JMPHPtypeOrderListDataSourceHelper
    {
        private DbHelper dbHelper = null;

        public JMPHPtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Defaults ochildfullname to "全部" in the caller's own queryParams whenever it is
            // missing, null or empty.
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
            // vchtype and AuditStatus must be present and non-null because they are converted with
            // ToString.
            dbHelper.AddParameter("@szvchtype", queryParams["vchtype"].ToString());
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            // These type and branch filters are sent as empty strings, so the summary cannot be
            // narrowed by them.
            dbHelper.AddParameter("@szBType", "");
            dbHelper.AddParameter("@szEType", "");
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            // The current user's ID is always used, whatever the page sent.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // 0 asks FNOrderPtype for summary rows instead of detail rows.
            dbHelper.AddParameter("@flag", 0);/*For汇总*/
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            System.Data.DataTable table = new System.Data.DataTable();
            // The procedure's table replaces the empty one created above and is returned as it is.
            table = dbHelper.ExecuteProcedure("FNOrderPtype");
            return table;

        } 
    }
}
