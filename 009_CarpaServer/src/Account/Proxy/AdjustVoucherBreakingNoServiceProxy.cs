/*
 * Proxy for the AdjustVoucherBreakingNoService. Its doAdjustFlowNo call sends the caller's list
 * under the key "rows" and passes the string reply to onSuccess.
 */
namespace CarpaServer.Account.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class AdjustVoucherBreakingNoServiceProxy : PageServiceProxy
    {
        public AdjustVoucherBreakingNoServiceProxy() : base("CarpaServer/CarpaServer.Account.AdjustVoucherBreakingNoService.ajax")
        {
        }

        public void doAdjustFlowNo(System.Collections.IList rows, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The function name is sent as a plain string, so renaming the C# method leaves what
            // is sent unchanged. Only this string, with its lowercase d, decides the name.
            string functionName = "doAdjustFlowNo";
            string[] propertyNames = new string[] { "rows" };
            object[] propertyValues = new object[] { rows };
            base.Invoke<string>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
