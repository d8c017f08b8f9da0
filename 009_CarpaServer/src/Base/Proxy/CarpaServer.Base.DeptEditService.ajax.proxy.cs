/*
 * Client proxy for the DeptEditService ajax path. Every method sends a single IHashObject under
 * the key "obj" and names the remote method by a string, so a renamed server method fails only at
 * run time. ExistsFullName and ExistsUserCode come in two forms: one hands the String reply to
 * onSuccess, and the other returns it directly. AddCategory, Add and Save exist only in the
 * callback form and report a Boolean.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class DeptEditServiceProxy : PageServiceProxy
    {
        public DeptEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.DeptEditService.ajax")
        {
        }
        /// <summary>
        /// Callback form: the String reply reaches the caller only through onSuccess, and null is
        /// passed as the last Invoke argument.
        /// </summary>
        public void ExistsFullName(
            IHashObject obj,
            WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The key "obj" must match the parameter name the server method expects, because the
            // values array is paired with the keys array by position.
            Invoke(
                "ExistsFullName",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Sends the same request as the callback overload above, but the String reply is the
        /// return value of Invoke&lt;String&gt;.
        /// </summary>
        public String ExistsFullName(
            IHashObject obj)
        {
            return Invoke<String>(
                "ExistsFullName",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }));
        }
        /// <summary>
        /// AddCategory, Add and Save build the same one-key HashObject, so they differ only in the
        /// method-name string.
        /// </summary>
        public void AddCategory(
            IHashObject obj,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "AddCategory",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
        public void Add(
            IHashObject obj,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "Add",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
        public void ExistsUserCode(
            IHashObject obj,
            WebServiceSucceedEventHandler<String> onSuccess)
        {
            Invoke(
                "ExistsUserCode",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
        public String ExistsUserCode(
            IHashObject obj)
        {
            return Invoke<String>(
                "ExistsUserCode",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }));
        }
        public void Save(
            IHashObject obj,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "Save",
                new HashObject(
                    new String[] { "obj" },
                    new Object[] { obj }),
                onSuccess,
                null);
        }
    }
}
