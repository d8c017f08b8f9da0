/*
 * Proxy for RepairAutoInfoEditService. Three lookups come in pairs: one overload hands the result
 * to an onSuccess handler and passes null as the last Invoke argument, and the other returns the
 * IHashObject straight from Invoke. SaveData has only the handler form and yields an int. Each
 * call wraps its single argument in a HashObject whose key matches the parameter name.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
	public class RepairAutoInfoEditServiceProxy : PageServiceProxy {
		public RepairAutoInfoEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoEditService.ajax") { }
	
		public void GetBTypeInfoByUserCode(string usercode,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetBTypeInfoByUserCode", new HashObject(new string[] {"usercode"}, new object[] {usercode}), onSuccess, null);
		}
	
		public IHashObject GetBTypeInfoByUserCode(string usercode) {
			return Invoke<IHashObject>("GetBTypeInfoByUserCode", new HashObject(new string[] {"usercode"}, new object[] {usercode}));
		}
	
		/// <summary>
		/// The operation name string goes to Invoke exactly as written, including its lowercase
		/// first letter.
		/// </summary>
		public void getBase(IHashObject pdata,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("getBase", new HashObject(new string[] {"pdata"}, new object[] {pdata}), onSuccess, null);
		}
	
		public IHashObject getBase(IHashObject pdata) {
			return Invoke<IHashObject>("getBase", new HashObject(new string[] {"pdata"}, new object[] {pdata}));
		}
	
		public void EnterPressGetBtypeInfo(IHashObject pdata,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("EnterPressGetBtypeInfo", new HashObject(new string[] {"pdata"}, new object[] {pdata}), onSuccess, null);
		}
	
		public IHashObject EnterPressGetBtypeInfo(IHashObject pdata) {
			return Invoke<IHashObject>("EnterPressGetBtypeInfo", new HashObject(new string[] {"pdata"}, new object[] {pdata}));
		}
	
		public void SaveData(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("SaveData", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	}
}
