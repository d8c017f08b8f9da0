// Written after its form (CommissionQueryForm), its callers (CommissionQueryInputAction, CommissionReportListAction), its twin list actions beside it (SetCommissionRuleAction: input dialog, add/edit/view in a bill page, refresh on close) and the proxy its form's page calls (CommissionQueryServiceProxy); its bills are 提成单 (311, Vch/NewTcBillData).
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.AdvancedCommission.Proxy;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 提成查询（AdvancedCommission/CommissionQuery.gaml）：提成单列表
    /// </summary>
    public class CommissionQueryAction : ReportBasePager<CommissionQueryForm, CommissionQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnAdd.IsEnabled = Limit.LIMIT_INCENTIVEBILL_ADD;
            Form.btnUpdate.IsEnabled = Limit.LIMIT_INCENTIVEBILL_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_INCENTIVEBILL_DEL;
            Form.btnView.IsEnabled = Limit.LIMIT_INCENTIVEBILL_VIEW;
            Form.btnCheck.IsEnabled = Limit.LIMIT_INCENTIVEBILL_PASS;
            Form.RevPass.IsEnabled = Limit.LIMIT_INCENTIVEBILL_UNPASS;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INCENTIVE_COMMISSION_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_COMMISSION_QUERY_PRINT;
        }

        /// <summary>
        /// 查询条件：重新输入后按其刷新
        /// </summary>
        internal void doShow(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionQueryInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject formData = action.Form.SaveData();
                formData.CopyTo(PageParams);
                GridPagerRefresh.doGridPagerRefresh(formData, null, null, Form.grid);
            };
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            doShowBill(sender, e);
        }

        /// <summary>
        /// 查看提成单
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            OpenBill(row, true);
        }

        /// <summary>
        /// 新增提成单
        /// </summary>
        internal void doAddBill(object sender, EventArgs e)
        {
            OpenBill(null, false);
        }

        /// <summary>
        /// 修改提成单
        /// </summary>
        internal void doEditBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选择要修改的单据！");
            OpenBill(row, false);
        }

        private void OpenBill(IHashObject row, bool view)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(NewTcBillDataAction));
            if (row != null)
                action.PageParams["billnumberid"] = row["billnumberid"];
            if (view)
                action.PageParams["ischeck"] = 1;
            action.ExecuteMDI();
            action.Form.Closed += (s, e) => Form.grid.Pager.RefreshPage();
            action.Form.Ok += (s, e) => Form.grid.Pager.RefreshPage();
        }

        /// <summary>
        /// 删除提成单
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选择要删除的单据！");
            Service.Delete(row.GetValue<string>("billnumberid"), row.GetValue<string>("commissionschemeid", ""),
                () => Form.grid.Pager.RefreshPage());
        }

        /// <summary>
        /// 隐藏：按 hide 条件切换后刷新
        /// </summary>
        internal void doHide(object sender, EventArgs e)
        {
            PageParams["hide"] = string.IsNullOrEmpty(PageParams.GetValue<string>("hide", "")) ? "1" : "";
            GridPagerRefresh.doGridPagerRefresh(PageParams, null, null, Form.grid);
        }

        /// <summary>
        /// 过账提成单
        /// </summary>
        internal void doCheck(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            Service.Pass(row.GetValue<string>("billnumberid"), () => Form.grid.Pager.RefreshPage());
        }

        /// <summary>
        /// 反过账提成单：月尾已结存的不能反过账
        /// </summary>
        internal void doRevPass(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            Service.GetIsMonthEnd(row, isMonthEnd =>
            {
                UIUtils.CheckError(isMonthEnd, "已月结存,提成单不能反过账!");
                Service.NoPass(row.GetValue<string>("billnumberid"), () => Form.grid.Pager.RefreshPage());
            });
        }

        /// <summary>
        /// 生成凭证（生成按钮）
        /// </summary>
        internal void doShowLine(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            IHashObject atidObject = new HashObject();
            // 是否检查科目赤字，同 StockTransportCaoGaoAction
            atidObject["checkdeficit"] = SysData.FinanceIsRed == 1 ? (SysData.FinanceIsRedSaveType == 1 ? 2 : 1) : 0;
            Service.doVoucher(row, atidObject, list => Form.grid.Pager.RefreshPage());
        }

        public CommissionQueryAction(CommissionQueryForm form)
            : base(form)
        {
        }

        public CommissionQueryAction()
        {
        }

        protected override CommissionQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionQueryForm>("AdvancedCommission/CommissionQuery.gaml");
        }
    }
}
