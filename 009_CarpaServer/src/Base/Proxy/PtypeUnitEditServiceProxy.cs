/*
 * Client-side caller for the remote PtypeUnitEditService: the constructor hands the base its
 * service path, and doSave sends one hash object, keyed data, to the remote doSave method, whose
 * outcome reaches the caller only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class PtypeUnitEditServiceProxy : PageServiceProxy
    {
    public PtypeUnitEditServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeUnitEditService.ajax"){}
    public void doSave(IHashObject data, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("doSave", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}),  onSuccess, null);
    }
    }
}
