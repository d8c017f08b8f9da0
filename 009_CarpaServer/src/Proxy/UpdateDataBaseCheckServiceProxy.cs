using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateDataBaseCheck page (the system administrator's check
    /// before an account set is upgraded).
    /// </summary>
    public class UpdateDataBaseCheckServiceProxy : PageServiceProxy
    {
        public UpdateDataBaseCheckServiceProxy()
            : base("CarpaServer/CarpaServer.UpdateDataBaseCheckService.ajax")
        {
        }

        public void Check(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("Check", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
