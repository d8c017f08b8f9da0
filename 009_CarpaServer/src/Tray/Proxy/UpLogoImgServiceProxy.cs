/*
 * Client proxy for the Tray UpLogoImgService endpoint. doSave, SaveLogoStyle and doDel exist only
 * in callback form, while GetImgList also has a returning form. Calls with arguments wrap each one
 * in a HashObject under its literal parameter name.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Tray.Proxy {
	public class UpLogoImgServiceProxy : PageServiceProxy {
		public UpLogoImgServiceProxy() : base("CarpaServer/CarpaServer.Tray.UpLogoImgService.ajax") { }
		public void doSave(Carpa.Collections.IHashObject fileInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {Invoke<Carpa.Collections.IHashObject>("doSave", new Carpa.Collections.HashObject(new string[] { "fileInfo" }, new object[] { fileInfo }), onSuccess);}
		/// <summary>
		/// A call with no arguments still passes an empty HashObject rather than null.
		/// </summary>
		public void GetImgList(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {Invoke<System.Collections.IList>("GetImgList", new Carpa.Collections.HashObject(), onSuccess);}
		public System.Collections.IList GetImgList() {return Invoke<System.Collections.IList>("GetImgList", new Carpa.Collections.HashObject());}
		/// <summary>
		/// Where no result value comes back, the non-generic Invoke and the non-generic handler are
		/// used in place of the typed ones.
		/// </summary>
		public void SaveLogoStyle(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("SaveLogoStyle", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);}
		public void doDel(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("doDel", new Carpa.Collections.HashObject(), onSuccess);}
	}
}
