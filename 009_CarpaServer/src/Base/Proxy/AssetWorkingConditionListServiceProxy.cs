/*
 * Proxy for the asset working-condition list service. Both of its calls send the caller's hash
 * under the key 'par' and deliver an int result only through onSuccess.
 */
namespace CarpaServer.Base.Proxy{
  public class AssetWorkingConditionListServiceProxy: Carpa.Net.PageServiceProxy{
  public AssetWorkingConditionListServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetWorkingConditionListService.ajax") {}
  public void AssetWorkingConditionIsBusy(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("AssetWorkingConditionIsBusy", new Carpa.Collections.HashObject(new []{"par"}, par), onSuccess, null);
  }
  /// <summary>
  /// Sends the same 'par' key as the busy check above.
  /// </summary>
  public void DoDeleted(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
    base.Invoke<int>("DoDeleted", new Carpa.Collections.HashObject(new []{"par"}, par), onSuccess, null);
  }
  }
}
