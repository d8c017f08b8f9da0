/*
 * Login-only page service for the repair car-times input page; it does nothing beyond the base
 * page initialization.
 */
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.Web.Script;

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
