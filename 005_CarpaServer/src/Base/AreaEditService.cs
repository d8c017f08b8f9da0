using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Carpa.Script.Data;
using Carpa.Json;

namespace CarpaServer.Base
{
    public class AreaEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
