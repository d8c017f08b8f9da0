/*
 * Page service for the bill reconciliation query screen. It requires a login and adds nothing
 * beyond the base initialization.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    /// <summary>
    /// 单据对账查询
    /// </summary>
    [NeedLogin]
    public class BillDzCxGcService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
