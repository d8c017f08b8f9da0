/*
 * Targets the QP Repair BespokeRepairService ajax path. DelBill sends a single string,
 * strBillNumberIdList, under a key of the same name and passes the int result to onSuccess.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class BespokeRepairServiceProxy : PageServiceProxy
    {
        public BespokeRepairServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.BespokeRepairService.ajax")
        {
        }

        public void DelBill(string strBillNumberIdList, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("DelBill", new HashObject(new string[] { "strBillNumberIdList" }, new object[] { strBillNumberIdList }), onSuccess, null);
        }

    }
}
