/*
 * Declares a page service that only runs its base class's initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data.SqlClient;

namespace CarpaServer.DoubleCheck
{
    public class SecurityHelpService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
