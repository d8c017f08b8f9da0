/*
 * Saves configuration through the remote DDInfoConfigService: doSave sends one hash object under
 * the key data, and its outcome reaches the caller only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Tray.Proxy
{
    public class DDInfoConfigServiceProxy : PageServiceProxy
    {
    public DDInfoConfigServiceProxy() : base("CarpaServer/CarpaServer.Tray.DDInfoConfigService.ajax"){}
    public void doSave(IHashObject data, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("doSave", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}),  onSuccess, null);
    }
    }
}
