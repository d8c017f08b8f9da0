/*
 * Client calls for branch operations. The checks ValidateStart and ValidateBandingPos each come in
 * a callback form and a direct-return form, while Start, Stop and Delete exist only with a
 * callback. Every method wraps its arguments in a HashObject keyed by a literal name and calls the
 * inherited Invoke with the operation name. The checks and Delete take only a branch id string,
 * whereas Start and Stop take a whole data HashObject.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Base.Proxy
{
	
     public class BranchInfoQueryResultServiceProxy : PageServiceProxy
	 {    
          /// <summary>
          /// This path begins with CarpaServer/CarpaServer.Base rather than the ZalmeZa prefix used
          /// in the namespace.
          /// </summary>
          public BranchInfoQueryResultServiceProxy():base("CarpaServer/CarpaServer.Base.BranchInfoQueryResultService.ajax")
          { }


          public void ValidateStart(string branchid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("ValidateStart",new HashObject(new string[]{"branchid"},branchid),onSuccess,null);
          }

          /// <summary>
          /// Builds the same request as the callback form above and returns Invoke's bool to the
          /// caller instead of passing it to a handler.
          /// </summary>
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

          public bool ValidateBandingPos(string branchid)
          {
               return Invoke<bool>("ValidateBandingPos",new HashObject(new string[]{"branchid"},branchid));
          }

          /// <summary>
          /// Stop takes a data HashObject rather than a branch id, like Start.
          /// </summary>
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
