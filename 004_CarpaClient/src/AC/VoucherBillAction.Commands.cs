using System;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using CarpaClient.Common;

namespace CarpaClient.AC
{
    /// <summary>
    /// Handlers that VoucherBillForm wires. The menu commands whose reply handlers this action
    /// holds each send the voucher's id (BillNumberId) to the proxy call of its name and hand the
    /// reply to the handler of the same command.
    /// </summary>
    public partial class VoucherBillAction
    {
        private string CommandBillId
        {
            get { return ((EditControl)Form.BillNumberId).Value.ToString(); }
        }

        /// <summary>复核</summary>
        public void doCheck(object sender, EventArgs e)
        {
            Service.doChecked(CommandBillId, doProduceRevieweDRresults);
        }

        /// <summary>反复核</summary>
        public void doReCheck(object sender, EventArgs e)
        {
            Service.doReChecked(CommandBillId, doProduceReReviewResults);
        }

        /// <summary>记账 (the form's posting item)</summary>
        public void doAudit(object sender, EventArgs e)
        {
            Service.VoucherBatchPass(CommandBillId, doTallyResults);
        }

        /// <summary>反记账 (the form's un-posting item)</summary>
        public void doConvertAudit(object sender, EventArgs e)
        {
            doRedoTallyResults();
        }

        /// <summary>冲凭证: the server first says whether the voucher may be reversed</summary>
        public void doRedWord(object sender, EventArgs e)
        {
            Service.canVoucherRedPass(CommandBillId, doDecreaseVoucherResults);
        }

        /// <summary>作废</summary>
        public void doCanceled(object sender, EventArgs e)
        {
            Service.doCanceled(CommandBillId, doVoidResults);
        }

        /// <summary>反作废</summary>
        public void doReCanceled(object sender, EventArgs e)
        {
            Service.doReCanceled(CommandBillId, doReVoidResults);
        }

        /// <summary>
        /// Another voucher group (VGId) gives the voucher the next flow number of that group, as
        /// SpecialtyUIVoucherBill's VGId_Change does; the number stays while a source bill is shown
        /// and when the server answers -1.
        /// </summary>
        public void doRefreshFlowNoByVgId(object sender, EventArgs e)
        {
            Service.ChangeVgId(
                Convert.ToDateTime(Form.BillDate.Value),
                Convert.ToInt32(Form.VGId.Value),
                Form.Subsite.Value.ToString(),
                Form.VGId.Value.Equals(Form.OriginalVGId.Value),
                delegate(int result)
                {
                    if (PageParams.GetValue<int>("showsourcebill", 0) == 0)
                    {
                        if (result == -1)
                        {
                            return;
                        }
                        Form.FlowNo.Value = result;
                        IsLastOrFirstVoucher(true);
                    }
                });
        }

        /// <summary>
        /// 调用模板: the common-template picker; the template chosen fills the voucher
        /// (Form_GetCommonlySeletcActionHandle).
        /// </summary>
        public void doInvokerTemp(object sender, EventArgs e)
        {
            VoucherCommonlyTempSelectorAction action = CarpaClient.Plug.ObjectFactory.Create<VoucherCommonlyTempSelectorAction>(typeof(VoucherCommonlyTempSelectorAction));
            action.Form.Ok += delegate(object o, System.ComponentModel.CancelEventArgs ce)
            {
                Form_GetCommonlySeletcActionHandle(action);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 定位凭证: the locate page, opened on the voucher's period and branch; the voucher it
        /// finds is shown here.
        /// </summary>
        public void findVoucher(object sender, EventArgs e)
        {
            FindVoucherAction action = CarpaClient.Plug.ObjectFactory.Create<FindVoucherAction>(typeof(FindVoucherAction));
            action.PageParams["fperiod"] = Form.BillFPeriod.Value;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.Form.Ok += delegate(object o, System.ComponentModel.CancelEventArgs ce)
            {
                Form.DataSource = action.ReturnDataSource;
            };
            action.ExecuteModal();
        }
    }
}
