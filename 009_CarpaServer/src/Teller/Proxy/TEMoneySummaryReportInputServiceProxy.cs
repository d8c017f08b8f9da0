/*
 * Queries the remote TEMoneySummaryReportInputService through GetFyearOrFperiod, sending the
 * caller's hash object under the key par. Both forms return an IHashObject: one passes it to
 * onSuccess, the other returns it directly after a cast.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public class TEMoneySummaryReportInputServiceProxy : PageServiceProxy
    {
    public TEMoneySummaryReportInputServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneySummaryReportInputService.ajax"){}
    public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
    Invoke<IHashObject>("GetFyearOrFperiod", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}),  onSuccess, null);
    }
    public IHashObject GetFyearOrFperiod(IHashObject par)
    {
        return (IHashObject)Invoke<IHashObject>("GetFyearOrFperiod", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}));
    }
    }
}
