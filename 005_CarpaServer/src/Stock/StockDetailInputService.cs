/*
 * Puts the logged-in user's id and name into the page context as etypeInfo, under the keys etypeid
 * and efullname, the shape of an employee record for the stock detail input page.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
 

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockDetailInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject etypeInfo = new HashObject();
            etypeInfo["etypeid"] = UserInfo.UserID;
            etypeInfo["efullname"] = UserInfo.UserName;
            Context["etypeInfo"] = etypeInfo;
        }
    }
}
