/*
 * Login-gated page service whose initialization calls the GP_GetAccountCategroy procedure on its
 * own connection and places the returned account categories into the page context.
 */
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using CarpaServer.Service;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class AssistantMSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject p = new HashObject();
                // Empty field and filter values are passed, so every account category is
                // requested.
                p["field"] = string.Empty;
                p["filter"] = string.Empty;
                // The key is spelled AssistCategroy as it stands, so the page must read that exact
                // name.
                this.Context["AssistCategroy"] = dbHelper.ProcedureSelect("GP_GetAccountCategroy", p);
            }
        }
    }
}
