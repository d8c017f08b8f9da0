/*
 * Shows a paged report of sale order bills for a combination query. Initialize sets the
 * CsShowIndex and CsShowDetail flags, runs the base setup and then fills the period and branch
 * labels from the page parameters. doQuery reopens the input dialog and, on Ok, relabels the
 * header and reloads the grid with the dialog's saved values. Row hover shows a detail tip, and
 * doShowBill opens the selected order in audit view.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Vch.Combination;
using Carpa.Net;
using System;
using CarpaClient.Plug;
using CarpaServer.Vch.Combination.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

namespace CarpaClient.Vch.Combination
{
    public class CombinationQueryTypeSaleOrderBillAction : ReportBasePager<CombinationQueryTypeSaleOrderBillForm, CombinationQueryTypeSaleOrderBillServiceProxy>
    {
        /// <summary>
        /// 重载初始化方法 
        /// </summary>
        public override void Initialize()
        {
            // The two flags are set before base.Initialize, so they already hold true while the
            // base setup runs.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Init();
        }

        /// <summary>
        /// 导出权限声明
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COMBINATION_SALEORDERBILL_EXPORT;
        }
        /// <summary>
        /// 打印权限声明
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COMBINATION_SALEORDERBILL_PRINT;
        }

        private void Init()
        {
            // PageParams must contain startdate, enddate and sfullname. An empty sfullname shows
            // the default branch-scope text instead.
            this.Form.startdate.Text = PageParams["startdate"].ToString();
            this.Form.enddate.Text = PageParams["enddate"].ToString();
            this.Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 查询处理
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            // This local PageParams hides the page's own parameters and is passed to the input
            // dialog with notre set to 1.
            IHashObject PageParams = new HashObject();
            PageParams["notre"] = 1;

            var action = ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeSaleOrderBillInputAction));
            action.PageParams = PageParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                // The labels are rewritten as short dates, and the whole saved dialog data becomes
                // the grid's new query.
                this.Form.startdate.Text = data.GetValue<DateTime>("inputstartdate").ToShortDateString();
                this.Form.enddate.Text = data.GetValue<DateTime>("inputenddate").ToShortDateString();
                this.Form.stype.Text = data.GetValue<string>("sfullname", "");
                this.Form.grid.Pager.Refresh(data);
            };
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// 显示选中行的销售订单
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null) return;

            // Opens nothing unless a row is selected and the user has the sale order query
            // permission. The bill opens in AuditBill mode from the grid.
            if (!Limit.LIMIT_SALEORDER_QUERY) return;
            var showBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);

            showBillTraveler.ShowBill(this.Form.grid as XWGrid, 0);
        }

        public CombinationQueryTypeSaleOrderBillAction(CombinationQueryTypeSaleOrderBillForm form) : base(form)
        {
        }

        public CombinationQueryTypeSaleOrderBillAction()
        {
        }

        protected override CombinationQueryTypeSaleOrderBillForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationQueryTypeSaleOrderBillForm>("Vch/Combination/CombinationQueryTypeSaleOrderBill.gaml");
        }
    }
}
