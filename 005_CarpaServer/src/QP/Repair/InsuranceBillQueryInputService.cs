/*
 * Sets btypename for the insurance bill query input page: rmbtype when UserConfig.BtypeAll is on,
 * otherwise rmjtype.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class InsuranceBillQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["btypename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }
    }
}
