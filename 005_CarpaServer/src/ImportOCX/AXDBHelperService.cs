using System;
using System.Configuration;
using System.Web;
using System.Web.Caching;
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
            // The import control posts "connectionstring" back to ImportService/ImportData.ashx, which has no
            // session: it gets the key under which the server keeps the user's connection string, not the string.
            string key = Guid.NewGuid().ToString("N");
            HttpRuntime.Cache.Insert(key, UserInfo.ConnectionString, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(Session.Timeout));
            returnValue["connectionstring"] = key;
            returnValue["defaultdatabase"] = AppUtils.DefaultDatabase;
            // Without the setting the client takes its own default timeout.
            string maxResponseMB = ConfigurationManager.AppSettings["Carpa.MaxResponseMB"];
            if (maxResponseMB != null)
                returnValue["timeout"] = int.Parse(maxResponseMB)*3;
            return returnValue;

        }

    }
}
