using Galbenia.Web.Ajax;
using Carpa.Data.Schema;
using Galbenia.Web.Script;
using Galbenia.XiWa.Parser;
using CarpaServer.Common;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairEmployeeAnsiInputService : PageService
    {
        /// <summary>
        /// Only the base setup runs; the page adds nothing to Context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
