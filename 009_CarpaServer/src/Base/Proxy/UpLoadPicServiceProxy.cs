/*
 * Proxy for an upload service whose six calls all take one fileInfo hash object and return a hash
 * object through the callback. The calls differ only in the method-name string handed to Invoke.
 * None has a returning overload, so results are only seen in onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class UpLoadPicServiceProxy : PageServiceProxy
    {

        public UpLoadPicServiceProxy() :
            base("CarpaServer/CarpaServer.Base.UpLoadPicService.ajax")
        {
        }
        
        /// <summary>
        /// Wraps fileInfo under the key "fileInfo", and this method neither reads nor alters it.
        /// </summary>
        public void SaveInsuranceBill(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveInsuranceBill";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        /// <summary>
        /// SaveImg and the calls after it repeat these steps exactly, differing only in the string
        /// passed as the method name.
        /// </summary>
        public void SaveImg(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveImg";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        /// <summary>
        /// The IHashObject type argument sets what onSuccess receives, so the handler and the
        /// Invoke call must use the same type.
        /// </summary>
        public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveData";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        public void SaveEtypePic(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveEtypePic";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        public void SaveCompanyPic(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveCompanyPic";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        /// <summary>
        /// This is the last of the six upload calls, and like the rest it returns void and relies
        /// on the callback for any result.
        /// </summary>
        public void SaveBtypePic(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "SaveBtypePic";
            string[] __paramNames = new string[] { "fileInfo" };
            object[] __paramValues = new object[] { fileInfo };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
   }
}
