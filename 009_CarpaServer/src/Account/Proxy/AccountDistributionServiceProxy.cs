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
        /// GetSType and GetAtype both send their argument under the name "par".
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
            string[] propertyNames = new string[] { "par" };
            object[] propertyValues = new object[] { par };
            base.Invoke<System.Collections.IList>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        /// <summary>
        /// This call uses the key "param", not "par" like the two calls above it.
        /// </summary>
        public void DistributeAtype(IHashObject param, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string functionName = "DistributeAtype";
            string[] propertyNames = new string[] { "param" };
            object[] propertyValues = new object[] { param };
            base.Invoke<bool>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
