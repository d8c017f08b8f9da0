/*
 * Login-required page service whose setup calls CheckSetValue to give the notre page parameter the
 * value 0.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class EmployerSaletypeAnalysisInputService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
        }

    }
}
