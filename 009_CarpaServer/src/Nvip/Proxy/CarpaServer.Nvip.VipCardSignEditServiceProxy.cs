/*
 * Wraps server operations of one page service behind typed methods: each packs its arguments into
 * a HashObject and passes it, with the operation name, to the inherited Invoke. Search comes in a
 * callback form and a form that returns the result directly, while the other methods report only
 * through onSuccess.
 */
using System;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy{
	public class VipCardSignEditServiceProxy:PageServiceProxy{
		public VipCardSignEditServiceProxy():base("CarpaServer/CarpaServer.Nvip.VipCardSignEditService.ajax"){}
		public void Search(string dbname,string usercodeOrfullname,string billtype,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="Search";
			// p and v are built side by side, so keep each name at the same index as its value
			// when adding or reordering parameters.
			string[] p=new string[]{"dbname","usercodeOrfullname","billtype"};
			object[] v=new object[]{dbname,usercodeOrfullname,billtype};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject Search(string dbname,string usercodeOrfullname,string billtype){
			const string method="Search";
			string[] p=new string[]{"dbname","usercodeOrfullname","billtype"};
			object[] v=new object[]{dbname,usercodeOrfullname,billtype};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		public void GetWebVipCardLx(string cid,WebServiceSucceedEventHandler<IList> onSuccess){
			const string method="GetWebVipCardLx";
			string[] p=new string[]{"cid"};
			object[] v=new object[]{cid};
			this.Invoke<IList>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// Save reports its int result only through onSuccess; no overload here returns it
		/// directly.
		/// </summary>
		public void Save(IHashObject obj,string Action,string VipCardId,string fkr,WebServiceSucceedEventHandler<int> onSuccess){
			const string method="Save";
			string[] p=new string[]{"obj","Action","VipCardId","fkr"};
			object[] v=new object[]{obj,Action,VipCardId,fkr};
			this.Invoke<int>(method,new HashObject(p,v),onSuccess,null);
		}
	}
}
