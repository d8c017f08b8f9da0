/*
 * Client proxy for an organization edit page that saves data and lists, deletes or checks for an
 * image, each through the inherited Invoke. SaveData sends one hash object and gets an int through
 * the callback. The image calls send no arguments and come both as callback overloads and as
 * returning overloads.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class CorpEditServiceProxy : PageServiceProxy
    {

        public CorpEditServiceProxy() :
            base("CarpaServer/CarpaServer.Common.CorpEditService.ajax")
        {
        }

        /// <summary>
        /// 保存机构信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string __methodName = "SaveData";
            string[] __paramNames = new string[] { "data" };
            object[] __paramValues = new object[] { data };

            // The int result reaches onSuccess, and this proxy does not interpret it.
            Invoke<int>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        
        public void GetImgList(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string __methodName = "GetImgList";
            // Empty name and value arrays still produce a HashObject, so Invoke receives a
            // parameter object even though the call takes none.
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            Invoke<System.Collections.IList>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns the list directly, and its element type is not fixed by this proxy, since IList
        /// is untyped.
        /// </summary>
        public System.Collections.IList GetImgList() {
            string __methodName = "GetImgList";
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            return Invoke<System.Collections.IList>(__methodName, new HashObject(__paramNames, __paramValues));
        }
        
        public void DelImg(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string __methodName = "DelImg";
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// DelImg sends no id or other argument, so nothing from the caller identifies an image.
        /// </summary>
        public IHashObject DelImg() {
            string __methodName = "DelImg";
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            return Invoke<IHashObject>(__methodName, new HashObject(__paramNames, __paramValues));
        }

        public void IsExistImage(WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "IsExistImage";
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns the bool from Invoke directly for callers that need the answer before
        /// continuing.
        /// </summary>
        public bool IsExistImage() {
            string __methodName = "IsExistImage";
            string[] __paramNames = new string[] {  };
            object[] __paramValues = new object[] {  };
            return Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues));
        }

    }
}
