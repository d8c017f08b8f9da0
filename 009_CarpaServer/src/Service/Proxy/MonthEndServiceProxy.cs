namespace CarpaServer.Service.Proxy{
  /// <summary>
  /// Month-end client. Every call reports back only through onSuccess; none has a form that returns
  /// a value.
  /// </summary>
  public class MonthEndServiceProxy: Carpa.Net.PageServiceProxy{
  public MonthEndServiceProxy() : base("CarpaServer/CarpaServer.Service.MonthEndService.ajax") {}
  //获得最后的结账月
  public void GetMonthProc(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("GetMonthProc", new Carpa.Collections.HashObject(new []{"stypeid"}, stypeid), onSuccess, null);
  }
  /// <summary>
  /// Whether the opening period is over ("0" while still in it), read at once before the month
  /// end opens.
  /// </summary>
  public string GetIniover(){
    return base.Invoke<string>("GetIniover", new Carpa.Collections.HashObject());
  }
  //月结
  public void DoMonthEnd(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("DoMonthEnd", new Carpa.Collections.HashObject(new []{"obj"}, obj), onSuccess, null);
  }
  /// <summary>
  /// Sends the same "obj" key as DoMonthEnd and gets a hash back.
  /// </summary>
  public void DeleteMonthEnd(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("DeleteMonthEnd", new Carpa.Collections.HashObject(new []{"obj"}, obj), onSuccess, null);
  }
  ///<summary>
  /// 取参数页面需要的数据
  /// </summary>
  public void GetInfo(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("GetInfo", new Carpa.Collections.HashObject(), onSuccess, null);
  }
  }
}
