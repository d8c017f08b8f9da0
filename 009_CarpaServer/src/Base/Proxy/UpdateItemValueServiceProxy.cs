using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UpdateItemValueService, as the client page that uses it calls it.
    /// </summary>
    public class UpdateItemValueServiceProxy : PageServiceProxy
    {
        public UpdateItemValueServiceProxy() : base("CarpaServer/CarpaServer.Base.UpdateItemValueService.ajax") { }

        public void UpdateData(string id, IHashObject tab, string refid, string refdata, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("UpdateData", new HashObject(new string[] {"id", "tab", "refid", "refdata"}, new object[] {id, tab, refid, refdata}), onSuccess);
        }
    }
}
