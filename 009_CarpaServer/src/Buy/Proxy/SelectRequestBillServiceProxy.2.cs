/*
 * Proxy for the SelectRequestBillService ajax endpoint that forwards a user's saved selection
 * settings to the server's SaveUserConfigData action.
 */
namespace CarpaServer.Buy.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class SelectRequestBillServiceProxy:PageServiceProxy
    {
        public SelectRequestBillServiceProxy(): base("CarpaServer/CarpaServer.Buy.SelectRequestBillService.ajax")
        {
                
        }
    
        public void SaveUserConfigData(string url,string loadbilltype,string begindate,string loadbillstate,string nflag,WebServiceSucceedEventHandler onSuccess)
        {

            // Each argument is sent under its own parameter name, and the key and value arrays are
            // matched by position. Adding a parameter means adding it to both arrays in the same
            // slot.
            base.Invoke("SaveUserConfigData",new Carpa.Collections.HashObject(new string[] { "url","loadbilltype","begindate","loadbillstate","nflag" },new object[] { url,loadbilltype,begindate,loadbillstate,nflag}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
