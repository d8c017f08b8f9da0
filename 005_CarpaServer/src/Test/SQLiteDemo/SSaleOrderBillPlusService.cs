/*
 * A login-required page service that only runs the base initialization and adds nothing to the
 * context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test.SQLiteDemo
{
    [NeedLogin]
    public class SSaleOrderBillPlusService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
