/*
 * Start-page service that requires login: initialization publishes the invocation and AC-system
 * flags to the page, and two web methods answer permission checks by limit name and write
 * event-log rows for the current user.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using System.Web;

namespace CarpaServer.Start
{
	[NeedLogin]
	public class V3StartService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

            Context["ifinvoction"] = SysData.IsInvocation == 1;
            Context["ifAC"] = SysData.isuseacsystem;
		}

        [WebMethod]
        [NeedSyncProxy]
        public bool HasAuthority(string limName)
        {
			try
			{
                // Any casing or padding of "guide" passes without a check; other names go to
                // Enum.Parse unchanged and case-sensitively, and an unknown name or null input
                // throws, which the catch turns into false.
                if (limName.ToLower().Trim() == "guide") return true;

				OperatorLimit limit = (OperatorLimit)Enum.Parse(typeof(OperatorLimit), limName, false);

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
            string strSQL = @"INSERT INTO EventLog(EventDate,eTypeId,EventId,IP,Deleted)
                             VALUES(@eventDate,@eTypeId,@eventId,@ip,@deleted)";
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                db.AddParameter("@eventDate", DateTime.Now);
                // The current user's ID is stored as eTypeId, and the address comes from the live
                // request, so this needs an HTTP context.
                db.AddParameter("@eTypeId", UserInfo.UserID);
                db.AddParameter("@eventId", eventId);
                db.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                db.AddParameter("@deleted", '0');

                db.ExecuteNonQuerySQL(strSQL);
            }
        }
	}
}
