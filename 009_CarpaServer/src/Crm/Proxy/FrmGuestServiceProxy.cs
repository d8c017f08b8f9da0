using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the customer list (Crm/FrmGuest).
    /// </summary>
    public class FrmGuestServiceProxy : PageServiceProxy
    {
        public FrmGuestServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.FrmGuestService.ajax")
        {
        }

        /// <summary>
        /// Deletes the customer that data names.
        /// </summary>
        public void DeleteGuest(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DeleteGuest", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
