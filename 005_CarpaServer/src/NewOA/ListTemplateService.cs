using System.Web;
using Carpa.Data;
using Galbenia.Web.Ajax;
using Carpa.Soa.Client;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// This page needs only login and sets up nothing beyond the base initialization.
    /// </summary>
    [NeedLogin]
    public class ListTemplateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
