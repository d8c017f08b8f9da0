/*
 * Serves a page that lists sale orders not yet fully completed, and sets up the shared query-page
 * base to call Web_QuerySaleOrderNotCompleteDetail and total the quantity fields. Two web methods
 * act on a chosen order. IsOrderCanEdit asks gp_IsOrderCanEdit whether the order may be edited.
 * OrderToBill runs GP_SaleOrderToBill to turn the order into bills and returns their codes.
 * Initialize sets the procedure, the data source name and the operator before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Service;
using CarpaServer.Vch;
using Galbenia.XiWa.Script;


namespace CarpaServer.Sale
{
    /// <summary>
    /// SaleOrderNotCompleteDetailService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SaleOrderNotCompleteDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.PagerDataSourceName = "SaleOrderNotCompleteDetailDataSource";
            base.ProcedureName = "Web_QuerySaleOrderNotCompleteDetail";
            // Comma-separated result columns that are totalled in the summary row.
            base.SummaryFields = "orderqty, reachqty, wfhqty, factqty, vqty";
            QueryParams["OperatorId"] = UserInfo.UserID;

            PagerDataProcessor = new SaleOrderNotCompleteDetailXWDbPagerDataProcessor();

            Context["auditVisible"] = VchFunctionUtils.getVisible("sale");
            // With SysData.IfSType the page may pass its own stypeid, which defaults to 00000;
            // otherwise it is fixed to the user's own stype.
            Context["stypeid"] = SysData.IfSType
                ? PageParams.GetValue<string>("stypeid", "00000")
                : UserInfo.StypeID;
        }

        [NeedSyncProxy, WebMethod]
        public bool IsOrderCanEdit(string billnumberid)
        {
            int returnValue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                returnValue = dbHelper.ExecuteReturnValueProcedure("gp_IsOrderCanEdit", new object[] 
                { 
                    billnumberid 
                });
            }
            // Any non-zero return value from the procedure means the order may not be edited.
            return returnValue == 0;
        }

        [WebMethod]
        public string OrderToBill(IHashObject data)
        {
            System.Collections.IList griddata = data.GetValue<System.Collections.IList>("griddata");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID",UserInfo.UserID);
                dbHelper.AddParameter("@orderid",data.GetValue<string>("orderid"));
                dbHelper.AddParameter("@ifetype",data.GetValue<Int32>("ifetype"));
                dbHelper.AddParameter("@ifktype",data.GetValue<Int32>("ifktype"));
                dbHelper.AddParameter("@clientip",HttpContext.Request.UserHostAddress);
                DataTable dt = dbHelper.ExecuteProcedure("GP_SaleOrderToBill");
                string returnbillcode = string.Empty;
                // Each row is one created bill, and each code is followed by a newline. Two bills
                // A1 and A2 give "A1\nA2\n", and no rows give an empty string.
                foreach (DataRow dr in dt.Rows)
                {
                    returnbillcode = returnbillcode + dr["billcode"].ToString() + "\n";
                }
                return returnbillcode;
            }
        }
    }
    [Serializable]
    public class SaleOrderNotCompleteDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            
        }
    }
}
