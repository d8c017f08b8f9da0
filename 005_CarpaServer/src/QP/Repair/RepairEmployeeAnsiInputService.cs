/*
 * Page service marked NeedLogin whose Initialize only runs the base PageService setup and adds no
 * context values.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairEmployeeAnsiInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
