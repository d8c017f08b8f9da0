/*
 * Callback-only client for a transfer-goods page service. Each method builds a HashObject from two
 * parallel arrays, one of key names and one of the argument values, and hands it to Invoke with
 * the remote method name, the onSuccess callback and a null last argument. Every call sends
 * database and eid first. Bill criteria travel as JSON strings that the proxy passes through
 * unparsed. No method returns a value: results reach the caller only through onSuccess, typed as
 * IHashObject or IList depending on the call, and no blocking overloads exist here.
 */
namespace CarpaServer.Pos.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PosTransferGoodsServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosTransferGoodsServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax")
		{
		}
		
		public void GetIndexInfo(string database, string eid, string billindexparamjson, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetIndexInfo", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"billindexparamjson"}, new object[] {database, 
								eid, 
								billindexparamjson}), onSuccess, null);
		}
		
		public void GetBillCode(string database, string eid, string billindexparamjson, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("GetBillCode", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"billindexparamjson"}, new object[] {database, 
								eid, 
								billindexparamjson}), onSuccess, null);
		}
		
		/// <summary>
		/// Same shape as the index calls, but the JSON goes under the key queryparamjson and the
		/// reply is typed as a list.
		/// </summary>
		public void GetBillList(string database, string eid, string queryparamjson, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetBillList", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"queryparamjson"}, new object[] {database, 
								eid, 
								queryparamjson}), onSuccess, null);
		}
		
		public void GetDeliveryList(string database, string eid, string queryparamjson, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetDeliveryList", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"queryparamjson"}, new object[] {database, 
								eid, 
								queryparamjson}), onSuccess, null);
		}
		
		/// <summary>
		/// The only call here with a fourth payload value; billnumberid and billtype are sent as
		/// strings, not numbers.
		/// </summary>
		public void GetBillDetailList(string database, string eid, string billnumberid, string billtype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("GetBillDetailList", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"billnumberid", 
								"billtype"}, new object[] {database, 
								eid, 
								billnumberid, 
								billtype}), onSuccess, null);
		}
		
		/// <summary>
		/// Five keys and five values are paired by array position, so adding or removing a
		/// parameter means editing both arrays in the same order.
		/// </summary>
		public void ChageState(string database, string eid, string billnumberid, string billstate, string kid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("ChageState", new Carpa.Collections.HashObject(new string[] {"database", "eid", "billnumberid", 
								"billstate", "kid"}, new object[] {database, eid, 
								billnumberid, 
								billstate, 
								kid}), onSuccess, null);
		}
		
		/// <summary>
		/// Takes the same three arguments as GetIndexInfo and GetBillCode and differs only in the
		/// remote method name sent.
		/// </summary>
		public void DoPosSaveBill(string database, string eid, string billindexparamjson, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("DoPosSaveBill", new Carpa.Collections.HashObject(new string[] {"database", "eid", 
								"billindexparamjson"}, new object[] {database, 
								eid, 
								billindexparamjson}), onSuccess, null);
		}
	}
}
