/*
 * Client proxy for the UFOPageService ajax path with two callback-based calls. SetParameters sends
 * one hash object and reports completion with no value. GetOpenFileData sends no parameters and
 * delivers an IHashObject.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.UFO.Proxy
{
    public class UFOPageServiceProxy : PageServiceProxy
    {
        public UFOPageServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFOPageService.ajax")
        {
        }
        public void SetParameters(IHashObject param, WebServiceSucceedEventHandler onSuccess)
        {
            string operationName = "SetParameters";
            string[] paraNames = new string[] { "param" };
            object[] paraValues = new object[] { param };

            Invoke(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
        public void GetOpenFileData(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string operationName = "GetOpenFileData";

            // An empty HashObject is still passed, because Invoke takes a parameter object even
            // when the operation needs none.
            Invoke<IHashObject>(operationName, new HashObject(), onSuccess, null);
        }
    }
}
