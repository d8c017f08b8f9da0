/*
 * Declares a page service that needs no login and whose initialization only runs the base page
 * setup.
 */
using System.Windows.Forms;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;



namespace CarpaServer.Stat
{
    [NoNeedLogin]
    public class StatBossInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            
        }
    }
}
