using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.UploadImageService, as the client page that uses it calls it.
    /// </summary>
    public class UploadImageServiceProxy : PageServiceProxy
    {
        public UploadImageServiceProxy() : base("CarpaServer/CarpaServer.Base.UploadImageService.ajax") { }

        public void SaveFile(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveFile", new HashObject(new string[] {"fileInfo"}, fileInfo), onSuccess);
        }

        public void CreateCompressFile(IHashObject fileInfo, byte[] data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("CreateCompressFile", new HashObject(new string[] {"fileInfo", "data"}, new object[] {fileInfo, data}), onSuccess);
        }

        public void DeleteFile(IHashObject fileInfo, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("DeleteFile", new HashObject(new string[] {"fileInfo"}, fileInfo), onSuccess);
        }
    }
}
