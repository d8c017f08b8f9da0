/*
 * Exposes stock-quantity lookups and a product query for one bill service, layered on
 * GoodsBillServiceProxy. The five quantity lookups share the same four trailing arguments:
 * ktypeid, ifwx, stockQtyEndDate and isSerialsel. They differ in what they send first: a list of
 * details, a single row, or a list of rows. Every method builds a HashObject from parallel name
 * and value arrays and calls the inherited Invoke. Apart from StockCheckQueryPtype and
 * GetStockQty, each comes as a callback and direct-return pair.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy{
	public class DoStockCheckBillServiceProxy:GoodsBillServiceProxy{
		public DoStockCheckBillServiceProxy():base("CarpaServer/CarpaServer.Vch.DoStockCheckBillService.ajax"){}
		/// <summary>
		/// StockCheckQueryPtype passes its queryParam through as one named argument and answers
		/// only via onSuccess.
		/// </summary>
		public void StockCheckQueryPtype(IHashObject queryParam,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="StockCheckQueryPtype";
			string[] p=new string[]{"queryParam"};
			object[] v=new object[]{queryParam};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// stockQtyEndDate travels as a string, so its format is whatever the caller supplies;
		/// nothing here parses or checks it.
		/// </summary>
		public void GetStockQty(IList details,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel,
			WebServiceSucceedEventHandler<IList> onSuccess){
			const string method="GetStockQty";
			string[] p=new string[]{"details","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{details,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			this.Invoke<IList>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// GetStockQtyForStockCheck sends the same five arguments as GetStockQty under a different
		/// operation name, and unlike GetStockQty it also has a direct-return overload.
		/// </summary>
		public void GetStockQtyForStockCheck(IList details,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel,
			WebServiceSucceedEventHandler<IList> onSuccess){
			const string method="GetStockQtyForStockCheck";
			string[] p=new string[]{"details","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{details,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			this.Invoke<IList>(method,new HashObject(p,v),onSuccess,null);
		}
		public IList GetStockQtyForStockCheck(IList details,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel){
			const string method="GetStockQtyForStockCheck";
			string[] p=new string[]{"details","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{details,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			return this.Invoke<IList>(method,new HashObject(p,v));
		}
		public void GetItemStockQty(IHashObject rowdata,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel,
			WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetItemStockQty";
			// GetItemStockQty and GetRowStockQty take the same kind of single row but differ in
			// key casing: rowdata here, rowData in GetRowStockQty. Copy names carefully between
			// them.
			string[] p=new string[]{"rowdata","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowdata,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject GetItemStockQty(IHashObject rowdata,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel){
			const string method="GetItemStockQty";
			string[] p=new string[]{"rowdata","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowdata,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		public void GetRowStockQty(IHashObject rowData,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel,
			WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetRowStockQty";
			string[] p=new string[]{"rowData","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowData,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject GetRowStockQty(IHashObject rowData,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel){
			const string method="GetRowStockQty";
			string[] p=new string[]{"rowData","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowData,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		/// <summary>
		/// GetRowStockQtyNew sends a whole list of rows in one request and returns an IList.
		/// GetRowStockQty, by contrast, sends one row and returns one IHashObject.
		/// </summary>
		public void GetRowStockQtyNew(IList rowDataList,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel,
			WebServiceSucceedEventHandler<IList> onSuccess){
			const string method="GetRowStockQtyNew";
			string[] p=new string[]{"rowDataList","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowDataList,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			this.Invoke<IList>(method,new HashObject(p,v),onSuccess,null);
		}
		public IList GetRowStockQtyNew(IList rowDataList,string ktypeid,bool ifwx,string stockQtyEndDate,bool isSerialsel){
			const string method="GetRowStockQtyNew";
			string[] p=new string[]{"rowDataList","ktypeid","ifwx","stockQtyEndDate","isSerialsel"};
			object[] v=new object[]{rowDataList,ktypeid,ifwx,stockQtyEndDate,isSerialsel};
			return this.Invoke<IList>(method,new HashObject(p,v));
		}
	}
}
