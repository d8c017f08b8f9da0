/*
 * Proxy for the BaseCustomSettingService. Its SaveCustom, in callback and returning forms, sends a
 * list together with a boolean under the keys "data" and "Flag" and yields a string reply.
 */
namespace CarpaServer.Base.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class BaseCustomSettingServiceProxy : PageServiceProxy
    {
        public BaseCustomSettingServiceProxy() : base("CarpaServer/CarpaServer.Base.BaseCustomSettingService.ajax")
        {
        }

        public void SaveCustom(System.Collections.IList data, bool Flag, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string functionName = "SaveCustom";
            // The key is "Flag" with a capital F, as the parameter is written. What is sent is
            // this key string, not the C# parameter name, so renaming the parameter alone changes
            // nothing on the wire.
            string[] propertyNames = new string[] { "data", "Flag" };
            object[] propertyValues = new object[] { data, Flag };
            base.Invoke<string>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public string SaveCustom(System.Collections.IList data, bool Flag)
        {
            string functionName = "SaveCustom";
            string[] propertyNames = new string[] { "data", "Flag" };
            object[] propertyValues = new object[] { data, Flag };
            return base.Invoke<string>(functionName, new HashObject(propertyNames, propertyValues));
        }
    }
}
