using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the customer selector (Crm/CrmSelect).
    /// </summary>
    public class CrmSelectServiceProxy : PageServiceProxy
    {
        public CrmSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CrmSelectService.ajax")
        {
        }

        /// <summary>
        /// The customers that the conditions select.
        /// </summary>
        public IHashObjectList GetGuestList(IHashObject conditions)
        {
            return Invoke<IHashObjectList>("GetGuestList", new[] { "conditions" }, new object[] { conditions });
        }
    }
}
