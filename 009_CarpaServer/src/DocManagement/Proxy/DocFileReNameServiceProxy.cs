/*
 * Proxy for the DocFileReNameService ajax endpoint. It sends a caller-built data object to the
 * server's FileReName action.
 */
namespace CarpaServer.DocManagement.Proxy
{
    using Carpa.Net;
	using Carpa;
	using Carpa.Collections;

    public class DocFileReNameServiceProxy:PageServiceProxy
    {
        public DocFileReNameServiceProxy(): base("CarpaServer/CarpaServer.DocManagement.DocFileReNameService.ajax")
        {
                
        }
    
        public void FileReName(IHashObject data,WebServiceSucceedEventHandler onSuccess)
        {

            // The whole data object travels under the key "data", and no failure handler is given.
            base.Invoke("FileReName",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data}),onSuccess,(WebServiceFailedEventHandler)null);
        }
    
    }
} 
