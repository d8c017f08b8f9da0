/*
 * Page service whose Initialize only runs the base setup; it adds nothing to the context.
 */
using System.Data.SqlClient;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTeamNoSortService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
