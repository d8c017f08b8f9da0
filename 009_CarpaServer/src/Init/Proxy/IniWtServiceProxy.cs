using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's IniWt page.
    /// </summary>
    public class IniWtServiceProxy : PageServiceProxy
    {
        public IniWtServiceProxy()
            : base("CarpaServer/CarpaServer.Init.IniWtService.ajax")
        {
        }

        public int GetPgManCode(string ptypeid)
        {
            return base.Invoke<int>("GetPgManCode", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        public void CheckDate(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckDate", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
        }

        public void ModInitWt(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModInitWt", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
