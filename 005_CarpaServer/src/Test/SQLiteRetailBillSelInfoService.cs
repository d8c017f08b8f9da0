/*
 * A login-protected page whose setup does nothing beyond the base page initialization.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Test
{
    [NeedLogin]
    public class SQLiteRetailBillSelInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
