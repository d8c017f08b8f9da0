/*
 * Exposes two callback-only operations on one asset-category ajax path. Each one wraps the
 * same-shaped par object under the key "par" and expects an int result, so both share the same
 * request layout.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class AssetsCategoryListServiceProxy : PageServiceProxy
	 {    
          public AssetsCategoryListServiceProxy():base("ZalmeZa/ZalmeZa.Base.AssetsCategoryListService.ajax")
          { }


          public void AssetCategoryIsBusy(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
          {
               Invoke<int>("AssetCategoryIsBusy",new HashObject(new string[]{"par"},par),onSuccess,null);
          }

          /// <summary>
          /// Passes the same "par" key as AssetCategoryIsBusy; only the operation name differs.
          /// </summary>
          public void DoDeleted(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
          {
               Invoke<int>("DoDeleted",new HashObject(new string[]{"par"},par),onSuccess,null);
          }

     }
     
}
