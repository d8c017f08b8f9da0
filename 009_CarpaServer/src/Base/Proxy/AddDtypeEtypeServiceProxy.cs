/*
 * Sends four values through Add to the AddDtypeEtypeService ajax endpoint.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AddDtypeEtypeServiceProxy : PageServiceProxy {
        public AddDtypeEtypeServiceProxy() : base("CarpaServer/CarpaServer.Base.AddDtypeEtypeService.ajax") {
        }

        /// <summary>
        /// This uses the non-generic Invoke and callback, so no typed result is handed back. The
        /// int type is boxed into the object array alongside the three strings.
        /// </summary>
        public void Add(string dtypeid, string etypeid, string billnumberids, int type, WebServiceSucceedEventHandler onSuccess) {
            string[] names = new string[] { "dtypeid", "etypeid", "billnumberids", "type" };
            object[] args = new object[] { dtypeid, etypeid, billnumberids, type };
            base.Invoke("Add", new HashObject(names, args), onSuccess, null);
        }
    }
}
