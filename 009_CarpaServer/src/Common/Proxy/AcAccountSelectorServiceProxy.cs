/*
 * Proxy for the AcAccountSelectorService ajax endpoint. GetAssistItems sends one row object to the
 * server and delivers the returned list to the caller through a typed callback.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;
    using System.Collections.Generic;

    public class AcAccountSelectorServiceProxy:PageServiceProxy
    {
        public AcAccountSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.AcAccountSelectorService.ajax")
        {
                
        }
    
        public void GetAssistItems(IHashObject row,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {

            // The generic Invoke with IList types the result handed to onSuccess, and no failure
            // callback is supplied.
            base.Invoke<System.Collections.IList>("GetAssistItems",new Carpa.Collections.HashObject(new string[] { "row" },new object[] { row}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
