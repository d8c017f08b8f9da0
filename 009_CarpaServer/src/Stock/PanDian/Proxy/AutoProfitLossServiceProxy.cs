/*
 * Wraps calls to AutoProfitLossService and exposes every remote method twice. One overload passes
 * the typed result to an onSuccess callback and returns void, with null as Invoke's fourth
 * argument; the other returns the result of Invoke directly. Apart from CheckAppVersion, which
 * sends an empty HashObject, each call sends one IHashObject under the key "Params". Nothing ties
 * the two overloads' name and key strings together, so a rename has to touch both.
 * GetBSBYD_GetVchCode is the only call whose result is an IList rather than an IHashObject or
 * bool.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.PanDian.Proxy
{
    public class AutoProfitLossServiceProxy : PageServiceProxy
    {
        public AutoProfitLossServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PanDian.AutoProfitLossService.ajax")
        {
        }

        /// <summary>
        /// Sends no arguments; the bool result arrives in onSuccess.
        /// </summary>
        public void CheckAppVersion(WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("CheckAppVersion",
                              new HashObject(), 
                              onSuccess, 
                              null);
        }

        /// <summary>
        /// Makes the same call as above, but returns the bool to the caller instead of passing it
        /// to a callback.
        /// </summary>
        public bool CheckAppVersion() 
        {
            return this.Invoke<bool>("CheckAppVersion",
                              new HashObject());
        }

        public void CheckPdBill(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("CheckPdBill", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        /// <summary>
        /// Returns the IHashObject from Invoke as it comes; this class does not inspect or check
        /// it.
        /// </summary>
        public IHashObject CheckPdBill(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("CheckPdBill", 
                                     new HashObject("Params" , Params)); 
        }

        public void GetStockPdState(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("GetStockPdState", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject GetStockPdState(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("GetStockPdState", 
                                     new HashObject("Params" , Params)); 
        }

        /// <summary>
        /// CheckCanEditPdBill and CheckCanDelPdBill below follow the same shape and differ only in
        /// the remote method name string.
        /// </summary>
        public void CheckCanEditPdBill(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("CheckCanEditPdBill", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject CheckCanEditPdBill(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("CheckCanEditPdBill", 
                                     new HashObject("Params" , Params)); 
        }

        public void CheckCanDelPdBill(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("CheckCanDelPdBill", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject CheckCanDelPdBill(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("CheckCanDelPdBill", 
                                     new HashObject("Params" , Params)); 
        }

        /// <summary>
        /// DelPdBill and DeleteBSBYD share this shape too, but they are separate remote methods,
        /// each with its own name string.
        /// </summary>
        public void DelPdBill(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("DelPdBill", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject DelPdBill(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("DelPdBill", 
                                     new HashObject("Params" , Params)); 
        }

        public void DeleteBSBYD(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("DeleteBSBYD", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject DeleteBSBYD(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("DeleteBSBYD", 
                                     new HashObject("Params" , Params)); 
        }

        /// <summary>
        /// Params is forwarded as given. A null Params is placed into the HashObject without any
        /// check here.
        /// </summary>
        public void ResetStockPdState(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("ResetStockPdState", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        public IHashObject ResetStockPdState(IHashObject Params) 
        {
            return this.Invoke<IHashObject>("ResetStockPdState", 
                                     new HashObject("Params" , Params)); 
        }

        /// <summary>
        /// The only call in this class typed as IList; the callback receives the list produced by
        /// Invoke.
        /// </summary>
        public void GetBSBYD_GetVchCode(IHashObject Params, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            this.Invoke<IList>("GetBSBYD_GetVchCode", 
                               new HashObject("Params" , Params), 
                               onSuccess, 
                               null);
        }

        /// <summary>
        /// Returns whatever Invoke gives back for this IList call, with no check or copy in this
        /// class.
        /// </summary>
        public IList GetBSBYD_GetVchCode(IHashObject Params) 
        {
            return this.Invoke<IList>("GetBSBYD_GetVchCode", 
                               new HashObject("Params" , Params)); 
        }



    }
}
