/*
 * Supplies the start page with background images and flags that depend on the version, and lets
 * the client check permissions and log events. For images, versions 2, 4 and 5 share one set;
 * version 3 has its own repair image; any other version value gets the _1 images. HasAuthority
 * turns a limit name into an OperatorLimit and checks it. AddEventLog inserts one EventLog row
 * with the current user, time and client IP.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Start
{
	[NeedLogin]
	public class QP3sStartService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["salebg"] = SaleBg();
			Context["buybg"] = BuyBg();
			Context["Wxbg"] = WxBg();
			Context["isqp2s"] = IsQP2s3s4s();
			Context["isqp3"] = (AppUtils.QPVer == "3");
			Context["isqp1"] = (AppUtils.QPVer == "1");
		}
		private bool IsQP2s3s4s()
		{
			return AppUtils.QPVer == "2" || AppUtils.QPVer == "4" || AppUtils.QPVer == "5";
		}
		private string WxBg()
		{
			// Example: QPVer "3" gives images/wx/bg-wx_2.png, and "1" gives images/wx/bg-wx_1.png.
			string file = IsQP2s3s4s() ? "bg-wx.png" : AppUtils.QPVer == "3" ? "bg-wx_2.png" : "bg-wx_1.png";
			return "images/wx/" + file;
		}

		private string SaleBg()
		{
			return "images/sale/" + (IsQP2s3s4s() ? "bg-sale.png" : "bg-sale_1.png");
		}
		private string BuyBg()
		{
			return "images/buy/" + (IsQP2s3s4s() ? "bg-buy.png" : "bg-buy_1.png");
		}


		[WebMethod]
		[NeedSyncProxy]
		public bool HasAuthority(string limName)
		{
			// A null, empty or unknown limit name makes Enum.Parse throw, and the catch reports
			// that as no authority.
			try
			{
				OperatorLimit ol = (OperatorLimit)Enum.Parse(typeof(OperatorLimit), limName);
				return Limit.CheckLimit(ol);
			}
			catch
			{
				return false;
			}
		}




        /// <summary>
        /// 增加业务操作记录
        /// </summary>
        /// <param name="eventId">业务ID</param>
        [WebMethod]
        public void AddEventLog(string eventId)
        {
            string sql = @"INSERT INTO EventLog(EventDate,eTypeId,EventId,IP,Deleted)
                             VALUES(@eventDate,@eTypeId,@eventId,@ip,@deleted)";

            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                db.AddParameter("@eventDate", DateTime.Now);
                db.AddParameter("@eTypeId", UserInfo.UserID);
                db.AddParameter("@eventId", eventId);
                db.AddParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress);
                // Every new log row is stored as not deleted.
                db.AddParameter("@deleted", '0');

                db.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
