using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyCloudPass page.
    /// </summary>
    public class ModifyCloudPassServiceProxy : PageServiceProxy
    {
        public ModifyCloudPassServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.ModifyCloudPassService.ajax")
        {
        }

        public void ModifyPass(string iisname, string password, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ModifyPass", new Carpa.Collections.HashObject(new string[] { "iisname", "password" }, new object[] { iisname, password }), onSuccess);
        }
    }
}
