/*
 * Proxy for PosUpLoadPicService. Its one call, SaveImg, sends the fileInfo hash under the key
 * "fileInfo" and passes the returned hash to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Pos.Proxy {
    public class PosUpLoadPicServiceProxy : PageServiceProxy {

        public PosUpLoadPicServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosUpLoadPicService.ajax") {
        }

        public void SaveImg(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("SaveImg", new HashObject(new string[] { "fileInfo" }, new object[] { fileInfo }), onSuccess, null);
        }
    }
}
