/*
 * Two login-only page services for the member sale input pages. The first gives the page matching
 * comma lists of bill type codes and bill type names. The second calls CheckSetValue on the notre
 * page parameter with 0.
 */
using Galbenia.Web.Ajax;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipSaleInputService : PageService
    {
        public override void  Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            // Codes and names are matched by position, so an entry must be added to both lists in
            // the same order.
            obj["billType"] = "305,11,45";
            obj["billTypeName"] = "零售单,销售出库单,销售退货单";

            Context["obj"] = obj;
        }

        
    }

    [NeedLogin]
    public class VipCardNumInputService : PageService
    {
       public override void  Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
        }
    }
}
