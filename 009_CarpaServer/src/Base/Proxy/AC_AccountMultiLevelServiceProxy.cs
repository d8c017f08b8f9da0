/*
 * Proxy for the multi-level account service that passes grid refresh and account operations by
 * name to PageServiceProxy.Invoke. RefreshGrid has both a callback form and a direct-return form.
 * DeleteAccount and AllAccount exist only in callback form, so their int results can only be read
 * inside onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
namespace CarpaServer.Base.Proxy{
  public class AC_AccountMultiLevelServiceProxy: Carpa.Net.PageServiceProxy{
  public AC_AccountMultiLevelServiceProxy() : base("CarpaServer/CarpaServer.Base.AC_AccountMultiLevelService.ajax") {}

  public void RefreshGrid(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
    base.Invoke<System.Collections.IList>("RefreshGrid", new Carpa.Collections.HashObject(new []{"param"}, param), onSuccess, null);
  }
  public System.Collections.IList RefreshGrid(Carpa.Collections.IHashObject param){
    return base.Invoke<System.Collections.IList>("RefreshGrid", new Carpa.Collections.HashObject(new []{"param"}, param));
  }
  /// <summary>
  /// DeleteAccount and AllAccount both send a single 'etypeid' key; only the operation name
  /// differs.
  /// </summary>
  public void DeleteAccount(string etypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("DeleteAccount", new Carpa.Collections.HashObject(new []{"etypeid"}, etypeid), onSuccess, null);
  }
  public void AllAccount(string etypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("AllAccount", new Carpa.Collections.HashObject(new []{"etypeid"}, etypeid), onSuccess, null);
  }
}
}
