/*
 * Page service whose Initialize only runs the base PageService setup and adds no context values.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
    public class UpdateAttachmentCommentService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
