/*
 * Page service that does no setup beyond the base PageService initialization, leaving the Context
 * as the base class fills it.
 */
namespace CarpaServer.Buy
{
    using Galbenia.Web.Ajax;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using System.Data.OleDb;
    using CarpaServer.Sale;
    using Aspose.Excel;
    using CarpaServer.Service;

    public class BuySuggestOrderSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
