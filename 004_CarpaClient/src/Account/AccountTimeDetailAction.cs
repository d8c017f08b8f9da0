/*
 * Drives the aging-analysis detail report page, paging results through the matching server proxy.
 * CreateForm loads the layout from its gaml file. Initialize runs the base setup first, then
 * copies the date range and report type passed in PageParams onto the form. The export and print
 * checks return fixed permission flags from Limit, and the two handlers open the selected row's
 * bill and set row tooltips.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    /// <summary>
    /// 账龄统计分析表 Action
    /// </summary>
    public class AccountTimeDetailAction : ReportBasePager<AccountTimeDetailForm, CarpaServer.Account.Proxy.AccountTimeDetailServiceProxy>
    {
        public AccountTimeDetailAction(AccountTimeDetailForm form)
            : base(form)
        {
        }

        public AccountTimeDetailAction()
        {
        }

        protected override AccountTimeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTimeDetailForm>("Account/AccountTimeDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An ntype of "B" picks the unit aging title and any other value picks the employee
            // title; the label and the print report name below repeat the same choice.
            Form.Title = PageParams["ntype"].ToString() == "B" ? "单位账龄分析明细表" : "职员账龄分析明细表";
            Form.repLabel.Text = PageParams["ntype"].ToString() == "B" ? "单位账龄分析明细表" : "职员账龄分析明细表";
            Form.printGrid.ReportName = PageParams["ntype"].ToString() == "B" ? "单位账龄分析明细表" : "职员账龄分析明细表";
            // The stypeid column is shown only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            
            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        #region - 权限控制 -

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_PRINT;
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
    }
}
