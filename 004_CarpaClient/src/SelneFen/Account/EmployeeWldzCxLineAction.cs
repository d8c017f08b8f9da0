/*
 * Sets up a receivable-or-payable line report for one employee from page parameters. After base
 * initialization, Init labels the amount columns with the start and end dates, builds the title
 * through HandTitle and copies the employee id and dates into the form's filter fields. The
 * "ntype" parameter chooses receivable ("1") or payable throughout, including the grid
 * configuration chosen on loading. Event handlers add row tips, filtering and drill-down to a
 * detail action.
 */
using CarpaClient;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace SelneFen.Account
{
    /// <summary>
    ///  账簿查询职员往来线性表查询
    /// </summary>
    public class EmployeeWldzCxLineAction : ReportBasePager<EmployeeWldzCxLineForm, EmployeeWldzCxLineServiceProxy>
    {
        public EmployeeWldzCxLineAction(EmployeeWldzCxLineForm form) : base(form)
        {
        }

        public EmployeeWldzCxLineAction()
        {
        }

        protected override EmployeeWldzCxLineForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeWldzCxLineForm>("Account/EmployeeWldzCxLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Init runs after base.Initialize and needs startdate, enddate, ntype and etypeid in
            // PageParams; a null value makes ToString throw.
            Init();
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_EMPLOYEEWLDZ_QUERY_PRINT;
        }
        private void Init()
        {
            // The first column covers amounts before the start date, with the start date itself
            // excluded. The second covers the range from the start date to the end date, as the
            // header hints spell out.
            Form.grid.Columns["colname1"].Caption = "职员发生额1(" + PageParams["startdate"].ToString() + "之前)";
            Form.grid.Columns["colname2"].Caption = "职员发生额2（" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
            Form.grid.Columns["colname3"].Caption = PageParams["ntype"].ToString() == "1" ? "应收金额" : "应付金额";

            Form.grid.Columns["colname1"].HeaderHint = PageParams["startdate"].ToString() + "之前的发生额(不包含" + PageParams["startdate"].ToString() + ")";
            Form.grid.Columns["colname2"].HeaderHint = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + "之间的发生额";
            HandTitle();
            Form.etypeid.Value = PageParams["etypeid"].ToString();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        /// <summary>
        /// 处理标题
        /// </summary>
        private void HandTitle()
        {
            string S1 = (PageParams["ntype"].ToString() == "1") ? "职员往来应收查询线性表" : "职员往来应付查询线性表";
            // bhys defaults to "0", and only "1" appends the advance part. For example, ntype "1"
            // with bhys "1" yields "职员往来应收查询线性表(包含预收)", which then names the window, the report
            // label and the printed report.
            string S = PageParams.GetValue<string>("bhys","0");
            if (S == "1")
            {
                S1 += "(包含";
                S1 += (PageParams["ntype"].ToString() == "1") ? "预收)" : "预付)";
            }

            Form.Title = S1;
            Form.repLabel.Text = S1;
            Form.printGrid.ReportName = S1;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxDetailAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("btype").Filter(Form.grid);
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Convert.ToInt32 gives 0 for a null ntype and throws for a non-numeric string, so
            // ntype "1" selects grid configuration 1.
            Form.grid.ConfigID = ((int)Convert.ToInt32(PageParams["ntype"]));
        }
    }
}
