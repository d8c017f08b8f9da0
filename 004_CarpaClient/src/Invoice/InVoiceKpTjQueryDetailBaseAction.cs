/*
 * Drives a paged invoice report whose sale or purchase side comes from the "type" page parameter.
 * Any value other than "sale" is treated as the purchase side. That value picks the grid column
 * configuration, the print and export permissions, and the drill-down target. Initialize sets the
 * header text and column visibility from page parameters and SysData, and doLoading sets the grid
 * ConfigID. doShowInvDetail hands rows named as invoice bills to doShowBill, with its permission
 * checks, and opens an InVoiceKpTjMxQueryBaseAction detail page for every other row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Invoice.Proxy;
using CarpaClient.Plug;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Invoice
{
    /// <summary>
    /// PageAction: Invoice.InVoiceKpTjQueryDetailBaseAction
    /// </summary>
    public class InVoiceKpTjQueryDetailBaseAction : ReportBasePager<InVoiceKpTjQueryDetailBaseForm, InVoiceKpTjQueryDetailBaseServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // An empty "sfullname" parameter falls back to a fixed caption; otherwise the supplied
            // name is shown.
            this.Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The stype header and the stypeid column are shown only when SysData.IfSType is set.
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            this.Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(this.Form.btnPrint);
        }

        //打印
        public override bool PrintLimit()
        {
            // Every type other than "sale", including an unexpected one, uses the purchase-invoice
            // print permission.
            string type = PageParams["type"].ToString();
            if (type == "sale")
                return Limit.LIMIT_INVOICE_SALEBILLQUERY_PRINT;
            else
                return Limit.LIMIT_INVOICE_BUYBILLQUERY_PRINT;
        }

        //导出
        public override bool ExportLimit()
        {
            // Same split as PrintLimit: only "sale" selects the sale export permission.
            string type = PageParams["type"].ToString();
            if (type == "sale")
                return Limit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT;
            else
                return Limit.LIMIT_INVOICE_BUYBILLQUERY_EXPORT;
        }
        /// <summary>
        /// Attaches a hover tip to the row under the mouse.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击查看原始单据").SetTipCustomer(sender, e);
        }

        //查看
        public void doShowBill(object sender, EventArgs e)
        {
            // Nothing happens without a selected row. Each CheckError condition is true only when
            // the row carries the matching invoice bill name and the user lacks that view
            // permission, so other bill names pass both checks.
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null) return;
            UIUtils.CheckError(rowdata["billname"].ToString() == "采购发票" && !Limit.LIMIT_INVOICE_BUYBILLVIEW, "您没有发票的查看权限，请确认！");
            UIUtils.CheckError(rowdata["billname"].ToString() == "销售发票" && !Limit.LIMIT_INVOICE_SALEBILLVIEW, "您没有发票的查看权限，请确认！");
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid);
        }

        //详细
        public void doShowInvDetail(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.grid;
            IHashObject rowdata = grid.SelectedRowData;
            if (rowdata == null) return;
            // Rows named as purchase or sale invoices open the bill itself through doShowBill;
            // every other row opens the detail page.
            if (rowdata["billname"].ToString() == "采购发票" || rowdata["billname"].ToString() == "销售发票")
            {
                doShowBill(sender, e);
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceKpTjMxQueryBaseAction));
                // Starts from a clone of the grid pager's query parameters so the detail page
                // keeps the same filters, then overlays the selected row's identifiers.
                IHashObject viewParams = grid.Pager.QueryParams.Clone();
                viewParams["billnumberid"] = rowdata["billnumberid"];
                // ktotal takes sktotal unless it is zero. For example, sktotal 0 with ktotal 150
                // passes 150, while sktotal 80 passes 80.
                viewParams["ktotal"] = rowdata.GetValue<decimal>("sktotal") == 0 ? rowdata["ktotal"] : rowdata["sktotal"];
                viewParams["dtotal"] = rowdata["total"];
                viewParams["ptypeid"] = rowdata["typeid"];
                viewParams.Add("ntype", PageParams["type"].ToString());
                // id and flag are read with defaults of -1 and -2, and mxtype "kp" marks the
                // detail as this kind of query.
                viewParams.Add("ID", rowdata.GetValue<int>("id", -1));
                viewParams["flag"] = rowdata.GetValue<int>("flag", -2);
                viewParams["billtype"] = rowdata.GetValue<string>("billtype");
                viewParams.Add("mxtype", "kp");
                viewParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            }
        }

        #region Contructor
        public InVoiceKpTjQueryDetailBaseAction(InVoiceKpTjQueryDetailBaseForm form)
            : base(form)
        {
        }

        public InVoiceKpTjQueryDetailBaseAction()
        {
        }
        #endregion
        protected override InVoiceKpTjQueryDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<InVoiceKpTjQueryDetailBaseForm>("Invoice/InVoiceKpTjQueryDetailBase.gaml");
        }

        public void doLoading(object sender, EventArgs e)
        {
            // Sale pages use grid configuration 2 and all others use 1. For the QP product, the
            // sale page also renames the fullname column caption.
            string type = PageParams["type"].ToString();
            int ConfigId = 1;
            if (type == "sale")
            {
                ConfigId = 2;
                if (AppUtilsClient.produceName == "QP")
                    ((TextColumn)this.Form.grid.Columns["fullname"]).Caption = "商品/项目名称";
            }
            this.Form.grid.ConfigID = ConfigId;
        }
    }
}
