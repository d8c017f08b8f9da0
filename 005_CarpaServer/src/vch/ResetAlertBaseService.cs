/*
 * Backs an order alert page. Initialize puts default query values, a label and type flags in
 * Context, then creates a paged data source that runs Web_QueryOrderResetALert. The data source
 * writes its own stypeid, operator and date range into the parameters, so the query always covers
 * SysData.MothFirstDay through AppUtils.GetCruDate. Three web methods each pass a bill number id
 * to one stored procedure. Each returns re 0 with a success message, or the nonzero return code
 * with an error message.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class ResetAlertBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            getbase(PageParams);
            Context["ResetAlertDataSource"] = new ResetAlertDataSource(PageParams);
            
         
        }
        private void getbase(IHashObject PageParams)
        {
            HashObject obj = new HashObject();
            // PageParams type must be non-null because ToString is called on it; only "sale" is
            // handled specially, and every other value takes the non-sale branches.
            string type = PageParams["type"].ToString();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = AppUtils.GetCruDate(); 
            // The grid type name depends on both the page type and UserConfig.BtypeAll.
            if (type == "sale")
                Context["typename"] = (UserConfig.BtypeAll ? "rmbtype" : "rmjtype");
            else
                Context["typename"] = (UserConfig.BtypeAll ? "rmbtype" : "rmgtype");

            // An empty or missing stypeid falls back to the logged-in user's StypeID;
            // ResetAlertDataSource applies the same fallback.
            string sTypeID = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            obj["sfullname"] = AppUtils.GetBaseFullName("stype", sTypeID);
            obj["stypeid"] = sTypeID;
            // Sale pages pass "1" and all others pass "cg" to GetBtypeAll; the label choice below
            // calls it again with the same arguments.
            obj["bTypeLx"] = type == "sale" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg");
            string s = string.Empty;
            // Sale pages show the customer label when GetBtypeAll returns "1". Other pages show
            // the supplier label when it returns "2". Every other result uses the trading-unit
            // label.
            if (type == "sale")
            {
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    s = "客户名称：";
                }
                else
                {
                    s = "往来单位：";
                }
            }
            else
            {
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    s = "供 货 商：";

                }
                else
                {
                    s = "往来单位：";
                }
            }
            obj["type"] = type;
            Context["obj"] = obj;
            Context["BtypeName"] =s;
            Context["type"] = obj["type"];
            Context["bTypeLx"] = obj["bTypeLx"];
            
        }

        [WebMethod]
        public HashObject DelayAlertSave(HashObject obj) {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "延期设置保存成功";
            int ret = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Return 0 keeps the success result, 2 gets its own date message, and any other
                // nonzero code gets the generic failure message; re always carries the returned
                // code.
                ret = db.ExecuteReturnValueProcedure("GP_DelayAlertSave", new object[] { obj["billnumberid"], obj["delayType"], obj["delayValue"] });
                if (ret != 0)
                {
                    switch (ret)
                    { 
                        case 2:
                            result["re"] = ret;
                            result["msg"] = "延期日期不能小于交货日期！";
                            break;
                        default:
                            result["re"] = ret;
                            result["msg"] = "延期设置保存不成功！";
                            break;
                    
                    }
                }
            }
            return result;
        }
        [WebMethod]
        public HashObject CancelAlertSave(HashObject obj) {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "取消报警保存成功";
            int ret = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Any nonzero return puts that code in re with the failure message; 0 keeps the
                // success message.
                ret = db.ExecuteReturnValueProcedure("GP_CancelAlertSave", new object[] { obj["billnumberid"] });
                if (ret != 0)
                {
                        result["re"] = ret;
                        result["msg"] = "取消报警保存不成功！";
                }
            }
            return result;
        
        }
        [WebMethod]
        public HashObject ResetAlertSave(HashObject obj) {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "订单恢复报警保存成功";
            int ret = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Same pattern as the cancel method: 0 means success, and any other code is copied
                // to re with the failure message.
                ret = db.ExecuteReturnValueProcedure("GP_ResetAlertSave", new object[] { obj["billnumberid"] });
                if (ret != 0)
                {
                    result["re"] = ret;
                    result["msg"] = "订单恢复报警保存不成功！";
                }
            }
            return result;
        
        }
        
    }

    [Serializable]
    public class ResetAlertDataSource : XWDbPagerDataSource
    {

        public ResetAlertDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The passed parameters are overwritten so the procedure always gets an stypeid, the
            // current user as OperatorID and a month-start to current-date range, whatever the
            // page sent.
            queryParams["stypeid"] = string.IsNullOrEmpty(queryParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : queryParams.GetValue<string>("stypeid");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["startdate"] = SysData.MothFirstDay;
            queryParams["enddate"] = AppUtils.GetCruDate();
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole parameter object goes to the procedure through AppUtilsFunction rather
            // than through the supplied dbHelper.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryOrderResetALert", queryParams);
        }

        /// <summary>
        /// Overridden with an empty body, so no summary items are added to the grid.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

}
