/*
 * Login-only page service for the new OA save-as-template name window; Initialize only runs the
 * base initialization and adds nothing to the page context.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_ColSaveAsRightTemplateInputNameService
    /// 新OA存为范本窗体打开
    /// </summary>
    [NeedLogin]
    public class BBS_ColSaveAsRightTemplateInputNameService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
