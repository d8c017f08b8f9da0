/*
 * Drives a retail sales-list query page. Initialize reads the form's saved data, builds the branch
 * group control and the selector hooks, then sets that same data object back as the form's data
 * source. When AppUtils.IsJmOperator is true the branch group is locked to the employee's own
 * unit; otherwise it starts with the value "00000" and the text "全部机构". DoStat is the query
 * trigger: it checks the branch, then the two dates, and only then refreshes the grid's pager with
 * the form's current data as parameters.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Retail.Proxy;
using CarpaClient;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaClient.vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Retail
{
    public class SaleListReportAction : PageAction<SaleListReportForm, SaleListReportServiceProxy>
    {
        #region Initialize override
        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
                // ctypeid and cfullname from this data become the default value and text of group
                // control 1 in the IsJmOperator case below.
                IHashObject employeeSource = Form.SaveData().Clone() as IHashObject;
                String btypeid = employeeSource.GetValue<String>("ctypeid");
                String bfullname = employeeSource.GetValue<String>("cfullname");
                _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "_BCGroup", "Branch");
                string employeename = Form.Employee.Name;
                string sKtypeName = Form.sKtype.Name;
                // Both group controls, indexes 0 and 1, get the same comma-joined names of the
                // Employee and sKtype controls.
                String executor = employeename + "," + sKtypeName;
                _BCGroup.TCControl_SetClearControls(0, executor);
                _BCGroup.TCControl_SetClearControls(1, executor);
                Branch = Form.FindControl<XWSelectorEdit>("Branch");
                var rdo = (RadioButtonList)Form.FindControl("BranchType");
                //增加判断，门店不能选择总店
                if (!AppUtils.IsJmOperator)
                {
                    _BCGroup.TCControl_SetValueAndText("00000", "全部机构");
                }
                else
                {
                    // A Jm operator cannot switch the radio list or edit control 1, so the query
                    // is always limited to the unit taken from the form data.
                    _BCGroup.RdoControl_SetIsEnabled(false);
                    _BCGroup.RdoControl_SetSelectIndex(1);
                    _BCGroup.TCControl_SetIsEnabled(1, false);
                    _BCGroup.TCControl_SetDefaultValue(1, btypeid);
                    _BCGroup.TCControl_SetDefaultText(1, bfullname);
                }

                // Choosing a new parent type empties the child selector's value, its text and the
                // ochildfullname field, so a child picked under the previous parent is not kept.
                SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>//往来单据
                {
                    Form.sOChildtype.Value = null;
                    Form.sOChildtype.Text = null;
                    Form.DataController.SetValue("ochildfullname", null);
                });
                // The same reset applies to the sOPtype and sOCtype pair, clearing the ocfullname
                // field as well.
                SelectorUtils.SetSelectorReturnEvent(Form.sOPtype, (sender, e, selecteddata) =>//单据
                {
                    Form.sOCtype.Value = null;
                    Form.sOCtype.Text = null;
                    Form.DataController.SetValue("ocfullname", null);
                });
                // This runs after all the setup above, putting back the object read at the start
                // of Initialize.
                Form.DataSource = employeeSource; 
            }
        #endregion

        internal void DoStat(Object sender, EventArgs e)
        {
            // Text is tested before Value, and the null test comes before ToString, so an empty
            // selector never reaches ToString on null; this branch shows its message and moves
            // focus, and no query runs.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString()=="")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else if (Form.startDate.Value == null)
            {
                MessageBox.Show("请选择开始日期");
                return;
            }
            else if (Form.endDate.Value == null)
            {
                MessageBox.Show("请选择截止日期");
                return;
            }
            else if (Convert.ToDateTime(Form.startDate.Value) > Convert.ToDateTime(Form.endDate.Value))
            {
                MessageBox.Show("开始日期不能大于截止日期");
                return;
            }
            else
            {
                // The parameters are taken before the grid is cleared, then passed to the pager
                // refresh.
                IHashObject selectparams = Form.SaveData().Clone() as IHashObject;
                Form.GetControl<XWGrid>("grid").Clear();
                ((DataGrid)Form.grid).Pager.Refresh(selectparams);
            }
        }
        #region constructor
        public SaleListReportAction(SaleListReportForm form)
            : base(form) { }
        public SaleListReportAction() { }
        #endregion
        #region  method CreateForm
        protected override SaleListReportForm CreateForm()
        {
            return GamlReader.LoadForm<SaleListReportForm>(@"Retail/SaleListReport.gaml");
        }
        #endregion
    }
}
