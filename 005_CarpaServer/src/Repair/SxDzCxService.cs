/*
 * Prepares the SxDz query page by binding a SxDzCxDataSource, built from the page parameters, and
 * the bill type list into the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using Microsoft.Win32;
using Galbenia.XiWa.Script;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class SxDzCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["SxDzCxDataSource"] = new SxDzCxDataSource(PageParams); 
            Context["billTypes"] = AppUtils.GetBillTypeList();           
        }
    }
}
