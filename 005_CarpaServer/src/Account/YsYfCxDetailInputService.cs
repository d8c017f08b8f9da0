/*
 * Runs the base page setup, then calls PageParams.CheckSetValue for page parameter notre with 0;
 * marked NeedLogin.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
namespace CarpaServer.Account
{
    [NeedLogin]
    public class YsYfCxDetailInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);            
        }        
    }
}
