/*
 * Proxy for the WxBxQueryBase service with a single callback call. That call sends an id string
 * under 'idStr' and receives an IList through onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
namespace CarpaServer.Repair.Proxy{
  public class WxBxQueryBaseServiceProxy : Carpa.Net.PageServiceProxy {
    public WxBxQueryBaseServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxBxQueryBaseService.ajax") {}
    /// <summary>
    /// 服务器断线后重新上传拆装配件时可以调用此方法    wpf
    /// </summary>
    public void PtypeOpertate(string idStr, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
    {
      base.Invoke<IList>("PtypeOpertate", new Carpa.Collections.HashObject(new[] { "idStr" }, idStr), onSuccess, null);
    }
  }
}
