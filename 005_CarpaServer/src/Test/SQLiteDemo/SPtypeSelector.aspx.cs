/*
 * Page service for the SPtypeSelector page; it requires login and adds nothing beyond base
 * initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Test.SQLiteDemo
{
    /// <summary>
    /// SPtypeSelector Service实现.
    /// </summary>
    [NeedLogin]
    public class SPtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
