/*
 * Log page service. Initialize puts a LogDataSource into Context. DeleteLog opens its own DbHelper
 * and runs Web_QueryEventLogList in "Delete" mode with the posted startdate, enddate, etypename
 * and eventname.
 */
using System.Web;
using Galbenia.XiWa.Script;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class LogService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LogDataSource"] = new LogDataSource(PageParams);
        }

        
      
        [WebMethod]
        public bool DeleteLog(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The list procedure doubles as the delete call, with @DoWhat switching the mode.
                // Any exception becomes false, and the using block disposes the helper on both
                // paths.
                try
                {
                    dbHelper.AddParameter("@BeginDate", data["startdate"]);
                    dbHelper.AddParameter("@EndDate", data["enddate"]);
                    dbHelper.AddParameter("@EtypeName", data["etypename"]);
                    dbHelper.AddParameter("@EventName",  data["eventname"]);
                    dbHelper.AddParameter("@DoWhat", "Delete");
                    dbHelper.ExecuteReturnValueProcedure("Web_QueryEventLogList");                        
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
