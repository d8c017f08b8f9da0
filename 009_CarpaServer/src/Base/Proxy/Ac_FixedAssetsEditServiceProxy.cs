/*
 * Proxy for the Ac_FixedAssetsEditService. Save and GetAccountIdentity both send a caller-built
 * hash object under the key "data" and receive a hash object back. Save exists only in callback
 * form. GetAccountIdentity also has a returning form that gives base Invoke's result directly.
 */
namespace CarpaServer.Base.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class Ac_FixedAssetsEditServiceProxy : PageServiceProxy
    {
        public Ac_FixedAssetsEditServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_FixedAssetsEditService.ajax")
        {
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "Save";
            string[] propertyNames = new string[] { "data" };
            object[] propertyValues = new object[] { data };
            // No type argument is written here. It is taken from onSuccess, which is typed for
            // IHashObject, as in GetAccountIdentity below.
            base.Invoke(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public void GetAccountIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "GetAccountIdentity";
            string[] propertyNames = new string[] { "data" };
            object[] propertyValues = new object[] { data };
            base.Invoke(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        public IHashObject GetAccountIdentity(IHashObject data)
        {
            string functionName = "GetAccountIdentity";
            string[] propertyNames = new string[] { "data" };
            object[] propertyValues = new object[] { data };
            return base.Invoke<IHashObject>(functionName, new HashObject(propertyNames, propertyValues));
        }
    }
}
