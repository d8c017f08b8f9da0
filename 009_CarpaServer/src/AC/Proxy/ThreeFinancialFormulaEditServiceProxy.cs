/*
 * Proxies the remote ThreeFinancialFormulaEditService. GetFormula, GetTreeList and doSaveFormula
 * are offered only with onSuccess handlers typed to IHashObject, and each sends one argument in a
 * HashObject.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class ThreeFinancialFormulaEditServiceProxy : PageServiceProxy
    {
        public ThreeFinancialFormulaEditServiceProxy()
            : base("CarpaServer/CarpaServer.AC.ThreeFinancialFormulaEditService.ajax")
        {
        }

        public void GetFormula(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke("GetFormula", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public void GetTreeList(int reportType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // reportType is sent as a boxed int under the key reportType, and it is the only
            // numeric argument in this class.
            this.Invoke("GetTreeList", new HashObject(new string[] { "reportType" }, new object[] { reportType }), onSuccess);
        }

        public void doSaveFormula(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Same shape as GetFormula, but it names the doSaveFormula operation.
            this.Invoke("doSaveFormula", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }
    }
}
