/*
 * Client proxy exposing one call, IniDtypeIsEmpty, which sends stypeid under that key. The bool
 * result comes back only through the onSuccess handler, since there is no direct-return form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class LanvaToCx_InputServiceProxy : PageServiceProxy
    {
        public LanvaToCx_InputServiceProxy() : base("CarpaServer/CarpaServer.Account.LanvaToCx_InputService.ajax")
        {
        }

        public void IniDtypeIsEmpty(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IniDtypeIsEmpty", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess);
        }
    }
}
