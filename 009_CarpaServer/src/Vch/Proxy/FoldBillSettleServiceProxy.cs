using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillSettle page (selecting bills and their lines to fold into a bill).
    /// </summary>
    public class FoldBillSettleServiceProxy : PageServiceProxy
    {
        public FoldBillSettleServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FoldBillSettleService.ajax")
        {
        }

        /// <summary>
        /// The lines of the bill the condition names (type, vchcode, vchtype, draft, ...).
        /// </summary>
        public System.Collections.IList LoadFoldBillDetails(IHashObject condition)
        {
            return Invoke<System.Collections.IList>("LoadFoldBillDetails", new HashObject(new[] { "condition" }, new object[] { condition }));
        }

        /// <summary>
        /// The balances of the vouchers the condition names; onSuccess gets them under "dt".
        /// </summary>
        public void GetVocherBalance(IHashObject condition, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetVocherBalance", new HashObject(new[] { "condition" }, new object[] { condition }), onSuccess, null);
        }
    }
}
