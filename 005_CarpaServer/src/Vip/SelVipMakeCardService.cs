/*
 * Page service that puts a SelVipMakeCardDS built from the page parameters into the context as
 * "dataSource".
 */
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Vip
{
    public class SelVipMakeCardService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new SelVipMakeCardDS(this.PageParams);
        }
    }
}
