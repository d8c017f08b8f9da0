/*
 * Client proxy for the report-detail service at the .ajax path given to PageServiceProxy. It
 * exposes three remote calls, and each has a callback form and a direct-return form. Every call
 * puts its single argument into a HashObject under the parameter's own name. It then passes the
 * operation name as a string to Invoke.
 */
using System.Collections;
using System.Collections.Generic;
namespace CarpaServer.AC.Proxy {
  public class AcSubjectAccountingItemCombinationReportDetailServiceProxy: Carpa.Net.PageServiceProxy{
  public AcSubjectAccountingItemCombinationReportDetailServiceProxy() : base("CarpaServer/CarpaServer.AC.AcSubjectAccountingItemCombinationReportDetailService.ajax") {}
  /// <summary>
  /// In the callback form the rows arrive through onSuccess instead of as a return value, and the
  /// last Invoke argument is passed as null.
  /// </summary>
  public void GetDataSource(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
    base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new []{"queryParams"}, queryParams), onSuccess, null);
  }
  /// <summary>
  /// This form sends the same operation name and 'queryParams' key, but returns the IList directly.
  /// </summary>
  public System.Collections.IList GetDataSource(Carpa.Collections.IHashObject queryParams){
    return base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new []{"queryParams"}, queryParams));
  }
  public void GetVgid(string vgidName, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
    base.Invoke<string>("GetVgid", new Carpa.Collections.HashObject(new []{"vgidName"}, vgidName), onSuccess, null);
  }
  /// <summary>
  /// Both overloads use the 'vgidName' key, so they reach the same server operation.
  /// </summary>
  public string GetVgid(string vgidName){
    return base.Invoke<string>("GetVgid", new Carpa.Collections.HashObject(new []{"vgidName"}, vgidName));
  }
  public void GetFperiodByDate(string date, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("GetFperiodByDate", new Carpa.Collections.HashObject(new []{"date"}, date), onSuccess, null);
  }
  public int GetFperiodByDate(string date){
    return base.Invoke<int>("GetFperiodByDate", new Carpa.Collections.HashObject(new []{"date"}, date));
  }
}
}
