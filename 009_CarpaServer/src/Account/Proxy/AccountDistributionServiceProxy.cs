/*
 * Wraps three calls on the account distribution service. Each one packs its arguments into a
 * HashObject built from a names array and a values array paired by position. It then passes the
 * function name, that object and onSuccess to the base Invoke, with null as the last argument.
 * GetSType forwards its hash object whole. GetAtype and DistributeAtype instead read chosen keys
 * from the caller's object and send them as separate named values, so the caller must fill those
 * keys first.
 */
namespace CarpaServer.Account.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class AccountDistributionServiceProxy : PageServiceProxy
    {
        public AccountDistributionServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountDistributionService.ajax")
        {
        }

        /// <summary>
        /// GetSType sends its argument under the name "par"; the server's GetSType reads none.
        /// </summary>
        public void GetSType(IHashObject par, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "GetSType";
            string[] propertyNames = new string[] { "par" };
            object[] propertyValues = new object[] { par };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void GetAtype(IHashObject par, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string functionName = "GetAtype";
            // The server's GetAtype(showDistributed, stypeid), taken out of par.
            string[] propertyNames = new string[] { "showDistributed", "stypeid" };
            // par is indexed directly, so a null par throws NullReferenceException here, before
            // Invoke is reached. The values are read once, when the call is made.
            object[] propertyValues = new object[] { par["showDistributed"], par["stypeid"] };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        /// <summary>
        /// The server's DistributeAtype(isDist, stypeid, atypeid), taken out of param.
        /// </summary>
        public void DistributeAtype(IHashObject param, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string functionName = "DistributeAtype";
            string[] propertyNames = new string[] { "isDist", "stypeid", "atypeid" };
            // As in GetAtype, a null param throws here, before any call to Invoke.
            object[] propertyValues = new object[] { param["isDist"], param["stypeid"], param["atypeid"] };
            base.Invoke<bool>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
