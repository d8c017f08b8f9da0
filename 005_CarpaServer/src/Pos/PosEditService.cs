/*
 * Page service whose Initialize only runs the base initialization and adds nothing else.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Pos
{
    public class PosEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        
        }
    }
}
