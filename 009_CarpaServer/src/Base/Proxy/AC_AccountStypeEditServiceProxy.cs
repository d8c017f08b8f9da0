/*
 * Proxy whose single call, SaveAccountStype, sends an etypeid and an stypeid as two named string
 * values and passes the boolean reply to onSuccess.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AC_AccountStypeEditServiceProxy : PageServiceProxy
    {
        public AC_AccountStypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.AC_AccountStypeEditService.ajax")
        {
        }

        public void SaveAccountStype(string etypeid, string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string functionName = "SaveAccountStype";
            string[] propertyNames = new string[] { "etypeid", "stypeid" };
            // Names and values pair by position, so reordering one array without the other would
            // send each id under the other's key.
            object[] propertyValues = new object[] { etypeid, stypeid };
            base.Invoke<bool>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
