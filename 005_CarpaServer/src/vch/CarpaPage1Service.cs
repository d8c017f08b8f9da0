/*
 * Page service that requires login and adds nothing to the base PageService initialization.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using Carpa;

namespace CarpaServer.Vch
{
    /// <summary>
    /// CarpaPage1 的异步内核
    /// </summary>
    [NeedLogin]
    public class CarpaPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
