/*
 * Declares a page service that only runs the base initialization and carries no NeedLogin
 * attribute.
 */
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    public class BaseFilterPtypeItemService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }

}
