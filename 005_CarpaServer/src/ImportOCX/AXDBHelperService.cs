/*
 * Gives a logged-in client the database settings it needs: the user's connection string, the
 * master connection string, the default database, and a timeout worked out from configuration.
 */
using System.Configuration;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.ImportOCX
{
    [NeedLogin]
    public class AXDBHelperService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        [NeedSyncProxy]
        [WebMethod]
        public HashObject GetConfig()
        {
            HashObject returnValue = new HashObject();
            returnValue["connectionstring"] = UserInfo.ConnectionString;
            returnValue["masterconnectionstring"] = AppUtils.MasterConnectionString;
            returnValue["defaultdatabase"] = AppUtils.DefaultDatabase;
            // The timeout is three times the Carpa.MaxResponseMB app setting, so "20" gives 60. A
            // missing key throws NullReferenceException at ToString, and a non-numeric value
            // throws FormatException from int.Parse.
            returnValue["timeout"] = int.Parse(ConfigurationManager.AppSettings["Carpa.MaxResponseMB"].ToString())*3;
            return returnValue;

        }

    }
}
