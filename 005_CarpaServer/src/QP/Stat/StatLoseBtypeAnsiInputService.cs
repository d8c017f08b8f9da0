/*
 * Initializes the input page with the base setup only and adds no context values.
 */
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatLoseBtypeAnsiInputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
