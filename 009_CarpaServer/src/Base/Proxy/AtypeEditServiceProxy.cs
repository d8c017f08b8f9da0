/*
 * Client proxy for an account-type edit service. It offers duplicate checks, add and save calls,
 * and CheckSystemAtype, which sends a parent id string instead of a hash object. Every method
 * builds a HashObject from parallel name and value arrays and passes it, with a method-name
 * string, to the inherited Invoke. Callback overloads return nothing and hand the result to the
 * handler, while the plain overloads return it to the caller.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AtypeEditServiceProxy : PageServiceProxy
    {

        public AtypeEditServiceProxy() :
            base("CarpaServer/CarpaServer.Base.AtypeEditService.ajax")
        {
        }

        /// <summary>
        /// The result arrives as a string in the callback, and this proxy places no meaning on its
        /// value.
        /// </summary>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string __methodName = "ExistsFullName";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Sends the same request as the callback overload, but the string comes back as the return
        /// value.
        /// </summary>
        public string ExistsFullName(IHashObject obj)
        {
            string __methodName = "ExistsFullName";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            return Invoke<string>(__methodName, new HashObject(__paramNames, __paramValues));
        }

        /// <summary>
        /// AddCategory has no returning overload, so its outcome is only visible through onSuccess.
        /// </summary>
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

        /// <summary>
        /// These two overloads are the only ones here that take a plain string, stored under the
        /// key "parid" as given.
        /// </summary>
        public void CheckSystemAtype(string parid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "CheckSystemAtype";
            string[] __paramNames = new string[] { "parid" };
            object[] __paramValues = new object[] { parid };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        /// <summary>
        /// Returns the bool from Invoke directly, so callers can branch on it without a handler.
        /// </summary>
        public bool CheckSystemAtype(string parid)
        {
            string __methodName = "CheckSystemAtype";
            string[] __paramNames = new string[] { "parid" };
            object[] __paramValues = new object[] { parid };
            return Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues));
        }

        /// <summary>
        /// Save and Add share the same shape, one "obj" entry and a bool result through the
        /// callback, and only the method-name string differs.
        /// </summary>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string __methodName = "Save";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
