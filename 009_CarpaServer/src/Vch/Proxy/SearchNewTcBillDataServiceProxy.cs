/*
 * Client proxy for the Vch SearchNewTcBillDataService ajax endpoint. SearchExpOrCom sends
 * filterStr and ntype as two named arguments and yields an IList, either to onSuccess or as the
 * return value of the overload without a callback.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	public class SearchNewTcBillDataServiceProxy : PageServiceProxy
	{
		public SearchNewTcBillDataServiceProxy() : base("CarpaServer/CarpaServer.Vch.SearchNewTcBillDataService.ajax") { }

		public void SearchExpOrCom(string filterStr, string ntype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("SearchExpOrCom",new Carpa.Collections.HashObject(new string[] { "filterStr","ntype" },new object[] { filterStr,ntype }),onSuccess,null);
		}

		public System.Collections.IList SearchExpOrCom(string filterStr, string ntype)
		{
			return Invoke<System.Collections.IList>("SearchExpOrCom",new Carpa.Collections.HashObject(new string[] { "filterStr","ntype" },new object[] { filterStr,ntype }));
		}
	} // End of class SearchNewTcBillDataServiceProxy
} // End of namespace CarpaServer.Vch.Proxy
