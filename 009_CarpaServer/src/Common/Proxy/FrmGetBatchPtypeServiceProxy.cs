using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's batch product chooser (Common/FrmGetBatchPtype), opened by
    /// the batch tracking report (GoodsPCGZQuery) before it queries.
    /// </summary>
    public class FrmGetBatchPtypeServiceProxy : PageServiceProxy
    {
        public FrmGetBatchPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Common.FrmGetBatchPtypeService.ajax")
        {
        }

        /// <summary>
        /// Whether the report's conditions (param) name one product only (bRepeatPtype); when
        /// they do not, the caller lets the user choose the product first.
        /// </summary>
        public IHashObject CheckRepeatPtype(IHashObject param)
        {
            return Invoke<IHashObject>("CheckRepeatPtype", new HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
