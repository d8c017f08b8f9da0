/*
 * Proxy for one server call, AddBaseInfo, which sends its record under the key Params and offers
 * both a callback form and a blocking form that returns the bool.
 */
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class FrtypeEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FrtypeEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.FrtypeEditService.ajax") { }
        public void AddBaseInfo(IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "AddBaseInfo";
            string[] n = new string[1];
            n[0] = "Params";
            object[] p = new object[1];
            p[0] = Params;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form: same method name and Params key, with the bool returned directly.
        /// </summary>
        public bool AddBaseInfo(IHashObject Params)
        {
            string m = "AddBaseInfo";
            string[] n = new string[1];
            n[0] = "Params";
            object[] p = new object[1];
            p[0] = Params;
            return base.Invoke<bool>(m, new HashObject(n, p));
        }
    }
}
