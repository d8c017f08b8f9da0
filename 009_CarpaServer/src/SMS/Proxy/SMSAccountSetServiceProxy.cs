using Carpa.Net;

namespace CarpaServer.SMS.Proxy
{
    /// <summary>
    /// The page service of the client's SMSAccountSet page.
    /// </summary>
    public class SMSAccountSetServiceProxy : PageServiceProxy
    {
        public SMSAccountSetServiceProxy()
            : base("CarpaServer/CarpaServer.SMS.SMSAccountSetService.ajax")
        {
        }

        public string GetSMSApikey(Carpa.Collections.IHashObject formData)
        {
            return base.Invoke<string>("GetSMSApikey", new Carpa.Collections.HashObject(new string[] { "formData" }, new object[] { formData }));
        }

        public System.Collections.IList GetSMSSigns(string apikey)
        {
            return base.Invoke<System.Collections.IList>("GetSMSSigns", new Carpa.Collections.HashObject(new string[] { "apikey" }, new object[] { apikey }));
        }

        public Carpa.Collections.IHashObject GetSMSUserInfo()
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetSMSUserInfo", new Carpa.Collections.HashObject());
        }

        public void SaveSMSAccountInfo(Carpa.Collections.IHashObject formData, Carpa.Net.WebServiceSucceedEventHandler<int> arg1)
        {
            base.Invoke("SaveSMSAccountInfo", new Carpa.Collections.HashObject(new string[] { "formData", "arg1" }, new object[] { formData, arg1 }));
        }
    }
}
