using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// Page with no server data beyond base initialization.
    /// </summary>
    [NeedLogin]
    public class RepairOperationConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
