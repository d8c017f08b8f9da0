/*
 * Shows a paged report of customer credit limits. Initialize picks the customer type list from
 * UserConfig.BtypeAll and shows the modify, copy, import, print and export controls by permission
 * flags. doRefre sends the store, customer and level filters with page 1 and resets pgCustomer.
 * doModify opens the credit setting page modally for the selected row and refreshes after it
 * closes. doCopy opens the copy dialog and refreshes the grid on its Ok. Opening the page with
 * PageParams "dr" equal to "dr" starts an import at once.
 */
namespace CarpaClient.Base
{
    using System;
    using System.ComponentModel;
    using CarpaClient.Plug;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.ImportOCX;
    using CarpaServer.Base.Proxy;

    public class BTypeCreditAction : ReportBasePager<BTypeCreditForm, BTypeCreditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Btype.TypeName = UserConfig.BtypeAll ? "rsbtype" : "rsjtype";
            base.Form.btnCopy.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
            base.Form.btnModify.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
            // The divider shows when either export or print is allowed.
            base.Form.hspcer.IsVisible = Limit.LIMIT_CREDIT_MANAGE_EXPORT || Limit.LIMIT_CREDIT_MANAGE_PRINT;
            base.Form.btnImport.IsVisible = Limit.LIMIT_CONTANTSOT_CREDITBATCHINEXPORT;
        }
        #region Common
        internal void OnLoaded(object sender, EventArgs e)
        {
            // ContainsKey is checked first, so GetValue reads "dr" only when it is present.
            if (base.PageParams.ContainsKey("dr") && base.PageParams.GetValue<string>("dr") == "dr")
            {
                doImport(sender, e);
            }
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CREDIT_MANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_CREDIT_MANAGE_PRINT;
        }

        public void doModify(object sender, EventArgs e)
        {
            IHashObject row = base.Form.grid.SelectedRowData;
            // With no selected row, nothing opens.
            if (row == null) return;
            IHashObject pagePara = new HashObject();

            PageAction greatAction = ObjectFactory.Create<PageAction>(typeof(BtypeCreditSetAction));
            // stypeid goes both into the new page's PageParams and into its DataSource.
            greatAction.PageParams["stypeid"] = base.Form.Stype.Value;
            pagePara["stypeid"] = base.Form.Stype.Value;
            pagePara["sfullname"] = base.Form.Stype.Text;
            pagePara["btypeid"] = row.GetValue<string>("btypeid");
            pagePara["bfullname"] = row.GetValue<string>("btypeid_fullname");
            greatAction.Form.DataSource = pagePara;
            greatAction.ExecuteModal();
            // Once the setting form closes, doRefre reloads with the current filters, so the
            // changed limit appears.
            greatAction.Form.Closed += (sender1, e1) => this.doRefre(sender, e);
        }

        public void doChangeBtype(object sender, EventArgs e)
        {
        }

        public void doChangeSType(object sender, EventArgs e)
        {
        }

        public void doCopy(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BtypeCreditCopyAction));
            pageAction.ExecuteModal();
            // dxg refreshes the grid whenever the copy dialog raises Ok.
            pageAction.Form.Ok += dxg;
        }

        public void doRefre(object sender, EventArgs e)
        {
            IHashObject saveData = base.Form.SaveData();
            IHashObject hashObject = new HashObject();
            hashObject["stypeid"] = saveData.GetValue<string>("stypeid");
            hashObject["btypeid"] = saveData.GetValue<string>("btypeid");
            hashObject["level"] = base.Form.droplevel.Value;
            // The query always asks for page 1, and ResetPageIndex moves pgCustomer back to match.
            hashObject["pageno"] = 1;

            base.Form.grid.Pager.Refresh(hashObject);
            var pager = base.Form.pgCustomer;
            pager.ResetPageIndex();
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // MultiHeadPagerEvent ties the grid summary to pgCustomer; a page change is passed to
            // the grid as the "pageno" parameter.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, base.Form.pgCustomer);
        }
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "pageno", base.Form.grid);
        }
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // A hidden button does nothing; otherwise the user must confirm before the button's
            // own action runs, because printing every limit can be large.
            if (!btn.IsVisible) return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有信用额度，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () => ((sender as Button).Action as IAction).Execute());
        }
        public void doImport(object sender, EventArgs e)
        {
            // The credit limit import template is sent, then the grid reloads.
            ImportUtils.SendConfigData("信用额度导入模板.xml", null);
            base.Form.grid.Pager.Refresh();
        }

        public BTypeCreditAction(BTypeCreditForm form)
            : base(form)
        {
        }

        public BTypeCreditAction()
        {
        }
        #endregion

        protected override BTypeCreditForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeCreditForm>("Base/BTypeCredit.gaml");
        }
        void dxg(object s1, CancelEventArgs e1)
        {
            base.Form.grid.Pager.Refresh();
        }
    }
}
