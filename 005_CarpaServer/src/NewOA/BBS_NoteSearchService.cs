/*
 * Login-only page service for the new OA search page; Initialize only runs the base initialization
 * and sets no context values.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_NoteSearchService 
    /// 新OA搜索
    /// </summary>
    [NeedLogin]
    public class BBS_NoteSearchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
