/*
 * Page service marked with NoNeedLogin whose Initialize adds nothing beyond the base setup.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;


namespace CarpaServer.Test
{
    [Galbenia.Web.Script.NoNeedLogin]
    public class BillIndexCXPage2Service : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
