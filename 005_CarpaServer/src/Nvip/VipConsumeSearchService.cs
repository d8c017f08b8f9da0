/*
 * Login-required page service whose Initialize adds nothing beyond the base PageService setup.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using CarpaServer.Service;

namespace CarpaServer.Nvip
{

    [NeedLogin]
    public class VipConsumeSearchService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
        }
   }
}
