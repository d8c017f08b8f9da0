/*
 * Proxy for the AssetStorageLocationListService endpoint with two calls, both callback-only. Each
 * wraps the caller's par object under the key par and passes an int result to onSuccess. Nothing
 * here makes DoDeleted wait for AssetStorageLocationIsBusy, so any order of checking before
 * deleting is left to the caller.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy{
public class AssetStorageLocationListServiceProxy : PageServiceProxy{
public AssetStorageLocationListServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetStorageLocationListService.ajax"){
}
    /// <summary>
    /// 检测要删除的固资存放地点ID
    /// </summary>
    /// <param name="par">HashObject(键：assetid)</param>
    /// <returns>int</returns>
    public void AssetStorageLocationIsBusy(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess){
            IHashObject hashObject = new HashObject(new String[] { "par" }, new Object[] { par });
            Invoke<int>("AssetStorageLocationIsBusy", hashObject, onSuccess, null);
      }
    /// <summary>
    /// 删除固资存放地点
    /// </summary>
    /// <param name="par">
    /// 键：assetid,命名为：assetid.修改前的ID
    /// </param>
    /// <returns>序号</returns>
    public void DoDeleted(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess){
            // This is the same single-key wrapping as the busy check, so both calls send par in
            // the same shape.
            IHashObject hashObject = new HashObject(new String[] { "par" }, new Object[] { par });
            Invoke<int>("DoDeleted", hashObject, onSuccess, null);
      }
}
}
