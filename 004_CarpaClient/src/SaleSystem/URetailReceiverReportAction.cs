/*
 * Runs the retail receiver report page. A branch/customer group selector is set up whose branch
 * change clears the Employee and operate selectors. Outside IsJmOperator, the branch selector and
 * both dependent selectors are filtered to selfhelp=0 and seeded with a fixed value and text pair;
 * an IsJmOperator user is locked to the customer from the form data. ShowData validates the dates
 * and branch, then clears and refreshes the grid. ShowDayDetail opens a day-level report carrying
 * the query data plus the selected row's ktypeid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// Action和.Net风格的事件处理函数（以do开头的方法）都将以代码方式编写，而其它Form、Control及ServerContext则由GAML编写。
    /// </summary>
    public class URetailReceiverReportAction : PageAction<URetailReceiverReportForm, URetailReceiverReportServiceProxy>
    {
        private XWSelectorEdit Branch;
        /// <summary>
        /// Configured only in Initialize; it ties the BranchType radio list to the Branch selector
        /// inside BranchGroup.
        /// </summary>
        private Selector.BCGroupControl _BCGroupTemp;

        public URetailReceiverReportAction(URetailReceiverReportForm form)
            : base(form)
        {
        }

        public URetailReceiverReportAction()
        {
        }

        protected override URetailReceiverReportForm CreateForm()
        {
            return GamlReader.LoadForm<URetailReceiverReportForm>("SaleSystem/URetailReceiverReport.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject head = Form.SaveData().Clone();
            string CtypeID = head.GetValue<string>("ctypeid");
            string CFullName = head.GetValue<string>("cfullname");
            _BCGroupTemp = new Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string controlList = Form.Employee.Name + "," + //员工
                                 Form.operate.Name; //制单人
            // Both radio indexes clear Employee and operate on a branch change and allow choosing
            // several entries.
            _BCGroupTemp.TCControl_SetClearControls(0, controlList);
            _BCGroupTemp.TCControl_SetClearControls(1, controlList);
            _BCGroupTemp.TCControl_SetIsSelectMore(0, true);
            _BCGroupTemp.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Only index 0 changes anything: it re-applies the selfhelp=0 filter to Employee and
            // operate, while other indexes leave the selectors as they are.
            rdo.Change += (sender, e) =>
                          {
                              if (rdo.SelectedIndex == 0)
                              {
                                  SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
                                  SelectorUtils.SetSelectorSqlForWhere(Form.operate, "and selfhelp=0 ");
                              }
                              else
                              {
                              }
                          };
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.operate, "and selfhelp=0 ");

                // The branch starts with this fixed value and display text instead of a page
                // parameter.
                _BCGroupTemp.TCControl_SetValueAndText("00001", "内部机构");
            }
            else
            {
                // An IsJmOperator user cannot switch the radio choice or edit the index-1
                // selector, which is defaulted to the ctypeid and cfullname read from the form
                // data.
                _BCGroupTemp.RdoControl_SetIsEnabled(false);
                _BCGroupTemp.RdoControl_SetSelectIndex(1);//客户往来、私人往来
                _BCGroupTemp.TCControl_SetIsEnabled(1, false);//机构不能修改
                _BCGroupTemp.TCControl_SetDefaultValue(1, CtypeID);
                _BCGroupTemp.TCControl_SetDefaultText(1, CFullName);
            }
        }
        internal void ShowData(object sender, EventArgs e)
        {
            // Checks run in order and the first failure shows its message and stops; a start date
            // later than the end date is caught only after both dates are present.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null Value with non-empty Text also counts as no branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // Earlier rows are cleared before the pager reloads with the current form data, which
            // carries no _stat flag.
            Form.GetControl<XWGrid>("grid").Clear();
            IHashObject head = Form.SaveData();
            Form.grid.Pager.Refresh(head);
        }
        internal void ShowDayDetail(object sender, EventArgs e)
        {
            IHashObject dr = Form.grid.SelectedRowData;
            if (dr == null) return;
            // The new page gets a copy of the current query data with ktypeid taken from the
            // selected row, so it reports the same range for that one entry; with no row selected,
            // nothing opens.
            PageAction action = new UDayRetailReceiverReportAction();
            IHashObject head = Form.SaveData().Clone();
            head["ktypeid"] = dr["ktypeid"];
            action.PageParams = head;
            action.ExecuteMDI();
        }
        

    }
}
