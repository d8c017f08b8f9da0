/*
 * Proxy for the print record service. selectRecord sends a bill type, a bill number id and a bill
 * state, and it gets an int back through the callback.
 */
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 打印记录。当打印的时候，记录公司，单据类型，单据编号，打印次数
    /// </summary>
    public class PrintRecordServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PrintRecordServiceProxy() : base("CarpaServer/CarpaServer.Service.PrintRecordService.ajax") {}

        /// <summary>
        /// 返回打印次数
        /// </summary>
        public void selectRecord(string inBilltype, string inBillnumberid, string inBillState, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            var m = "selectRecord";
            // Names and values sit at matching positions, so reordering a name means reordering
            // its value as well.
            var p = new string[] {  "inBilltype", "inBillnumberid", "inBillState" };
            var v = new object[] { inBilltype, inBillnumberid, inBillState};

            Invoke<int>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
