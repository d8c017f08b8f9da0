/*
 * Startup page service that picks background image paths and version flags from AppUtils.QPVer. It
 * also offers two web methods: a permission check by limit name, and an event-log insert.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Start
{
    [NeedLogin]
    public class QP2sStartService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["salebg"] = SaleBg();
            base.Context["buybg"] = BuyBg();
            base.Context["Wxbg"] = WxBg();
            base.Context["isqp2s"] = IsQP2s3s4s();
            base.Context["isqp3"] = (AppUtils.QPVer == "3");

            base.Context["isqp1"] = (AppUtils.QPVer == "1");
          
        }

        /// <summary>
        /// Versions 2, 4 and 5 share the flag and the plain image names; 3 and every other value
        /// get the suffixed images.
        /// </summary>
        private bool IsQP2s3s4s()
        {
            return AppUtils.QPVer == "2" || AppUtils.QPVer == "4" || AppUtils.QPVer == "5";
        }
        private string WxBg()
        {
            // For example, version 4 gives images/wx/bg-wx.png, version 3 gives
            // images/wx/bg-wx_2.png, and version 1 gives images/wx/bg-wx_1.png.
            return "images/wx/" + (IsQP2s3s4s() ? "bg-wx.png" : AppUtils.QPVer == "3" ? "bg-wx_2.png" : "bg-wx_1.png");
        }
        private string SaleBg()
        {
            return "images/sale/" + (IsQP2s3s4s() ? "bg-sale.png" : "bg-sale_1.png");
        }
        private string BuyBg()
        {
            return "images/buy/" + (IsQP2s3s4s() ? "bg-buy.png" : "bg-buy_1.png");
        }
        [WebMethod, NeedSyncProxy]
        public bool HasAuthority(string limName)
        {
            try
            {
                // Parsing is case-sensitive. An unknown name, a null, or any exception from the
                // limit check returns false instead of failing the call.
                var limit = (OperatorLimit)System.Enum.Parse(typeof(OperatorLimit), limName, false);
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
            // Each call inserts a new row with the current user, the client address and the server
            // time, with Deleted set to '0'.
            const string sql = @"INSERT INTO EventLog(EventDate,eTypeId,EventId,IP,Deleted)
                             VALUES(@eventDate,@eTypeId,@eventId,@ip,@deleted)";
            using (var dbHelper = new DbHelper(AppUtils.ConnectionString))
            {
                dbHelper.AddParameter("@eventDate", System.DateTime.Now);
                dbHelper.AddParameter("@eTypeId", UserInfo.UserID);
                dbHelper.AddParameter("@eventId", eventId);
                dbHelper.AddParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress);
                dbHelper.AddParameter("@deleted", '0');
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
