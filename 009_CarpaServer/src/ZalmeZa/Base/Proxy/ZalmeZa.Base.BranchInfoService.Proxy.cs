/*
 * Holds the same seven methods, with the same operation names and keys, as
 * BranchInfoQueryResultServiceProxy; only the service path differs. Validation calls come in
 * callback and direct-return forms. Start, Stop and Delete have only callback forms. Each method
 * places its argument under a literal key in a HashObject for the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class BranchInfoServiceProxy : PageServiceProxy
	 {    
          /// <summary>
          /// The path uses the CarpaServer prefix, and it differs from
          /// BranchInfoQueryResultServiceProxy's path only in the service name.
          /// </summary>
          public BranchInfoServiceProxy():base("CarpaServer/CarpaServer.Base.BranchInfoService.ajax")
          { }


          public void ValidateStart(string branchid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("ValidateStart",new HashObject(new string[]{"branchid"},branchid),onSuccess,null);
          }

          public bool ValidateStart(string branchid)
          {
               return Invoke<bool>("ValidateStart",new HashObject(new string[]{"branchid"},branchid));
          }

          public void Start(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Start",new HashObject(new string[]{"data"},data),onSuccess,null);
          }

          public void ValidateBandingPos(string branchid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("ValidateBandingPos",new HashObject(new string[]{"branchid"},branchid),onSuccess,null);
          }

          /// <summary>
          /// Returns Invoke's bool directly. The request matches the callback overload above.
          /// </summary>
          public bool ValidateBandingPos(string branchid)
          {
               return Invoke<bool>("ValidateBandingPos",new HashObject(new string[]{"branchid"},branchid));
          }

          public void Stop(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Stop",new HashObject(new string[]{"data"},data),onSuccess,null);
          }

          public void Delete(string branchid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Delete",new HashObject(new string[]{"branchid"},branchid),onSuccess,null);
          }

     }
     
}
