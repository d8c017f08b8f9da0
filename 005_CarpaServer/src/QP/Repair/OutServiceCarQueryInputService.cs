using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Instance;
using Galbenia.XiWa.PagerItem;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Web.IA;
using Galbenia.Web.Data;
using Carpa.Data.SqlClient;
using Galbenia.XiWa.Script.SchemaModel;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// OutServiceCarQueryInput 服务端脚本
    /// </summary>
    [NeedLogin]
    public class OutServiceCarQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
