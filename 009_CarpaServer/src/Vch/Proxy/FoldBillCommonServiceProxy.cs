using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// The page service of the client's FoldBillCommon page (selecting bills and their lines to fold into a bill).
    /// </summary>
    public class FoldBillCommonServiceProxy : PageServiceProxy
    {
        public FoldBillCommonServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FoldBillCommonService.ajax")
        {
        }

        /// <summary>
        /// The lines of the bill the condition names (type, vchcode, vchtype, draft, ...).
        /// </summary>
        public System.Collections.IList LoadFoldBillDetails(IHashObject condition)
        {
            return Invoke<System.Collections.IList>("LoadFoldBillDetails", new HashObject(new[] { "condition" }, new object[] { condition }));
        }
    }
}
