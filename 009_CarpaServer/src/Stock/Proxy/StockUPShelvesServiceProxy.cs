using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// Extends GoodsBillServiceProxy with the StockUPShelvesService path and adds two lookups.
    /// GetCargoPathNo sends ktypeid and cargoid in that order and yields an int, either to
    /// onSuccess or as a return value cast to int. GetKtypeInfo exists only in callback form: it
    /// sends typeid, billtype and contrlName, in that order, and delivers an IHashObject to
    /// onSuccess.
    /// </summary>
    public class StockUPShelvesServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
    public StockUPShelvesServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockUPShelvesService.ajax"){}
    public void GetCargoPathNo(string ktypeid,string cargoid, WebServiceSucceedEventHandler<int> onSuccess)
    {
    Invoke<int>("GetCargoPathNo", new Carpa.Collections.HashObject(new string[]{"ktypeid","cargoid"}, new object[]{ktypeid,cargoid}),  onSuccess, null);
    }
    public int GetCargoPathNo(string ktypeid,string cargoid)
    {
        return (int)Invoke<int>("GetCargoPathNo", new Carpa.Collections.HashObject(new string[]{"ktypeid","cargoid"}, new object[]{ktypeid,cargoid}));
    }
    public void GetKtypeInfo(string typeid,int billtype,string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
    // The key contrlName is spelled as written and is paired by position with the third value.
    Invoke<IHashObject>("GetKtypeInfo", new Carpa.Collections.HashObject(new string[]{"typeid","billtype","contrlName"}, new object[]{typeid,billtype,contrlName}),  onSuccess, null);
    }
    }
}
