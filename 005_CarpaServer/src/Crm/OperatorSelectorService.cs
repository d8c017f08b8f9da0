/*
 * Backs the operator selector page by putting the user's connection string into the context. It
 * also adds an imswitch flag, read from the IMSwitch web config key with Convert.ToBoolean, so the
 * value there must be parseable boolean text.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;

using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;
using Galbenia.XiWa.Script;

namespace CarpaServer.Crm {
    [Galbenia.Web.Script.NeedLogin]
    public class OperatorSelectorService : PageService {
        public override void Initialize() {
            base.Initialize();
            CarpaServer.IMServer.IMNoSocketServer imserver = new CarpaServer.IMServer.IMNoSocketServer();
            Context["ConnectionString"] = UserInfo.ConnectionString;
            Context["imswitch"] = Convert.ToBoolean(AppUtils.GetWebConfigKeyValue("IMSwitch"));
        }
    }
}
