/*
 * Client calls for a lend-start edit page, each sending one argument under its parameter's name.
 * Add and GetItemInfo return a hash object, NqtyRate returns a decimal, and the other three calls
 * return a bool. ItemProduct, GoodsNumProduct and Account also have overloads without a callback
 * that return Invoke's bool directly. Add, GetItemInfo and NqtyRate exist only in callback form,
 * so their results are available only inside onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.LendBorrow.Proxy
{
    public class LendStartEdit1ServiceProxy:PageServiceProxy
    {
    	public LendStartEdit1ServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.LendStartEdit1Service.ajax") {}
        
        
        
        
		public void Add(Carpa.Collections.IHashObject bdata,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Add sends the whole bdata object as one value, and its reply arrives as a hash
			// object rather than a bool.
			Invoke<Carpa.Collections.IHashObject>("Add",
				new Carpa.Collections.HashObject(new string[]{"bdata"},new object[]{bdata}),
				onSuccess,
				null);
		}

        
        //得到品牌 
        
		public void GetItemInfo(string ptypeid,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The reply is a hash object passed to onSuccess; no overload returns it directly.
			Invoke<Carpa.Collections.IHashObject>("GetItemInfo",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}),
				onSuccess,
				null);
		}
         
        
        
        //得到商品控制是否开启 
        
		public void ItemProduct(string ptypeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("ItemProduct",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Callback-free form of ItemProduct: it uses the same method name and "ptypeid" key, but
		/// the bool is returned to the caller.
		/// </summary>
		public bool ItemProduct(string ptypeid) {
			return Invoke<bool>("ItemProduct",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}));
		}
         
        
        //得到库存 
        
		public void GoodsNumProduct(string ptypeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("GoodsNumProduct",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Mirrors the callback overload above, returning Invoke's bool directly.
		/// </summary>
		public bool GoodsNumProduct(string ptypeid) {
			return Invoke<bool>("GoodsNumProduct",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}));
		}
         
        
        //得到库存为零能否出库 
        
		public void Account(string ktypeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// Account is keyed by ktypeid, not ptypeid like the other calls here, so callers must
			// pass a ktypeid value.
			Invoke<bool>("Account",
				new Carpa.Collections.HashObject(new string[]{"ktypeid"},new object[]{ktypeid}),
				onSuccess,
				null);
		}
		public bool Account(string ktypeid) {
			return Invoke<bool>("Account",
				new Carpa.Collections.HashObject(new string[]{"ktypeid"},new object[]{ktypeid}));
		}
        
        
        //得到修改进价小于进价的比例 
        
		public void NqtyRate(string ptypeid,
			Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess) {
			// NqtyRate's reply is typed decimal, and there is no overload that returns it
			// directly.
			Invoke<decimal>("NqtyRate",
				new Carpa.Collections.HashObject(new string[]{"ptypeid"},new object[]{ptypeid}),
				onSuccess,
				null);
		}
    }
}
