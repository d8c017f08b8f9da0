/*
 * Serves a login-only settings page that marks which of five bill types are named in the billnames
 * page parameter, and passes those flags to the page as pds.
 */
using System;
using System.Web.Security;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleCostCxBillConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // billnames must be present. Each flag is a substring test, so a name inside a longer
            // text still counts as a match.
            string str1 = PageParams["billnames"].ToString();
            IHashObject o = new HashObject();
            // b1 to b5 are each true when the name appears anywhere in str1, and false when
            // IndexOf returns -1.
            o["b1"] = (str1.IndexOf("销售出库单") == -1) ? false : true;
            o["b2"] = (str1.IndexOf("销售退货单") == -1) ? false : true;
            o["b3"] = (str1.IndexOf("零售单") == -1) ? false : true;
            o["b4"] = (str1.IndexOf("委托代销结算单") == -1) ? false : true;
            o["b5"] = (str1.IndexOf("销售换货单") == -1) ? false : true;
            Context["pds"] = o;
        }
    }
}
