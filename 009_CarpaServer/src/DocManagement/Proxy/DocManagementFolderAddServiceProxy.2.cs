/*
 * Exposes AddFolder, which sends queryParams under a key of the same name to the folder-add
 * service.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.DocManagement.Proxy
{
    public class DocManagementFolderAddServiceProxy:PageServiceProxy
    {
    	public DocManagementFolderAddServiceProxy() : base("CarpaServer/CarpaServer.DocManagement.DocManagementFolderAddService.ajax") {}
        
        
        
        
		public void AddFolder(Carpa.Collections.IHashObject queryParams,
			Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Uses the non-generic Invoke and handler, so, unlike the typed calls elsewhere, no
			// result type is named for onSuccess.
			Invoke("AddFolder",
				new Carpa.Collections.HashObject(new string[]{"queryParams"},new object[]{queryParams}),
				onSuccess,
				null);
		}
    }
}
