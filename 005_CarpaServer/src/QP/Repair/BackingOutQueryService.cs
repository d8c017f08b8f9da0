/*
 * Sets up a generic query page for backed-out bills. It names the page's pager data source and
 * stored procedure and adds the operator ID to the query parameters. DelBill passes a bill ID
 * string to a processing procedure.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class BackingOutQueryService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.PagerDataSourceName = "BackingOutQueryDataSource";
            this.ProcedureName = "Web_QueryBackingOutQuery";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
        }

        [WebMethod]
        public int DelBill(string nBillIds)
        {

            int iReturn = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nBillIds",nBillIds);
               dbHelper.ExecuteReturnValueProcedure("Gp_DealBackOutBill");
            }
            return iReturn;
        }


    }
}
