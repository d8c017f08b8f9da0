/*
 * Asks the remote CheckBillInputService whether bills exist for a filter. IfHaveBill sends the
 * caller's hash object under the key filter and delivers the resulting IList only through
 * onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class CheckBillInputServiceProxy : PageServiceProxy
    {
    public CheckBillInputServiceProxy() : base("CarpaServer/CarpaServer.Service.CheckBillInputService.ajax"){}
    public void IfHaveBill(IHashObject filter, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    Invoke<System.Collections.IList>("IfHaveBill", new Carpa.Collections.HashObject(new string[]{"filter"}, new object[]{filter}),  onSuccess, null);
    }
    }
}
