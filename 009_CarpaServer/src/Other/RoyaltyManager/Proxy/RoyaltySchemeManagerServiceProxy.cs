using Carpa.Net;

namespace CarpaServer.Other.RoyaltyManager.Proxy
{
    /// <summary>
    /// The page service of the client's RoyaltySchemeManager page.
    /// </summary>
    public class RoyaltySchemeManagerServiceProxy : PageServiceProxy
    {
        public RoyaltySchemeManagerServiceProxy()
            : base("CarpaServer/CarpaServer.Other.RoyaltyManager.RoyaltySchemeManagerService.ajax")
        {
        }

        public void CheckDelete(string vchCode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CheckDelete", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }), onSuccess);
        }

        public void DeleteData(string vchCode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteData", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }), onSuccess);
        }

        public bool IsPickUpPlanDeleted(string pickupvchcode)
        {
            return base.Invoke<bool>("IsPickUpPlanDeleted", new Carpa.Collections.HashObject(new string[] { "pickupvchcode" }, new object[] { pickupvchcode }));
        }
    }
}
