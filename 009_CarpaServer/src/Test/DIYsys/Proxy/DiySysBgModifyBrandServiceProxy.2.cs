using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;


namespace CarpaServer.Test.DIYsys.Proxy{
	/// <summary>
	///<code> void ModifyBrand(IHashObject data, WebServiceSucceedEventHandler onSuccess) </code><p>
	///</p>
	///</summary>
	public class DiySysBgModifyBrandServiceProxy : PageServiceProxy {
		public DiySysBgModifyBrandServiceProxy() : base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBgModifyBrandService.ajax") {
		}
		#region Members
		///<summary>
		///<code> void ModifyBrand(IHashObject data, WebServiceSucceedEventHandler onSuccess) </code>
		///
		///</summary>
		public void ModifyBrand(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			// The brand data is sent under the single key "data". Completion is reported through
			// the handler, with no typed result.
			this.Invoke("ModifyBrand", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
		#endregion
	}
}
