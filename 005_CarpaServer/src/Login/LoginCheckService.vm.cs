/*
 * Page service that requires a logged-in user, per its NeedLogin attribute, and adds nothing to
 * the base initialization.
 */
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.IMServer;


namespace CarpaServer.Login
{
    [NeedLogin]
    public class LoginCheckService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
