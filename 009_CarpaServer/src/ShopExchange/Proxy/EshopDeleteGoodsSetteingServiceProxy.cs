/*
 * Asks the remote EshopDeleteGoodsSetteingService to delete the goods settings for one usercode;
 * DeleteGoodsSetting sends that single string and reports an int result only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopDeleteGoodsSetteingServiceProxy : PageServiceProxy
    {
    public EshopDeleteGoodsSetteingServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopDeleteGoodsSetteingService.ajax"){}
    public void DeleteGoodsSetting(string usercode, WebServiceSucceedEventHandler<int> onSuccess)
    {
    Invoke<int>("DeleteGoodsSetting", new Carpa.Collections.HashObject(new string[]{"usercode"}, new object[]{usercode}),  onSuccess, null);
    }
    }
}
