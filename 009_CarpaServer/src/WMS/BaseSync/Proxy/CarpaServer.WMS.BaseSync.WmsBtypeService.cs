/*
 * Proxy for the WmsBtypeService endpoint. Its two callback-only methods both send a "typeids"
 * string.
 */
namespace CarpaServer.WMS.BaseSync.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.WMS.BaseSync;

	/// <summary>
	/// 往来单位
	/// </summary>
	public class WmsBtypeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 往来单位
		/// </summary>
		public WmsBtypeServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsBtypeService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void saveSyncData(string typeids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The "typeids" string is sent as one value, and the reply is read as an IHashObject.
			this.Invoke<IHashObject>("saveSyncData", new HashObject(new []{"typeids"}, new object[]{ typeids }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void delSyncData(string typeids, WebServiceSucceedEventHandler onSuccess) {
			// This uses the non-generic Invoke, so onSuccess receives no typed result.
			this.Invoke("delSyncData", new HashObject(new []{"typeids"}, new object[]{ typeids }), onSuccess, null);
		}
	}
}
