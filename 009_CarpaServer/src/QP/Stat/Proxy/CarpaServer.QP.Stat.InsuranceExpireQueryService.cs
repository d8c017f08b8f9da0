/*
 * Client proxy for the InsuranceExpireQueryService ajax path, exposing one remote call that
 * fetches a list for a given pager.
 */
using Carpa.Data;
using Carpa.Services;

namespace CarpaServer.QP.Stat.Proxy{
	public class InsuranceExpireQueryServiceProxy:Carpa.Net.PageServiceProxy{

		public  InsuranceExpireQueryServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.InsuranceExpireQueryService.ajax"){}
		public void getAllDataTable(string PagerId,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess){
			string computeMethodName="getAllDataTable";
			// Names pair with the values array by index, so both arrays must keep the same order.
			string [] computeParameters=new string[]{"PagerId"};
			object [] values=new object[]{
				PagerId			};
			// The result reaches onSuccess as an IList rather than being returned here.
			Invoke<System.Collections.IList>(computeMethodName, new Carpa.Collections.HashObject(computeParameters,values), onSuccess, null);
		}
	}
}
