using Carpa.Net;

namespace CarpaServer.SMS.Proxy
{
    /// <summary>
    /// The page service of the client's AddNewSign page.
    /// </summary>
    public class AddNewSignServiceProxy : PageServiceProxy
    {
        public AddNewSignServiceProxy()
            : base("CarpaServer/CarpaServer.SMS.AddNewSignService.ajax")
        {
        }

        public void AddSMSSign(string apikey, string strSign, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("AddSMSSign", new Carpa.Collections.HashObject(new string[] { "apikey", "strSign" }, new object[] { apikey, strSign }), onSuccess);
        }
    }
}
