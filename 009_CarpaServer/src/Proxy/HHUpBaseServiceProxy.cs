using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's HHUpBase page.
    /// </summary>
    public class HHUpBaseServiceProxy : PageServiceProxy
    {
        public HHUpBaseServiceProxy()
            : base("CarpaServer/CarpaServer.HHUpBaseService.ajax")
        {
        }

        public void Check(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("Check", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void UseCostMode(Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UseCostMode", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void UpDataInformation(string dbName, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UpDataInformation", new Carpa.Collections.HashObject(new string[] { "dbName" }, new object[] { dbName }), onSuccess);
        }
    }
}
