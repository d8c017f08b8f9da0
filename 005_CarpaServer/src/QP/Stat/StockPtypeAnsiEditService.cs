/*
 * Copies the kclx and pjfw page parameters into Context for the stock item analysis edit page.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLoginAttribute]
    public class StockPtypeAnsiEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["kclx"] = PageParams["kclx"].ToString();
            Context["pjfw"] = PageParams["pjfw"].ToString();
        }
    }
}
