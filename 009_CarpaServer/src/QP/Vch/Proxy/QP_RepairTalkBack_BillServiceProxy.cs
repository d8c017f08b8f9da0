/*
 * Typed client calls for a repair follow-up bill page. Each method packs its arguments into a
 * HashObject whose keys match its parameter names, then hands that to Invoke with the server
 * method name and null as the last argument. Results come back as bools, hash objects or an IList.
 * Where a method has two overloads, the one taking onSuccess returns nothing and passes the
 * callback on, while the other returns Invoke's result; both build the same key set, so renaming a
 * key means editing both. Refresh, GetOldBill, IfReGetBillCode and GetNewBillCode exist only in
 * callback form.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
    public class QP_RepairTalkBack_BillServiceProxy:PageServiceProxy
    {
    	public QP_RepairTalkBack_BillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_RepairTalkBack_BillService.ajax") {}
        
        
        
        
        //刷新页面数据 
        
		public void Refresh(Carpa.Collections.IHashObject bill,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Refresh sends the whole bill under "bill" and delivers the reply as a hash object;
			// there is no returning overload.
			Invoke<Carpa.Collections.IHashObject>("Refresh",
				new Carpa.Collections.HashObject(new string[]{"bill"},new object[]{bill}),
				onSuccess,
				null);
		}

        
        
        
        //回访日保存的时候检查模式是否是未定型 
        
		public void CheckStypeIsIniModify(string stypeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// Takes the stype id as a string and reports a bool to onSuccess.
			Invoke<bool>("CheckStypeIsIniModify",
				new Carpa.Collections.HashObject(new string[]{"stypeid"},new object[]{stypeid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returning form of CheckStypeIsIniModify, with the same key and the bool given back
		/// directly.
		/// </summary>
		public bool CheckStypeIsIniModify(string stypeid) {
			return Invoke<bool>("CheckStypeIsIniModify",
				new Carpa.Collections.HashObject(new string[]{"stypeid"},new object[]{stypeid}));
		}
         
        
        //获取该单的单据原始信息(当修改的时候)(不包含本次修改重新定型的需求数量) 
        
		public void GetOldBill(string billnumberid,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Only a callback form exists, so code that needs the old bill has to continue inside
			// onSuccess.
			Invoke<Carpa.Collections.IHashObject>("GetOldBill",
				new Carpa.Collections.HashObject(new string[]{"billnumberid"},new object[]{billnumberid}),
				onSuccess,
				null);
		}

        
        
        
        //获取部门列表 
        
		public void GetDepartMent(string etypeid,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The reply is a single hash object delivered to onSuccess.
			Invoke<Carpa.Collections.IHashObject>("GetDepartMent",
				new Carpa.Collections.HashObject(new string[]{"etypeid"},new object[]{etypeid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returns the same hash object directly, with the same "etypeid" key.
		/// </summary>
		public Carpa.Collections.IHashObject GetDepartMent(string etypeid) {
			return Invoke<Carpa.Collections.IHashObject>("GetDepartMent",
				new Carpa.Collections.HashObject(new string[]{"etypeid"},new object[]{etypeid}));
		}
         
        
        //查询技师等 
        
		public void Search(string usercodeOrfullname,string dbtype,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Two keys go out together, and the arrays are parallel: usercodeOrfullname pairs with
			// the first value and dbtype with the second.
			Invoke<Carpa.Collections.IHashObject>("Search",
				new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname","dbtype"},new object[]{usercodeOrfullname,dbtype}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returning form of Search; the key order matches the callback overload.
		/// </summary>
		public Carpa.Collections.IHashObject Search(string usercodeOrfullname,string dbtype) {
			return Invoke<Carpa.Collections.IHashObject>("Search",
				new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname","dbtype"},new object[]{usercodeOrfullname,dbtype}));
		}
		
		 
		
		//判断是否要重新获取单号 
        
		public void IfReGetBillCode(int billtype,string contrlName,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// billtype is an int and is boxed into the object array beside the contrlName string.
			// The key keeps the parameter's "contrlName" spelling.
			Invoke<bool>("IfReGetBillCode",
				new Carpa.Collections.HashObject(new string[]{"billtype","contrlName"},new object[]{billtype,contrlName}),
				onSuccess,
				null);
		}

         
        
        
        //自动打印信息 
        
		public void GetAutoPrintInfo(string typeId,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The key "typeId" keeps its capital I, matching the parameter.
			Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo",
				new Carpa.Collections.HashObject(new string[]{"typeId"},new object[]{typeId}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returns Invoke's hash object directly, with the same "typeId" key.
		/// </summary>
		public Carpa.Collections.IHashObject GetAutoPrintInfo(string typeId) {
			return Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo",
				new Carpa.Collections.HashObject(new string[]{"typeId"},new object[]{typeId}));
		}
         
        
        //给保存的单据获取一个新的单号 
        
		public void GetNewBillCode(Carpa.Collections.IHashObject bill,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Sends the bill under "bill" as Refresh does but names GetNewBillCode; the
			// hash-object reply reaches onSuccess only.
			Invoke<Carpa.Collections.IHashObject>("GetNewBillCode",
				new Carpa.Collections.HashObject(new string[]{"bill"},new object[]{bill}),
				onSuccess,
				null);
		}
         
        
        //保存数据 
        
		public void SaveData(Carpa.Collections.IHashObject data,
			Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// SaveData's reply is a non-generic IList rather than a bool or a hash object.
			Invoke<System.Collections.IList>("SaveData",
				new Carpa.Collections.HashObject(new string[]{"data"},new object[]{data}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returning form of SaveData: same "data" key, with the IList coming back directly.
		/// </summary>
		public System.Collections.IList SaveData(Carpa.Collections.IHashObject data) {
			return Invoke<System.Collections.IList>("SaveData",
				new Carpa.Collections.HashObject(new string[]{"data"},new object[]{data}));
		}
         
        
        //是否存在快递或得物流信息 
        
		public void SearchExpOrCom(string filterStr,string ntype,
			Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Both filterStr and ntype are strings, and the reply is an IList.
			Invoke<System.Collections.IList>("SearchExpOrCom",
				new Carpa.Collections.HashObject(new string[]{"filterStr","ntype"},new object[]{filterStr,ntype}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returning form of SearchExpOrCom with the same two keys in the same order.
		/// </summary>
		public System.Collections.IList SearchExpOrCom(string filterStr,string ntype) {
			return Invoke<System.Collections.IList>("SearchExpOrCom",
				new Carpa.Collections.HashObject(new string[]{"filterStr","ntype"},new object[]{filterStr,ntype}));
		}
    }
}
