/*
 * Page service that requires no login and only runs the base PageService initialization; it adds
 * nothing to the context.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [NoNeedLogin]
    public class PTypeJxqInputService:PageService
    {
        //配件序列号录入
        public override void Initialize()
        {
            base.Initialize();


      }
    }
}
