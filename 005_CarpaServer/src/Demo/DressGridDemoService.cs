/*
 * Page service whose Initialize only runs the PageService base setup and adds nothing to Context.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using CarpaClient.SysUtils;
using Galbenia.XiWa.Script;
using Carpa;

namespace CarpaServer.Demo
{
    public class DressGridDemoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
