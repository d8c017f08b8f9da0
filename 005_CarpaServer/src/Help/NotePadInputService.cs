/*
 * Marked with NeedLogin, this page service runs only the base PageService initialization and adds
 * no setup of its own.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Help
{
    [NeedLogin]
    public class NotePadInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }
      
    }
}
