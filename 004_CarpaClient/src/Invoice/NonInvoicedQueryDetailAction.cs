/*
 * Shows a paged detail report whose print and export rights depend on whether the page parameter
 * type is "sale". Initialize sets the branch label and shows the branch field and stypeid column
 * only when SysData.IfSType is on. doInput reopens the condition input page with the current type,
 * inputtype and typeflag. Double-clicking a row opens the source bill after a view-right check.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Invoice.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Invoice
{
    public class NonInvoicedQueryDetailAction : ReportBasePager<NonInvoicedQueryDetailForm,NonInvoicedQueryDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname shows the fixed text for all managed branches instead. The key
            // must be present, because ToString on a null value throws.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;

            Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);

        }

        //打印控制权限
        public override bool PrintLimit()
        {
            string type = PageParams["type"].ToString();
            // Any type other than "sale", including an unexpected value, falls back to the
            // purchase print right; ExportLimit below uses the same rule for the export rights.
            if (type == "sale") return Limit.LIMIT_SALE_WKP_VOICEBILL_QUERY_PRINT;
            else return Limit.LIMIT_BUY_WKP_VOICEBILL_QUERY_PRINT;
        }
        public override bool ExportLimit()
        {
            string type = PageParams["type"].ToString();
            if (type == "sale") return Limit.LIMIT_SALE_WKP_VOICEBILL_QUERY_EXPORT;
            else return Limit.LIMIT_BUY_WKP_VOICEBILL_QUERY_EXPORT;
        }




        public void doInput(object sender, EventArgs e)
        {
            PageAction incictiAction = ObjectFactory.Create<PageAction>(typeof(InVoiceKpConditionInputAction));
            // The new input page gets the same type, inputtype and typeflag values that this
            // report was opened with.
            incictiAction.PageParams["type"] = PageParams["type"].ToString();

            incictiAction.PageParams["inputtype"] = PageParams["inputtype"];
            incictiAction.PageParams["typeflag"] = PageParams["typeflag"];
            incictiAction.ExecuteModal();
        }


        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject tmpIhash = Form.grid.SelectedRowData;
            // With no selected row there is nothing to open, so the handler returns without a
            // message.
            if (tmpIhash == null) return;
            // Each bill name is checked against its own right: a purchase invoice needs
            // LIMIT_INVOICE_BUYBILLVIEW and a sale invoice needs LIMIT_INVOICE_SALEBILLVIEW. Rows
            // with any other bill name pass both checks.
            UIUtils.CheckError(tmpIhash["billname"].ToString() == "采购发票" && !Limit.LIMIT_INVOICE_BUYBILLVIEW, "您没有发票的查看权限，请确认！");
            UIUtils.CheckError(tmpIhash["billname"].ToString() == "销售发票" && !Limit.LIMIT_INVOICE_SALEBILLVIEW, "您没有发票的查看权限，请确认！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
           
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Hovering a row shows a tip that asks for a double-click to view the source bill.
            new SetTipCustomerTraveler("鼠标双击查看原始单据").SetTipCustomer(sender, e);
        }
        #region "构造函数"

        public NonInvoicedQueryDetailAction(NonInvoicedQueryDetailForm form)
            : base(form)
        {

        }
        

        public NonInvoicedQueryDetailAction()
            : base()
        {

        }

        #endregion

        #region 实现抽象方法

        protected override NonInvoicedQueryDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<NonInvoicedQueryDetailForm>("Invoice/NonInvoicedQueryDetail.gaml");
        }
        #endregion
    }
}
