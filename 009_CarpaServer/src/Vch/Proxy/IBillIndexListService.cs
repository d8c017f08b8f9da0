// written: the calls that BillIndexListActionBase (004) makes, which BillIndexAuditCxServiceProxy and
// PosAllotApplyBillListServiceProxy both declare alike, so the two list actions share one base.
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public interface IBillIndexListService
    {
        IList AutoFinishTemplate(IHashObject data);
        void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess);
        bool CanBeRedWord(string billnumberid);
        int CheckAduditingBillSerial(string billtype, string billnumberid);
        bool CheckBillIsBeCalled(int billtype, string billnumberid);
        bool CheckBillIsCouponUsed(int billtype, string billnumberid);
        bool CheckCapitalBill(string billids);
        bool CheckOnlyHasCostBill(string billids);
        void CheckWdOrder(string billnumberid, int flag);
        IHashObject ConfirmCapitalTransfer(string billnumerId);
        void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        string DoRemoveRedBillExits(string ids);
        void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess);
        bool HasCreateVoucher(int billnumberid);
        bool JSCanBeRedWord(string billnumberid, string billtype);
        void PrintCount(string billnumberids, WebServiceSucceedEventHandler<IList> onSuccess);
        IHashObject ValidModifyBill(IHashObject bill);
        IHashObject doDeletedVoucher(string billIds);
        void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess);
    }
}
