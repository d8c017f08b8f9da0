using Carpa.Net;

namespace CarpaServer.Tray.Proxy
{
    /// <summary>
    /// The page service of the client's PeriodRegister page.
    /// </summary>
    public class PeriodRegisterServiceProxy : PageServiceProxy
    {
        public PeriodRegisterServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.PeriodRegisterService.ajax")
        {
        }

        public bool GetIsCloudModel()
        {
            return base.Invoke<bool>("GetIsCloudModel", new Carpa.Collections.HashObject());
        }

        public void Register(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("Register", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void UnBindDog(string dog, string registerCode, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("UnBindDog", new Carpa.Collections.HashObject(new string[] { "dog", "registerCode" }, new object[] { dog, registerCode }), onSuccess);
        }

        public void UpdateDog(string shanghaoma, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UpdateDog", new Carpa.Collections.HashObject(new string[] { "shanghaoma" }, new object[] { shanghaoma }), onSuccess);
        }
    }
}
