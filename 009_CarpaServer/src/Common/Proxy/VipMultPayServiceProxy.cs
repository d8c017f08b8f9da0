using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the member multi-card payment dialog (VipMultPayAction): the stored-value
    /// card a bill already paid with is read through it.
    /// </summary>
    public class VipMultPayServiceProxy : PageServiceProxy
    {
        public VipMultPayServiceProxy()
            : base("CarpaServer/CarpaServer.Common.VipMultPayService.ajax")
        {
        }

        /// <summary>
        /// The card of the bill's stored-value payment (billsavecardid): one row with its card data and
        /// "lssave".
        /// </summary>
        public IList VipInfo(int billsavecardid)
        {
            return Invoke<IList>("VipInfo", new HashObject(new string[] { "billsavecardid" }, new object[] { billsavecardid }));
        }
    }
}
