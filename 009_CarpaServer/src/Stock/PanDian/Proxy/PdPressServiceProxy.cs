/*
 * Wraps calls to PdPressService. CheckAppVersion and IsSelectAll each have a callback overload and
 * an overload that returns the bool from Invoke directly. CreateBSBY, IsChecked and ModifyData are
 * callback-only. The argument key is lowercase "param" for IsSelectAll and "Params" for the other
 * calls, so the two spellings must not be swapped.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.PanDian.Proxy
{
    public class PdPressServiceProxy : PageServiceProxy
    {
        public PdPressServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PanDian.PdPressService.ajax")
        {
        }

        public void CheckAppVersion(WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("CheckAppVersion",
                              new HashObject(), 
                              onSuccess, 
                              null);
        }

        public bool CheckAppVersion() 
        {
            return this.Invoke<bool>("CheckAppVersion",
                              new HashObject());
        }

        /// <summary>
        /// The key is lowercase "param", unlike the "Params" key used by the calls below.
        /// </summary>
        public void IsSelectAll(IHashObject param, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("IsSelectAll", 
                              new HashObject("param" , param), 
                              onSuccess, 
                              null);
        }

        public bool IsSelectAll(IHashObject param) 
        {
            return this.Invoke<bool>("IsSelectAll", 
                              new HashObject("param" , param)); 
        }

        public void CreateBSBY(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("CreateBSBY", 
                                     new HashObject("Params" , Params), 
                                     onSuccess, 
                                     null);
        }

        /// <summary>
        /// Reports an Int32 through the callback, rather than the bool that IsSelectAll uses.
        /// </summary>
        public void IsChecked(IHashObject Params, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("IsChecked", 
                               new HashObject("Params" , Params), 
                               onSuccess, 
                               null);
        }

        /// <summary>
        /// Uses the non-generic Invoke and the untyped WebServiceSucceedEventHandler. This is the
        /// only call in the class that declares no result type.
        /// </summary>
        public void ModifyData(IHashObject Params, WebServiceSucceedEventHandler onSuccess) 
        {
            this.Invoke("ModifyData", 
                        new HashObject("Params" , Params), 
                        onSuccess, 
                        null);
        }



    }
}
