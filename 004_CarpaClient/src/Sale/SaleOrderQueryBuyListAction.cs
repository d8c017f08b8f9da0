/*
 * Paged report of sale-order purchase lines, with export and print gated by permission flags.
 * doQuery opens a condition dialog with notre set to 1. When that dialog confirms, the chosen date
 * range and type name are copied into header labels and the whole condition object is used to
 * refresh the pager. Hovering over a row shows detail tips, and doShowBill opens the selected
 * row's bill in audit mode when the query permission is set.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    public class SaleOrderQueryBuyListAction : ReportBasePager<SaleOrderQueryBuyListForm, SaleOrderQueryBuyListServiceProxy>
    {
        public SaleOrderQueryBuyListAction(SaleOrderQueryBuyListForm form)
            : base(form)
        {
        }

        public SaleOrderQueryBuyListAction()
        {
        }

        protected override SaleOrderQueryBuyListForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderQueryBuyListForm>("Sale/SaleOrderQueryBuyList.gaml");
        }

        public override void Initialize()
        {
            // Index and detail display are switched on before base.Initialize() runs.
            this.CsShowIndex = true;
            this.CsShowDetail = true;
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.SALE_ORDER_BUYQUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.SALE_ORDER_BUYQUERY_PRINT;
        }

        internal void doQuery(object sender, EventArgs e)
        {
            IHashObject filterParam = new HashObject();
            filterParam["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderQueryBuyConditionAction));
            action.PageParams = filterParam;
            action.ExecuteModal();
            // The handler is attached after the ExecuteModal call, and the report refreshes only
            // when the condition form raises Ok.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                // The start date is read without a null check, while a null end date is shown as
                // an empty label. Both use the current culture's short date format.
                this.Form.startdate.Text = data.GetValue<DateTime>("inputstartdate").ToShortDateString();
                this.Form.enddate.Text = data["inputenddate"]==null?"":data.GetValue<DateTime>("inputenddate").ToShortDateString();
                // A missing type name shows as empty text.
                this.Form.stype.Text = data.GetValue<string>("sfullname", "");
                
                // The whole condition object is passed to the pager as its filter.
                this.Form.grid.Pager.Refresh(data);
            };
        }
         public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

         /// <summary>
         /// 查看单据
         /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Returns without any message when no row is selected or the query permission flag is
            // off.
            if (!Limit.LIMIT_SALEORDER_QUERY) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid,0);
        }
        
    }
}
