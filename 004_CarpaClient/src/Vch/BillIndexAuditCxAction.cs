// written after its twins PosAllotApplyBillListAction (shares BillIndexListActionBase) and DraftBillCxAction, its form
// BillIndexAuditCxForm and proxy BillIndexAuditCxServiceProxy; opened by BillIndexAuditInputAction, CreateVoucher used by CouponbillReportShowAction.
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 已审核（过账）单据列表
    /// </summary>
    public class BillIndexAuditCxAction : BillIndexListActionBase<BillIndexAuditCxForm, CarpaServer.Vch.Proxy.BillIndexAuditCxServiceProxy>
    {
        public BillIndexAuditCxAction(BillIndexAuditCxForm form) : base(form) { }
        public BillIndexAuditCxAction() { }

        protected override BillIndexAuditCxForm CreateForm()
        {
            return GamlReader.LoadForm<BillIndexAuditCxForm>("Vch/BillIndexAuditCx.gaml");
        }

        protected override XWGrid Grid { get { return Form.grid; } }
        protected override HiddenField VoucherType { get { return Form.vouchertype; } }
        protected override Run BillRun { get { return Form.bill; } }

        public void doSelAll(object sender, EventArgs e)
        {
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }

        /// <summary>
        /// 单据详情页打开时，选中的单据随表格选择而换
        /// </summary>
        public void DoSelectionChanged(object sender, EventArgs e)
        {
            if (Form.tbControl.SelectedTab != Form.tb2) return;
            setRun(Form.grid.SelectedRowData);
        }

        /// <summary>
        /// 查询条件：打开已审核单据查询条件页，其确定按所录条件重开本列表
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(BillIndexAuditInputAction)).ExecuteModal();
        }

        public void doQueryChecke(object sender, EventArgs e)
        {
            new FilterTraveler("checke").Filter(Form.grid);
        }

        /// <summary>
        /// 将选中单据复制成草稿
        /// </summary>
        public void doCopyBill(object sender, EventArgs e)
        {
            IList selectedItems = Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要复制的单据！");
            string billids = string.Empty;
            foreach (IHashObject item in selectedItems)
                billids += "," + item["billnumberid"].ToString();
            billids = billids.Substring(1);
            WebServiceSucceedEventHandler<int> done = r => new ShowAlertMessage(r, DraftBillCxAction.codes, DraftBillCxAction.names).doShowMessageRefreshPage(0, Form.grid);
            if (Service.IsContainSerial(billids))
                MessageBox.Confirm("选中要复制的单据中存在序列号信息，请确认是否需要复制序列号？", result => Service.CopyBill(billids, result, done));
            else
                Service.CopyBill(billids, false, done);
        }

        public void doModiBill(object sender, EventArgs e)
        {
            doEditBill(sender, e);
        }

        /// <summary>
        /// 财务审核：标记选中单据已财务审核
        /// </summary>
        public void doFinance(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list == null || list.Count <= 0, "请选择单据！");
            Service.UpdateBillCwCheckAll(list, r => refreshList());
        }

        private void refreshList()
        {
            rowIndex = Form.grid.SelectedRowIndex;
            Form.grid.Pager.RefreshPage(() =>
            {
                if (Form.grid.RecordCount > rowIndex)
                    Form.grid.SetSelectedRowIndex(rowIndex, false);
            });
        }
    }
}
