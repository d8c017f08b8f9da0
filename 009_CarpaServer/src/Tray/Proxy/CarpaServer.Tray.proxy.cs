/*
 * Declares a proxy for the virtual-directory service endpoint. Each remote call wraps its
 * arguments in a HashObject keyed by name and hands it to the inherited Invoke. The version query
 * has a callback form and a returning form. The create call exists here only in the callback form.
 */
namespace CarpaServer.Tray.Proxy {
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	public class CreateVirtualDirectoryServiceProxy: PageServiceProxy {
		public CreateVirtualDirectoryServiceProxy(): base("CarpaServer/CarpaServer.Tray.CreateVirtualDirectoryService.ajax") {
		} // end constructor
		public void getVirtualDirectoryVersion(string sourcePath, WebServiceSucceedEventHandler<int> onSuccess) {
			// Passes onSuccess and a null fourth argument to Invoke; the overload below sends the
			// same request and returns the int directly.
			base.Invoke<int>("getVirtualDirectoryVersion", new HashObject(new string[]{ "sourcePath" }, new object[]{ sourcePath }), onSuccess, null);
		} // end method getVirtualDirectoryVersion
		public int getVirtualDirectoryVersion(string sourcePath) {
			return base.Invoke<int>("getVirtualDirectoryVersion", new HashObject(new string[]{ "sourcePath" }, new object[]{ sourcePath }));
		} // end method getVirtualDirectoryVersion
		public void doCreateVirtualDirectory(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("doCreateVirtualDirectory", new HashObject(new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		} // end method doCreateVirtualDirectory
	} // end class CreateVirtualDirectoryServiceProxy
} // end namespace CarpaServer.Tray.Proxy
