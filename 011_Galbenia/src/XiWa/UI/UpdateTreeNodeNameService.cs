/*
 * A page service that only calls its base initialization and declares no web methods of its own.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.UI
{
   public class UpdateTreeNodeNameService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
