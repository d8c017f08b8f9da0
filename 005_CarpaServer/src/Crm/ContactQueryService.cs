/*
 * Backs the contact query page. It runs only the base initialization and adds no context values of
 * its own.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;

using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;

namespace CarpaServer.Crm {
	[Galbenia.Web.Script.NeedLogin]
    public class ContactQueryService : PageService {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
