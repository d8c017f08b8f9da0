using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the contact list (Crm/FrmLinkManager).
    /// </summary>
    public class FrmLinkManagerServiceProxy : PageServiceProxy
    {
        public FrmLinkManagerServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.FrmLinkManagerService.ajax")
        {
        }

        /// <summary>
        /// Deletes the contact; -2 when it is still in use.
        /// </summary>
        public void DeleteLinkManager(IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DeleteLinkManager", new[] { "param" }, new object[] { param }, onSuccess);
        }
    }
}
