/*
 * Proxy to the SetVerCodeService endpoint with one call, SetVerification, which sends an integer
 * and delivers a bool result only through a callback.
 */
using Carpa.Collections;
namespace CarpaServer.Tray.Proxy
{
    public class SetVerCodeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SetVerCodeServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.SetVerCodeService.ajax")
        {
        }

        public void SetVerification(int Verification, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The key string "Verification" is a literal, so renaming the C# parameter does not
            // change it.
            this.Invoke<bool>("SetVerification", new Carpa.Collections.HashObject(new string[] { "Verification" }, new object[] { Verification }), onSuccess, null);
        }
    }
}
