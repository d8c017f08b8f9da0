/*
 * Drives a paged invoice detail report whose behaviour depends on two page parameters: type
 * ("sale" or any other value) and mxtype ("kp" or any other value). Together they pick one of four
 * export permissions and one of four print permissions, while doLoading picks the grid column
 * configuration from type alone. Double-clicking a row opens the selected bill when the viewBill
 * switch is on, and hovering over a row shows a tip.
 */
using System;
using System.Windows;
using CarpaServer.Invoice;
using CarpaServer.Invoice.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;
namespace CarpaClient.Invoice
{
    public class InVoiceKpTjMxQueryBaseAction : ReportBasePager<InVoiceKpTjMxQueryBaseForm, InVoiceKpTjMxQueryBaseServiceProxy>
    {

        public override void Initialize()
    {
        base.Initialize();

       
        // Ties the print panel's visibility to that of the print button, as judged by AppUtils.
        Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);
    }


        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns>是否选择</returns>
        public override bool ExportLimit()
    {
            // Any type other than "sale" takes the purchase branch; for example, type "buy" with
            // mxtype "kp" returns the buy-bill export permission.
            string type = PageParams["type"].ToString();
            if (type == "sale")
            {
                if (PageParams["mxtype"].ToString() == "kp") return Limit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT;
                else return Limit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT;

            }
            else
            {
                if (PageParams["mxtype"].ToString() == "kp") return Limit.LIMIT_INVOICE_BUYBILLQUERY_EXPORT;
                else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_EXPORT;
            }


    }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool PrintLimit()
    {
            // Same four-way choice as ExportLimit, but returning print permissions.
            string type = PageParams["type"].ToString();
            if (type == "sale")
            {
                if (PageParams["mxtype"].ToString() == "kp") return Limit.LIMIT_INVOICE_SALEBILLQUERY_PRINT;
                else return Limit.LIMIT_INVOICE_SALEMONEYQUERY_PRINT;

            }
            else
            {
                if (PageParams["mxtype"].ToString() == "kp") return Limit.LIMIT_INVOICE_BUYBILLQUERY_PRINT;
                else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_PRINT;
            }
    }


        public void doShowBill(object sender, EventArgs e)
    {
        // Convert.ToBoolean returns false for null, so an unset viewBill also blocks opening the
        // bill.
        if (!Convert.ToBoolean(Form.viewBill.Value)) return;
        // Opens the selected row's bill in the AuditBill display model.
        new CarpaClient.ShowBillTraveler(CarpaClient.EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
    }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
    {
        new CarpaClient.SetTipCustomerTraveler("鼠标双击查看发票").SetTipCustomer(sender, e);
    }
        public void doLoading(object sender, EventArgs e)
        {
            string type = PageParams["type"].ToString();
            // Grid configuration 2 is used for "sale" and 1 for every other type, and the value is
            // applied to the grid when it loads.
            int mode = 1;
            if (type == "sale")
            {
                mode = 2;
            }

            ((XWGrid)Form.grid).ConfigID = mode;
        }
        public InVoiceKpTjMxQueryBaseAction(InVoiceKpTjMxQueryBaseForm form) : base(form) { }
        public InVoiceKpTjMxQueryBaseAction() { }

        protected override InVoiceKpTjMxQueryBaseForm CreateForm()
        {
            return (InVoiceKpTjMxQueryBaseForm)GamlReader.LoadForm<InVoiceKpTjMxQueryBaseForm>("Invoice/InVoiceKpTjMxQueryBase.gaml");
        }
    }
}
