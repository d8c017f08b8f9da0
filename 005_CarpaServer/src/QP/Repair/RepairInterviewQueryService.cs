/*
 * Serves a logged-in page that lists repair interview bills through a paged stored-procedure query
 * and deletes one such bill on request. Initialize puts the data source and the current user ID
 * into the page context. doDelete checks the bill type, removes the bill's index, repair and print
 * rows, then clears the talk-back flag on the bill it came from.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
namespace CarpaServer.QP.Repair
{
    [NeedLogin()]
    public class RepairInterviewQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The data source also stamps the page parameters with the operator ID.
            Context["list"] = new RepairInterviewDataSource(PageParams);
            Context["myid"] = UserInfo.UserID;
        }

        [NeedSyncProxy()]
        [WebMethod]
        public bool doDelete(IHashObject data)
        {
            StringBuilder  sb=new StringBuilder();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Only an interview bill (198, as its print record below) is deleted here
                    if (Convert.ToInt32(db.ExecuteScalerSQL("select billtype from billindex where billnumberid=@billnumberid", new[] { "@billnumberid" }, new object[] { data.GetValue<string>("billnumberid") })) != 198)
                        return false;
                    // The one parameter is bound once and shared by all three deletes, which are
                    // sent as one batch.
                    db.AddParameter("@billnumberid", data.GetValue<string>("billnumberid"));
                    sb.Append("Delete from billindex where billnumberid=@billnumberid");
                    sb.Append("  Delete from BillIndex_CarRepair where billnumberid=@billnumberid");
                    sb.Append("  Delete from printrecord where billnumberid=@billnumberid");
                    // This bill-type filter applies only to the print-record delete.
                    sb.Append("  AND billtype=198");
                    db.ExecuteNonQuerySQL(sb.ToString());
                    // Uses frombillnumberid, so the source repair bill, not the deleted one, gets
                    // IsTalkBackOver cleared.
                    string sql = string.Format("Update Billindex_CarRepair SET IsTalkBackOver=0 where BillnumberID={0}", data.GetValue<int>("frombillnumberid"));
                    db.ExecuteNonQuerySQL(sql);  
                    return true;
                }
                catch
                {
                    // Any exception from the lookup, deletes or update is returned as false, not
                    // thrown.
                    return false;
                }
                
            }

        }   
    }

    [Serializable]
    public class RepairInterviewDataSource : XWDbPagerDataSource
    {
        public RepairInterviewDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
               this.queryParams = pageParams;
               // Any OperatorId already in the page parameters is replaced by the logged-in user.
               this.queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The stored procedure receives every query parameter, including OperatorId.
            return AppUtilsFunction.ExecuteProcedure("Web_RepairInterviewQuery", queryParams);
        }
    }
}
