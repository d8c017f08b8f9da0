/*
 * Proxy for the bank statement detail service. The settlement check and the delete each send an
 * integer id and report an int result through a callback.
 */
namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 银行明细
    /// </summary>
    public class TEBankStatementDetailServiceProxy : Carpa.Net.PageServiceProxy
    {


        public TEBankStatementDetailServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEBankStatementDetailService.ajax") {}

        /// <summary>
        /// 核销
        /// </summary>
        public void doCheckSettlement(int id, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The id is sent as an int under the key id, with doCheckSettlement as the remote
            // method name.
            var m = "doCheckSettlement";
            var p = new string[] { "id" };
            var v = new object[] { id };

            Invoke<int>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void doDelete(int id, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Same request shape as doCheckSettlement; only the method name differs.
            var m = "doDelete";
            var p = new string[] { "id" };
            var v = new object[] { id };

            Invoke<int>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
