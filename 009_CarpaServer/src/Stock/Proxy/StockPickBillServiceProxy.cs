/*
 * Extends GoodsBillServiceProxy rather than PageServiceProxy, passing its own StockPickBillService
 * path to that base constructor, and adds CheckPtypeVaild. Both forms send the caller's list under
 * the key loadlist, and neither returns a value; the second form simply has no onSuccess callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class StockPickBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
    public StockPickBillServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockPickBillService.ajax"){}
    public void CheckPtypeVaild(System.Collections.IList loadlist, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("CheckPtypeVaild", new Carpa.Collections.HashObject(new string[]{"loadlist"}, new object[]{loadlist}),  onSuccess, null);
    }
    public void CheckPtypeVaild(System.Collections.IList loadlist)
    {
        Invoke("CheckPtypeVaild", new Carpa.Collections.HashObject(new string[]{"loadlist"}, new object[]{loadlist}));
    }
    }
}
