using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillProdTask page (selecting bills and their lines to fold into a bill).
    /// </summary>
    public class FoldBillProdTaskServiceProxy : PageServiceProxy
    {
        public FoldBillProdTaskServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FoldBillProdTaskService.ajax")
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
        /// The bills the search condition finds; onSuccess gets them.
        /// </summary>
        public void LoadFoldBillData(IHashObject condition, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("LoadFoldBillData", new HashObject(new[] { "condition" }, new object[] { condition }), onSuccess, null);
        }
    }
}
