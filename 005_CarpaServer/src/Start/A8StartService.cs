/*
 * Start desktop page. Initialize picks the sale, buy and wx background images from AppUtils.QPVer
 * and passes the page flags for the version, invocation and AC system settings. HasAuthority maps
 * a permission name to OperatorLimit and checks it for the current operator. AddEventLog records
 * an event for the user with the server time and the client IP.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Net.Sockets;


namespace CarpaServer.Start
{
    [NeedLogin]
    /// <summary>
    /// A8StartService 月桌面。
    /// </summary>
    public class A8StartService : PageService
    {
        /// <summary>
        /// 初始化页面数据。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["salebg"] = SaleBg();
            Context["buybg"] = BuyBg();
            Context["Wxbg"] = WxBg();
            Context["isqp2s"] = ( AppUtils.QPVer == "2" );
            Context["isqp3"] = ( AppUtils.QPVer == "3" );
            Context["isqp1"] =( AppUtils.QPVer == "1" );
            Context["ifinvoction"] = ( SysData.IsInvocation == 1 );
            Context["ifAC"] = SysData.isuseacsystem;
        }

        private string WxBg()
        {
           
            // QPVer "2" gives bg-wx.png, "3" gives bg-wx_2.png, and any other value gives
            // bg-wx_1.png.
            return "images/wx/" + (AppUtils.QPVer == "2" ? "bg-wx.png" : AppUtils.QPVer == "3" ? "bg-wx_2.png" : "bg-wx_1.png");
        }

        private String SaleBg()
        {
            // Sale and buy images only tell "2" apart from every other version.
            return "images/sale/" + ((AppUtils.QPVer == "2") ? "bg-sale.png" : "bg-sale_1.png"); 
        }

        private String BuyBg()
        {
            return "images/buy/" + (AppUtils.QPVer == "2" ? "bg-buy.png" : "bg-buy_1.png");
        }

        [WebMethod, NeedSyncProxy]
        public bool HasAuthority(string limName)
        {
            try
            {
                // "guide" is matched after trimming and ignoring case and is always allowed; the
                // later checks use limName exactly as sent.
                if (limName.ToLower().Trim() == "guide") return true;
                // Any name that starts with LIMIT_INI and ends with BILL, such as LIMIT_INI_XBILL,
                // is checked as LIMIT_INI_BILLS.
                if(limName.StartsWith("LIMIT_INI") && limName.EndsWith("BILL"))
                {
                    limName = "LIMIT_INI_BILLS";
                }
                // Enum.Parse is case-sensitive here and throws on unknown names. That exception,
                // and the one a null limName raises at ToLower, both end in the catch and return
                // false.
                OperatorLimit limit = (OperatorLimit)Enum.Parse(typeof(OperatorLimit), limName);
                return Limit.CheckLimit(limit);
            }
            catch
            {
                return false;
            }
        }
        [WebMethod]
        public void AddEventLog(string eventId)
        {
            string sql = @"INSERT INTO EventLog(EventDate,eTypeId,EventId,IP,Deleted)
                             VALUES(@eventDate,@eTypeId,@eventId,@ip,@deleted)";
            using (DbHelper dbHelper = new DbHelper(AppUtils.ConnectionString))
            {
                // DateTime.Now records local server time.
                dbHelper.AddParameter("@eventDate", DateTime.Now);
                dbHelper.AddParameter("@eTypeId", UserInfo.UserID);
                dbHelper.AddParameter("@eventId", eventId);
                // The client address is taken from the current HTTP request, so this must run
                // inside a web request.
                dbHelper.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                dbHelper.AddParameter("@deleted", '0');
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
