/*
 * Looks up express data for a list of btype entries through the remote ExpressModelSelectService;
 * GetExpressInfo sends the whole list under the key btypeList and delivers the resulting IList
 * only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class ExpressModelSelectServiceProxy : PageServiceProxy
    {
    public ExpressModelSelectServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExpressModelSelectService.ajax"){}
    public void GetExpressInfo(System.Collections.IList btypeList, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    Invoke<System.Collections.IList>("GetExpressInfo", new Carpa.Collections.HashObject(new string[]{"btypeList"}, new object[]{btypeList}),  onSuccess, null);
    }
    }
}
