/*
 * Adds GetPtypeChangeCent, in callback and returning forms, to the calls inherited from
 * GoodsBillServiceProxy, and points them at this class's own service path.
 */
namespace CarpaServer.QP.Vch.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class QP_CentChange_BillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		
		public QP_CentChange_BillServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Vch.QP_CentChange_BillService.ajax") {
		}
		
		public void GetPtypeChangeCent(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetPtypeChangeCent", new HashObject(new string[] {
							"ptypeid"}, 
					new object[] {
							ptypeid}), onSuccess, null);
		}
		
		/// <summary>
		/// Returning form of the call above; the IHashObject comes back directly.
		/// </summary>
		public IHashObject GetPtypeChangeCent(string ptypeid) {
			return this.Invoke<IHashObject>("GetPtypeChangeCent", new HashObject(new string[] {
							"ptypeid"}, 
					new object[] {
							ptypeid}));
		}
	}
}
