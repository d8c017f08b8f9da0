using Carpa;
using Carpa.Data;
using Carpa.Utility;
using Carpa.Suite;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Web;
using Galbenia.XiWa.Script;
using CarpaServer;
using Carpa.Suite.Operation;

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
