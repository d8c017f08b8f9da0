/*
 * A client proxy for STypeInnerARTotalItemService with four calls: Save, Update, Get and Exists.
 * All send the same single argument under the key obj. Save, Update and Exists report a bool and
 * Get returns a hash object. Only Exists also has a blocking overload.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class STypeInnerARTotalItemServiceProxy : PageServiceProxy {
		
		public STypeInnerARTotalItemServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.STypeInnerARTotalItemService.ajax") {
		}
				
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Save", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		public void Update(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Update", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		public void Get(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("Get", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		public void Exists(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Exists", new HashObject(new string[] {"obj"}, new object[] {obj}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		/// <summary>
		/// The blocking form of Exists returns the bool from Invoke directly instead of through a
		/// callback.
		/// </summary>
		public bool Exists(IHashObject obj) {
			return this.Invoke<bool>("Exists", new HashObject(new string[] {"obj"}, new object[] {obj}));
		}
	}
}
