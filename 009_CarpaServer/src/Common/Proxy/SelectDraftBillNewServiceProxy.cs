/*
 * Proxy for the SelectDraftBillNewService ajax endpoint. Its single call forwards five string
 * settings to the server's SaveUserConfigData action and reports completion through onSuccess.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class SelectDraftBillNewServiceProxy:PageServiceProxy
    {
        public SelectDraftBillNewServiceProxy(): base("CarpaServer/CarpaServer.Common.SelectDraftBillNewService.ajax")
        {
                
        }
    
        public void SaveUserConfigData(string url,string loadbilltype,string begindate,string loadbillstate,string nflag,WebServiceSucceedEventHandler onSuccess)
        {

            // The names in the first array must line up by position with the values in the second,
            // for example "nflag" at index 4 pairs with nflag.
            base.Invoke("SaveUserConfigData",new Carpa.Collections.HashObject(new string[] { "url","loadbilltype","begindate","loadbillstate","nflag" },new object[] { url,loadbilltype,begindate,loadbillstate,nflag}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
