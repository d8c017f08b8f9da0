// Written after the save callback of SaveToSettle (its three branches) and the twins' save callbacks (BillPosFullPromoAction, BillPosCombPromoAction, BillPromoAction: lines saved under the header's code, then the conflict check) and this page's reload after a find (LoadBillData, InitGridFields, LoadUpPromoDly, LoadDownPromoDly).
namespace CarpaClient.Bill.OtherBill
{
    using Carpa.Collections;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using Galbenia.Windows.Common;
    using System;

    public partial class BillPosGiftPromoAction
    {
        // What SaveToSettle was asked for, read by the steps its save callback runs.
        private bool closeOnSaved;
        private bool auditOnSaved;

        /// <summary>
        /// A save that keeps the page open: the bill's business (buy rows, gifts, store and member
        /// scope) is added under the saved header, then the audit that asked for the save goes on,
        /// or the saved bill is reloaded.
        /// </summary>
        private void AddBusiness()
        {
            this.SaveBusiness();
            if (this.auditOnSaved)
            {
                this.DoAuditClick(base.Form.Audit, new EventArgs());
            }
            else
            {
                UIUtils.ShowMessage("单据保存成功！");
                this.billOpenState = BillOpenState.BillEdit;
                this.FormRetralate(this.vchcode);
            }
        }

        /// <summary>
        /// 存储单据生成促销信息: the lines are saved under the saved header and checked against the
        /// other promotions; then the page closes or reloads the bill as the plain save does.
        /// </summary>
        private void GenPromotion()
        {
            this.SaveBusiness();
            UIUtils.ShowMessage("单据保存成功！");
            if (this.closeOnSaved) { base.Form.Close(); }
            else
            {
                this.billOpenState = BillOpenState.BillEdit;
                this.FormRetralate(this.vchcode);
            }
        }

        /// <summary>
        /// Reloads the bill of the given code into the page (header, grid columns, buy rows, gifts).
        /// </summary>
        private void FormRetralate(int vchcode)
        {
            this.vchcode = vchcode;
            this.isCallend = false;
            this.LoadBillData();
            this.InitGridFields();
            this.LoadUpPromoDly();
            this.LoadDownPromoDly();
        }

        // SaveDetail under the saved code, then CheckPosPromoConflict with the same deal GUID, as
        // BillPosFullPromoAction's save callback does; PromoType 2 as the header save sends.
        private void SaveBusiness()
        {
            string dealGUID = Guid.NewGuid().ToString();
            this.SaveDetail(this.vchcode, dealGUID);
            IHashObject inrow = new HashObject();
            inrow["DealGUID"] = dealGUID;
            inrow["Vchcode"] = this.vchcode;
            inrow["VchcodeTemp"] = this.vchcode;
            inrow["PromoType"] = 2;
            inrow["szString"] = string.Empty;
            IHashObject ret = Service.CheckPosPromoConflict(inrow);
            int result = ret.GetValue<int>("result", 0);
            if (result < 0)
            {
                UIUtils.CheckError(result == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
                UIUtils.CheckError(result == -3, "该促销单不存在或已经被删除，不能再对该单据的修改进行保存！");
                UIUtils.CheckError(true, ret.GetValue<string>("@szstring"), string.Empty);
            }
        }
    }
}
