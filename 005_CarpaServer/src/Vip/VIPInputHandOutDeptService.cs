/*
 * A page service whose Initialize only runs the base PageService setup and adds nothing to the
 * page context.
 */
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Vip
{
    public class VIPInputHandOutDeptService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

   
}
