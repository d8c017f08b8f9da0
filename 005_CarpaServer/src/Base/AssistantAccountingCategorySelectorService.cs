/*
 * Page service for picking assistant accounting categories. Initialization runs the base setup,
 * then stores the result of the GP_GetAccountCategroy procedure in the page context under the key
 * AssistCategroy.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class AssistantAccountingCategorySelectorService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject param = new HashObject();
                // Both procedure arguments are sent as empty strings, so no page parameter reaches
                // this query.
                param["field"] = string.Empty;
                param["filter"] = string.Empty;
                this.Context["AssistCategroy"] = dbHelper.ProcedureSelect("GP_GetAccountCategroy", param);
            }
        }

        [WebMethod]
        public IHashObject GetAssistCheckItems(IHashObject param)
        {
            return null;
        }
    }
}
