/*
 * Client proxy for the CarpaServer.Account.DePartFeeRptService ajax address. GetSonBranchId has a
 * callback overload that passes null as the last argument to Invoke, and a blocking overload that
 * returns the string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class DePartFeeRptServiceProxy:PageServiceProxy
    {
        public DePartFeeRptServiceProxy() : base("CarpaServer/CarpaServer.Account.DePartFeeRptService.ajax") { }

        public void GetSonBranchId(string BranchId, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetSonBranchId", new HashObject(new string[] { "BranchId" }, new object[] { BranchId }), onSuccess, null);
        }

        public string GetSonBranchId(string BranchId)
        {
            return Invoke<string>("GetSonBranchId", new HashObject(new string[] { "BranchId" }, new object[] { BranchId }));
        }
    }
}
