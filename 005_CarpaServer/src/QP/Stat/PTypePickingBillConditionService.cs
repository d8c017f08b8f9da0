/*
 * Login-only page service for the product picking bill condition page; its initialization only
 * runs the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class PTypePickingBillConditionService : PageService
    {
        public override void  Initialize()
        {
            base.Initialize();
           
      }

        
    }
}
