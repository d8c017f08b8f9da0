/*
 * Adds bill-specific operations on top of GoodsBillServiceProxy, which receives this service's
 * path. CalcTotal and CheckAdvantageIsUsed each send one IHashObject under the key param and come
 * as callback and direct-return pairs. GetSerial has only the callback form, and IfValidateAccount
 * takes no input.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy{
	public class AdvantageBillServiceProxy:GoodsBillServiceProxy{
		public AdvantageBillServiceProxy():base("CarpaServer/CarpaServer.Vch.AdvantageBillService.ajax"){}
		public void CalcTotal(IHashObject param,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="CalcTotal";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject CalcTotal(IHashObject param){
			const string method="CalcTotal";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		public void CheckAdvantageIsUsed(IHashObject param,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="CheckAdvantageIsUsed";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		public IHashObject CheckAdvantageIsUsed(IHashObject param){
			const string method="CheckAdvantageIsUsed";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			return this.Invoke<IHashObject>(method,new HashObject(p,v));
		}
		/// <summary>
		/// GetSerial has no direct-return overload, so its IHashObject result is only reachable
		/// inside onSuccess.
		/// </summary>
		public void GetSerial(IHashObject param,WebServiceSucceedEventHandler<IHashObject> onSuccess){
			const string method="GetSerial";
			string[] p=new string[]{"param"};
			object[] v=new object[]{param};
			this.Invoke<IHashObject>(method,new HashObject(p,v),onSuccess,null);
		}
		/// <summary>
		/// With no parameters, the request still carries an empty HashObject, so Invoke gets the
		/// same argument shape as every other call.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess){
			const string method="IfValidateAccount";
			this.Invoke<bool>(method,new HashObject(),onSuccess,null);
		}
		public bool IfValidateAccount(){
			const string method="IfValidateAccount";
			return this.Invoke<bool>(method,new HashObject());
		}
	}
}
