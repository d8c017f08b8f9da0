/*
 * Client proxy for an area editing service. Each method packs its arguments into a HashObject
 * keyed by parameter name and passes it, with a method-name string, to the inherited Invoke.
 * Overloads that take a WebServiceSucceedEventHandler return nothing and hand the server's result
 * to that callback. The overloads without one return the result directly. The instance holds no
 * state beyond what the base constructor sets up from the service path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AreaEditServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// Every call below goes through the base class built with this path.
        /// </summary>
        public AreaEditServiceProxy() :
            base("CarpaServer/CarpaServer.Base.AreaEditService.ajax")
        {
        }

        /// <summary>
        /// 检验该地区的全名是否重复
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Invoke is given this string, not the C# method name, so renaming the method leaves
            // the remote call unchanged.
            string __methodName = "ExistsFullName";
            // Names and values are paired by index: entry 0 of each array forms the single "obj"
            // entry of the HashObject.
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
        /// <summary>
        /// 同步检验该地区的全名是否重复
        /// </summary>
        /// <param name="obj"></param>
        public string ExistsFullName(IHashObject obj)
        {
            string __methodName = "ExistsFullName";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            // Returns whatever string Invoke yields instead of passing it to a callback.
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }

        public void AddCategory(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "AddCategory";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "Add";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string __methodName = "ExistsUserCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public string ExistsUserCode(IHashObject obj)
        {
            string __methodName = "ExistsUserCode";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "Save";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
