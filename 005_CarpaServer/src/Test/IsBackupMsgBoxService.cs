/*
 * A login-protected page whose setup passes notre with a value of 0 to PageParams.CheckSetValue
 * after base initialization.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Test
{
    [NeedLogin]
    public class IsBackupMsgBoxService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
        }
    }
}
