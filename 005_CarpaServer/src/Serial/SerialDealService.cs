/*
 * Sets up the serial-deal search page and deletes single serial numbers. Initialize sets
 * dealbtypeid to "00000" when it is empty, then builds SerialDealDataSource over the same
 * PageParams, so the default reaches the query. The remaining Context values carry dates and
 * permission flags to the page. DelSerial checks the delete permission before it calls
 * Gp_DelCruSerial.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Serial {
    [NeedLogin]
    public class SerialDealService : PageService {
        public override void Initialize() {
            base.Initialize();

            if (string.IsNullOrEmpty(PageParams["dealbtypeid"].ToString()))
                PageParams["dealbtypeid"] = "00000";

            Context["SerialDealDataSource"] = new SerialDealDataSource(PageParams);
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            Context["showdel"] = Limit.LIMIT_SERIAL_DELETE;
            Context["mngserial"] = UserConfig.mngSerial ? 1 : 0;
            Context["ptypeinfo"] = (PageParams["ptypeinfo"].ToString() == "1");
            Context["showbill"] = Limit.LIMIT_SERIAL_SEARCH;
            // Dates show unless the page passes showDate as "0"; when the key is missing they stay
            // shown.
            var showDate = true;
            if (PageParams.ContainsKey("showDate"))
                showDate = PageParams["showDate"].ToString() == "0" ? false : true;
            Context["showDate"] = showDate;
        }

        [WebMethod]
        public int DelSerial(string serial) {
            if (!Limit.LIMIT_SERIAL_DELETE)
                throw new Exception("没有删除序列号的权限！");
            var result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@serial",serial);
                try
                {
                    // Returns the procedure's return value unchanged. Any database error becomes a
                    // generic message.
                    result = dbHelper.ExecuteReturnValueProcedure("Gp_DelCruSerial");
                }
                catch (Exception)
                {
                    throw new Exception("执行删除序列号的算法出错！");
                }
            }
           
            return result;
        }
    }
}
