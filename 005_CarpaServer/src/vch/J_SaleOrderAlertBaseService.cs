/*
 * Serves the sales order alert page: setup exposes an alert data source, and two web methods save
 * a delayed alert or cancel an alert through stored procedures, turning each procedure's return
 * code into a result with re and msg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;


namespace CarpaServer.Vch
{
	[NeedLogin]
    public class J_SaleOrderAlertBaseService :PageService
    {
		
		 

        public override void Initialize()
        {
            base.Initialize();
          this.Context["OrderAlertDataSource"] = new OrderAlertDataSource(base.PageParams);
        
        }

        /// <summary>
        /// Starts from a success result and replaces it when GP_DelayAlertSave returns non-zero:
        /// code 2 gets the message that the delay date cannot be before the arrival date, any other
        /// non-zero code gets a general failure message; re always ends up holding the returned
        /// code.
        /// </summary>
        [WebMethod]
        public HashObject DelayAlertSave(HashObject obj)
        {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "延期设置保存成功";
            int re = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // billnumberid, delayType and delayValue are passed in this order as the
                // procedure's arguments.
                re = db.ExecuteReturnValueProcedure("GP_DelayAlertSave", obj["billnumberid"], obj["delayType"], obj["delayValue"]);
                if (re != 0)
                {
                    switch (re)
                    {
                        case 2:
                            result["re"] = re;
                            result["msg"] = "延期日期不能小于到货日期！";
                            break;
                        default:
                            result["re"] = re;
                            result["msg"] = "延期设置保存不成功！";
                            break;
                    }
                }
            }
            return result;
        }

        [WebMethod]
        public HashObject CancelAlertSave(HashObject obj)
        {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "取消报警保存成功";
            int re = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Any non-zero return from GP_CancelAlertSave is reported as failure together with
                // that code.
                re = db.ExecuteReturnValueProcedure("GP_CancelAlertSave",obj["billnumberid"]);
                if (re != 0)
                {
                    result["re"] = re;
                    result["msg"] = "取消报警保存不成功！";
                }
            }
            return result;
        }
    }

    [Serializable]
    public class OrderAlertDataSource : XWDbPagerDataSource
    {
        public OrderAlertDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            this.queryParams = pageParams;
            // OperatorID is added so the query procedure gets the logged-in user id.
            this.queryParams["OperatorID"] = UserInfo.UserID;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryOrderALert", this.queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }

    }
}
