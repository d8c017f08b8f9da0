using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetBaseGroup page.
    /// </summary>
    public class GetBaseGroupServiceProxy : PageServiceProxy
    {
        public GetBaseGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetBaseGroupService.ajax")
        {
        }

        /// <summary>
        /// Whether the operator holds every right on the class parid of the base information mode
        /// (B units, K warehouses, P goods, D departments), so a member may be added under it.
        /// </summary>
        public void CheckAddRight(string mode, string parid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckAddRight", new Carpa.Collections.HashObject(new string[] { "mode", "parid" }, new object[] { mode, parid }), onSuccess);
        }
    }
}
