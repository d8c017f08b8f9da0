/*
 * Points the base page proxy at its .ajax address. BatchCreatBills sends one data object and
 * CleanData sends none, and both report an int through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.BillCenter.Proxy
{
    /// <summary>
    /// 批量生成单据
    /// </summary>
    public class BatchCreatBillsServiceProxy : PageServiceProxy
    {
        public BatchCreatBillsServiceProxy()
            : base("CarpaServer/CarpaServer.BillCenter.BatchCreatBillsService.ajax")
        {
        }

        public void BatchCreatBills(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("BatchCreatBills", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

        public void CleanData(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // An empty HashObject is passed because this call takes no arguments.
            base.Invoke<int>("CleanData", new HashObject(), onSuccess, null);
        }
    }
}
