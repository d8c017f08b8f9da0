using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// Client-side proxy for the UnStockCheckList service, with one callback-only call, Auto.
	/// </summary>
	public class UnStockCheckListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public UnStockCheckListServiceProxy() : base("CarpaServer/CarpaServer.Stock.UnStockCheckListService.ajax")
		{
		}
		/// <summary>
		/// The row map is sent under the key "row", and the IList result goes to onSuccess. There
		/// is no returning overload.
		/// </summary>
		public void Auto(Carpa.Collections.IHashObject row, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
		base.Invoke<System.Collections.IList>("Auto", new Carpa.Collections.HashObject(new string[] {"row"},new object[] {row}), onSuccess, null);}
	}
}
