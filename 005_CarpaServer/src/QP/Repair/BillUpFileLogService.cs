/*
 * Lists bill upload log entries through a paging data source. It fills the QP_WEB_BillUpFileLog
 * procedure parameters from the page, the current user and the system start date.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// BillUpFileLog 服务端脚本
    /// </summary>
    [NeedLogin]
    public class BillUpFileLogService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UpFileLogSource"] = new BillUpFileLogDatasource(PageParams);
        }
    }

    [Serializable]
    public class BillUpFileLogDatasource : XWDbPagerDataSource
    {
        public BillUpFileLogDatasource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These four values overwrite whatever the page passed under the same keys; the date
            // range starts at the system start date.
            queryParams["operatorid"] = UserInfo.UserID;
            queryParams["startdate"] = SysData.SysStartDate;
            queryParams["EtypeId"] = "";
            queryParams["fileupetypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The end date is reset on every query, so later pages and re-sorts include newer
            // entries.
            queryParams["enddate"] = DateTime.Now;
            // billindextype is "1" when AppUtils.CheckExists finds billtype among 300,301, and "0"
            // otherwise, including when billtype is absent.
            queryParams["billindextype"] = AppUtils.CheckExists(queryParams.GetValue<string>("billtype", ""), "300,301") ? "1" : "0";
            return dbHelper.ExecuteProcedure("QP_WEB_BillUpFileLog", queryParams);
        }
    }
}
