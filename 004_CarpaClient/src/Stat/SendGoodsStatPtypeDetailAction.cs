/*
 * Runs a paged report grid of sent-goods statistics by product. It shows the date range taken from
 * the page parameters and masks the cost columns when the user lacks cost-price rights. Export and
 * print are allowed by per-report rights. Opening a bill first checks the view right for its bill
 * type. The bill-type picker opens a modal dialog, and its OK handler writes the chosen types into
 * the grid's pager query and refreshes it. Several of the grid event handlers are left empty.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Stock;
using CarpaServer.Common.Proxy;
using CarpaServer.Stat.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
 

namespace CarpaClient.Stat
{
    public class SendGoodsStatPtypeDetailAction:ReportBasePager<SendGoodsStatPtypeDetailForm, SendGoodsStatPtypeDetailServiceProxy>
    {
        public SendGoodsStatPtypeDetailAction(SendGoodsStatPtypeDetailForm form)
            : base(form)
        {
        }

        public SendGoodsStatPtypeDetailAction()
        {
        }

        protected override SendGoodsStatPtypeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatPtypeDetailForm>("Stat/SendGoodsStatPtypeDetail.gaml");
        }

        public override void Initialize()
        {            
            base.Initialize();
            // Builds a label of the form "(start至end)"; a missing date key is read as an empty
            // string, so the label can read "(至)".
            this.Form.lbldata.Text = "(" + base.PageParams.GetValue<string>("startDate", "") +
                                                         "至" +
                                                         base.PageParams.GetValue<string>("endDate", "") + ")";
           // Masking is applied once during initialization, so it reflects the rights held at that
           // moment.
           LimitSet();
        }

        public void LimitSet()
        {
            // Without cost-price rights each of the three cost columns gets "****" as its
            // replacement text; with the right the replacement text is set to an empty string.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicecosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }


        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
        }

        internal void doShowBill(object sender, EventArgs e)
        {


            #region 原始单据查看权限
            // Only the selected row is checked; with no selection the rights check is skipped and
            // ShowBill is still called.
            IHashObject ro = Form.grid.SelectedRowData;
            if (ro != null)
            {
                string Bill = ro["billtype"].ToString();
                // 402 and 403 are the two bill types this report offers in doBillType; other types
                // reach ShowBill without a rights check here.
                if (Bill == "402")
                {
                    // A missing right calls CheckError with a true condition and a message naming
                    // the bill kind.
                    if (!Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据[发出商品出库单]的权限！");
                }
                if (Bill == "403")
                {
                    if (!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY) UIUtils.CheckError(true, "您没有查看该原始单据[发出商品退货单]的权限！");
                }

            }
            #endregion


            // Opens the grid's selected bill in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
            
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
        }
       
        //筛选
        internal void doFilter(object sender, EventArgs e)
        {
            // The "checke" key and the grid are handed to the filter helper.
            new FilterTraveler("checke").FilterChecke(Form.grid);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
        }


        internal void doBillType(object sender, EventArgs e)
        {
            string bill = string.Empty, billName = string.Empty;

            // The current billType is read from the pager query so the dialog can show which types
            // are already selected.
            IHashObject data = Form.GetControl<DataGrid>("grid").Pager.QueryParams;
            string selectBillType = data.GetValue<string>("billType");
            // Codes and display names are passed as parallel comma-separated lists, in the same
            // order.
            bill = "402,403";
            billName = "发出商品出库单,发出商品退货单";

            PageAction popupAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));
            popupAction.PageParams["billType"] = bill;
            popupAction.PageParams["billName"] = billName;
            popupAction.PageParams["selectBillType"] = selectBillType;
            popupAction.ExecuteModal();
            Form popup = popupAction.Form;
            popup.Ok += (i, j) =>
            {
                // The grid's current query parameters, with billType updated, are passed to the pager refresh.
                IHashObject pager = Form.GetControl<DataGrid>("grid").Pager.QueryParams;
               
                // The chosen types come back through the popup's PageParams and replace only the
                // billType entry of the existing query.
                pager["billType"] = popup.PageParams.GetValue<string>("billType");
                Form.GetControl<DataGrid>("grid").Pager.Refresh(pager);
            };
        }
    }
}
