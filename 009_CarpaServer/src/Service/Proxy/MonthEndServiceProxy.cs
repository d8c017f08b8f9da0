/*
 * Gathers the month-end, settings and accounting-period-close operations of one server service
 * behind typed methods. Each method names the server operation as a string and packs its arguments
 * into a HashObject keyed by parameter name. Methods without arguments send an empty HashObject.
 * Calls that take onSuccess hand the result to that handler. The others return it directly, except
 * UpdateVchCountNumber and SetInitOver, which return nothing.
 */
namespace CarpaServer.Service.Proxy{
  /// <summary>
  /// Month-end client: the month-end settings calls report back through onSuccess; the period-close
  /// calls of the month-end page also have blocking forms.
  /// </summary>
  public class MonthEndServiceProxy: Carpa.Net.PageServiceProxy{
  public MonthEndServiceProxy() : base("CarpaServer/CarpaServer.Service.MonthEndService.ajax") {}
  //获得最后的结账月
  public void GetMonthProc(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    // stypeid is the only argument, and the result comes back as a hash.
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
    // DoMonthEnd and DeleteMonthEnd send the same single 'obj' key, and both report a hash through
    // onSuccess.
    base.Invoke<Carpa.Collections.IHashObject>("DoMonthEnd", new Carpa.Collections.HashObject(new []{"obj"}, obj), onSuccess, null);
  }
  public void DeleteMonthEnd(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("DeleteMonthEnd", new Carpa.Collections.HashObject(new []{"obj"}, obj), onSuccess, null);
  }
  ///<summary>
  /// 取参数页面需要的数据
  /// </summary>
  public void GetInfo(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("GetInfo", new Carpa.Collections.HashObject(), onSuccess, null);
  }
  // 会计期间的月结存（Base/MonthEndAction）：各调用的参数名同年结存（HHYearEndServiceProxy）的同名调用，其余取调用者的变量名
  public void GetPeriodMonthInfo(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("GetPeriodMonthInfo", new Carpa.Collections.HashObject(), onSuccess, null);
  }
  public void GetPeriodNum(Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    // The handler is typed for int, so the server value reaches onSuccess as a number.
    base.Invoke<int>("GetPeriodNum", new Carpa.Collections.HashObject(), onSuccess, null);
  }
  public Carpa.Collections.IHashObject DealVipProjExpir(Carpa.Collections.IHashObject data){
    return base.Invoke<Carpa.Collections.IHashObject>("DealVipProjExpir", new Carpa.Collections.HashObject(new []{"data"}, data));
  }
  public void UpdateVchCountNumber(int vchcode, string macAddress, bool add){
    // Keys and values are paired by position. UpdateVchCountNumber(12, mac, true) sends
    // vchcode=12, macAddress=mac and add=true, so reordering either array mismatches them. The
    // non-generic Invoke returns no value.
    base.Invoke("UpdateVchCountNumber", new Carpa.Collections.HashObject(new []{"vchcode", "macAddress", "add"}, new object[]{vchcode, macAddress, add}));
  }
  public System.Collections.IList CheckExistFixedDepreciation(Carpa.Collections.IHashObject data){
    return base.Invoke<System.Collections.IList>("CheckExistFixedDepreciation", new Carpa.Collections.HashObject(new []{"data"}, data));
  }
  public Carpa.Collections.IHashObject UpPeriodMonth(Carpa.Collections.IHashObject data){
    return base.Invoke<Carpa.Collections.IHashObject>("UpPeriodMonth", new Carpa.Collections.HashObject(new []{"data"}, data));
  }
  public void MonthClose(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    // MonthClose reports through onSuccess, while ClosePeriodMonth below sends the same 'data' key
    // and returns its hash directly.
    base.Invoke<Carpa.Collections.IHashObject>("MonthClose", new Carpa.Collections.HashObject(new []{"data"}, data), onSuccess, null);
  }
  public Carpa.Collections.IHashObject ClosePeriodMonth(Carpa.Collections.IHashObject data){
    return base.Invoke<Carpa.Collections.IHashObject>("ClosePeriodMonth", new Carpa.Collections.HashObject(new []{"data"}, data));
  }
  public string GetFPeriod(string period){
    // Sends the period string under 'period' and returns a string.
    return base.Invoke<string>("GetFPeriod", new Carpa.Collections.HashObject(new []{"period"}, period));
  }
  public bool CheckRation(string sdate){
    return base.Invoke<bool>("CheckRation", new Carpa.Collections.HashObject(new []{"sdate"}, sdate));
  }
  public void SetInitOver(){
    // Sends no arguments and returns nothing, like UpdateVchCountNumber.
    base.Invoke("SetInitOver", new Carpa.Collections.HashObject());
  }
  }
}
