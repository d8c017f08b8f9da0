/*
 * NeedLogin page service whose Initialize only runs the base PageService setup.
 */
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOPageService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }



    }
}
