/*
 * A page service whose Initialize only runs the base PageService setup and adds nothing to the
 * page context.
 */
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web.UI;

namespace CarpaServer.Vip
{
    public class VipCardOcxDownService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
