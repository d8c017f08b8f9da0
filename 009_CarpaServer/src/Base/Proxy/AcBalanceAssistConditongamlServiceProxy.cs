/*
 * Proxy offering IsSelfVerify in two forms, both sending one stypeid string under the key
 * "stypeid" and getting a boolean back. The callback form hands the result to onSuccess. The
 * returning form gives back base Invoke's result directly.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AcBalanceAssistConditongamlServiceProxy : PageServiceProxy
    {
        public AcBalanceAssistConditongamlServiceProxy() : base("CarpaServer/CarpaServer.Base.AcBalanceAssistConditongamlService.ajax")
        {
        }

        public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string functionName = "IsSelfVerify";
            string[] propertyNames = new string[] { "stypeid" };
            object[] propertyValues = new object[] { stypeid };
            base.Invoke<bool>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }

        /// <summary>
        /// This overload spells out its function name and key on its own, so both overloads must be
        /// edited together to keep them sending the same request.
        /// </summary>
        public bool IsSelfVerify(string stypeid)
        {
            string functionName = "IsSelfVerify";
            string[] propertyNames = new string[] { "stypeid" };
            object[] propertyValues = new object[] { stypeid };
            return base.Invoke<bool>(functionName, new HashObject(propertyNames, propertyValues));
        }
    }
}
