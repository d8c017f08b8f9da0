/*
 * Proxy for the repair auto-info list service. GetLayerPath and IfHave each send a 'typeid' string
 * and come in callback and direct-return forms. DelData sends a hash under 'data' and returns its
 * int result only through onSuccess.
 */
namespace CarpaServer.QP.Base.Proxy {
  public class RepairAutoInfoListServiceProxy : Carpa.Net.PageServiceProxy {
    public RepairAutoInfoListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoListService.ajax") {}
    public void GetLayerPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
    {
      base.Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new[] { "typeid" }, typeid), onSuccess, null);
    }
    public string GetLayerPath(string typeid)
    {
      return base.Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new[] { "typeid" }, typeid));
    }
      public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("DelData", new Carpa.Collections.HashObject(new []{"data"}, data), onSuccess, null);
  }
      /// <summary>
      /// The bool answer reaches onSuccess; the overload below returns the same answer directly to
      /// the caller.
      /// </summary>
      public void IfHave(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
    base.Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new []{"typeid"}, typeid), onSuccess, null);
  }
      public bool IfHave(string typeid){
    return base.Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new []{"typeid"}, typeid));
  }
  }
}
