using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the customer types (Crm/FrmGuestType).
    /// </summary>
    public class FrmGuestTypeServiceProxy : PageServiceProxy
    {
        public FrmGuestTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.FrmGuestTypeService.ajax")
        {
        }

        /// <summary>
        /// How many customers are of the type.
        /// </summary>
        public int ClientTypeIsInUse(string clientTypeId)
        {
            return Invoke<int>("ClientTypeIsInUse", new[] { "clientTypeId" }, new object[] { clientTypeId });
        }

        /// <summary>
        /// Deletes the type.
        /// </summary>
        public void DelGuestType(string clientTypeId)
        {
            Invoke<object>("DelGuestType", new[] { "clientTypeId" }, new object[] { clientTypeId });
        }

        /// <summary>
        /// Adds or changes the type.
        /// </summary>
        public void SaveGuestType(IHashObject data)
        {
            Invoke<object>("SaveGuestType", new[] { "data" }, new object[] { data });
        }
    }
}
