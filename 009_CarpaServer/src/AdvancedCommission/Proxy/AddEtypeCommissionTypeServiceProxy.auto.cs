/*
 * Client proxy for the commission-type page service. Each method wraps its arguments in a
 * HashObject keyed by name and passes it, with a remote method name, to the inherited Invoke.
 * DoShow and DoShowEtypeName each come in two forms, one handing the string result to a handler
 * and one returning it.
 */
namespace CarpaServer.AdvancedCommission.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class AddEtypeCommissionTypeServiceProxy : PageServiceProxy
    {
        public AddEtypeCommissionTypeServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.AddEtypeCommissionTypeService.ajax")
        { }
        /// <summary>
        /// The whole obj is nested as one value under the key obj; the handler receives no typed
        /// result.
        /// </summary>
        public void AddandDel(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("AddandDel", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }
        public void DoShow(string parid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("DoShow", new HashObject(new string[] { "parid" }, new object[] { parid }), onSuccess, null);
        }
        public string DoShow(string parid)
        {
            return base.Invoke<string>("DoShow", new HashObject(new string[] { "parid" }, new object[] { parid }));
        }
        public void DoShowEtypeName(string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("DoShowEtypeName", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }), onSuccess, null);
        }
        public string DoShowEtypeName(string etypeid)
        {
            return base.Invoke<string>("DoShowEtypeName", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }));
        }
    }
}
