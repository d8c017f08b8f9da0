/*
 * Sends one hash object through DoSave to the AssetsCategoryEditService ajax endpoint and gives
 * the int reply to a success callback.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AssetsCategoryEditServiceProxy : PageServiceProxy {
        public AssetsCategoryEditServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetsCategoryEditService.ajax") {
        }

        public void DoSave(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<int>("DoSave", new HashObject(names, args), onSuccess, null);
        }
    }
}
