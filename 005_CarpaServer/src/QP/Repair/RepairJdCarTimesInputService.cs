using Galbenia.Web.Ajax;
using CarpaServer.Common;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairJdCarTimesInputService :PageService
    {
        public override void Initialize()
        {
 	         base.Initialize();
        }
    }
}
