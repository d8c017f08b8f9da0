/*
 * Shows a paged detail report of employee receivables or payables, with its captions, title and
 * date labels set from the page parameters it was opened with. Initialize runs the base setup and
 * then Ini. Ini fills the bracketed date labels, calls HandTitle and switches the three amount
 * column captions on ntype. The hide-zero and show-zero buttons re-query the grid's pager with
 * showredword changed, and swap which button is visible once the refresh finishes.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using SelneFen.Account;

namespace CarpaClient.Account
{
    public class EmployeeWldzCxDetailAction: ReportBasePager<EmployeeWldzCxDetailForm, EmployeeWldzCxDetailServiceProxy>
    {
        #region 初始加载
        public override void Initialize()
        {
            base.Initialize();
             Ini();
        }
        #endregion
        #region 重新实现导出、打印权限

        /// <summary>
        /// Export and print rights come from the employee receivable/payable query limits.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEEWLDZ_QUERY_PRINT;  
        }        

        #endregion        
        /// <summary>
        /// 处理界面控件等初
        /// </summary>
        private void Ini()
        {            
            // PageParams must hold startdate and enddate, and each is shown in brackets; for
            // example, 2020-01-01 appears as "[2020-01-01]".
            Form.startdate.Text = "[" + PageParams["startdate"].ToString() + "]";
            Form.enddate.Text = "[" + PageParams["enddate"].ToString() + "]";
            //处理标题
                HandTitle();

            // If ntype is "1", the three columns get receivable increase, decrease and balance
            // captions; any other value gives the payable captions.
            Form.grid.Columns["col1"].Caption = PageParams["ntype"].ToString() == "1" ? "应收增加" : "应付增加";
            Form.grid.Columns["col2"].Caption = PageParams["ntype"].ToString() == "1" ? "应收减少" : "应付减少";
            Form.grid.Columns["col3"].Caption = PageParams["ntype"].ToString() == "1" ? "应收余额" : "应付余额";
            // The stypeid column shows only when SysData.IfSType is true.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            // The hide-zero button starts hidden; doHiddenZeroQty and doShowZeroQty swap it with
            // btnShowZero after each refresh.
            Form.btnHiddenZero.IsVisible = false;


        }
        /// <summary>
        /// 控制标题打印时根据条件且按照系统定制的信息打印
        /// </summary>
        private void HandTitle()
        {
            // The title depends on ntype and bhys. For example, ntype "2" with bhys "1" gives the
            // payable title with "(包含预付)" appended. If bhys is absent it defaults to "0", and the
            // base title stays unchanged.
            string str = PageParams["ntype"].ToString() == "1" ? "职员往来应收查询明细表" : "职员往来应付查询明细表";
            string strIsIncContain = PageParams.GetValue<string>("bhys","0");
            if (strIsIncContain == "1")
            {
                str += "(包含";
                str +=  PageParams["ntype"].ToString() == "1" ? "预收)" : "预付)";
            }
            // The same string becomes the window title, the report label and the print grid's
            // report name, so screen and printout carry one heading.
            Form.Title = str;
            Form.repLabel.Text = str;
            Form.printGrid.ReportName = str;
        }
        /// <summary>
        /// 单据跳转
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the grid's selected row in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        #region 鼠标移动快捷菜单
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        #region 设置行高亮
        public void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        #region url:EmployeeWldzCxDetailAction/doHiddenZeroQty 隐藏为零的行
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // The other current query parameters are kept; only showredword is set to "0" for this
            // refresh.
            var param = Form.grid.Pager.QueryParams.Clone();
            param["showredword"] = "0";
            // The buttons are swapped in the completion callback, so they change only after the
            // reload.
            Form.grid.Pager.Refresh(param, () =>
            {
                Form.btnHiddenZero.IsVisible = false;
                Form.btnShowZero.IsVisible = true;
            });
        }
        #endregion
        #region url:EmployeeWldzCxDetailAction/doShowZeroQty 显示为零的行
        public void doShowZeroQty(object sender, EventArgs e)
        {

            var param = Form.grid.Pager.QueryParams.Clone();
            // A showredword of "1" asks the pager to include the zero rows again.
            param["showredword"] = "1";
            Form.grid.Pager.Refresh(param, () =>
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }
        #endregion


        #region 构造

        public EmployeeWldzCxDetailAction(EmployeeWldzCxDetailForm form)
            : base(form)
        {
        }

        public EmployeeWldzCxDetailAction()
        {
        }

        #endregion
        #region 窗体

        protected override EmployeeWldzCxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeWldzCxDetailForm>("Account/EmployeeWldzCxDetail.gaml");
        }

        #endregion

        /// <summary>
        /// Leaves the buttons in the same state that doHiddenZeroQty sets after its refresh.
        /// </summary>
        private void ZeroRowsHidden()
        {
            Form.btnHiddenZero.IsVisible = false;
            Form.btnShowZero.IsVisible = true;
        }

        /// <summary>
        /// Leaves the buttons in the same state that doShowZeroQty sets after its refresh.
        /// </summary>
        private void ZeroRowsShown()
        {
            Form.btnHiddenZero.IsVisible = true;
            Form.btnShowZero.IsVisible = false;
        }
    }
}
