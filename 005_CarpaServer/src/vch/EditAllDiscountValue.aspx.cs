/*
 * Page service for the bulk price/discount editing screen. It requires a login and adds nothing
 * beyond the base initialization.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch
{
    /// <summary>
    ///价折修改页面
    /// </summary>
    [NeedLogin]
    public class EditAllDiscountValueService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
