/*
 * Sets up a query page around a BCGroupControl that pairs the BranchType radio list with the
 * Branch selector. Initialize picks the branch defaults from AppUtils.IsJmOperator and the
 * rdobcgroup page parameter, and adds a selfhelp filter to the Employee selector. doStat then
 * requires a date range and a chosen branch before refreshing the grid with the form's saved
 * values.
 */
using System;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    public class UQueryEtypeSaleListAction : PageAction<UQueryEtypeSaleListForm, UQueryEtypeSaleListServiceProxy>
    {
        /// <summary>
        /// Assigned in Initialize by name lookup. doStat reads it, so Initialize must run first.
        /// </summary>
        XWSelectorEdit Branch;
		BCGroupControl _BCGroup;

        public UQueryEtypeSaleListAction(UQueryEtypeSaleListForm form)
            : base(form)
        {
        }

        public UQueryEtypeSaleListAction()
        {
        }

        protected override UQueryEtypeSaleListForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryEtypeSaleListForm>("SaleSystem/UQueryEtypeSaleList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // ctypeid and cfullname are read from a clone of the saved data before any branch
            // default is set, and they are used only in the IsJmOperator case.
            var currentData = Form.SaveData().Clone();
            string ctypeid = currentData.GetValue<string>("ctypeid");
            string cfullname = currentData.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            var arrayclear = Form.Employee.Name;
            // Entries 0 and 1 of the group get the same clear list, which here is only the
            // Employee control's name.
            _BCGroup.TCControl_SetClearControls(0, arrayclear);
            _BCGroup.TCControl_SetClearControls(1, arrayclear);


            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += (sender, e) =>
            {
                // Index 0 puts the selfhelp=0 filter on Employee. Any other index does nothing, so
                // a filter set earlier remains.
                if (rdo.SelectedIndex == 0)//总公司
                {

					SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
                }
                else//分支机构
                {
					
                }
            };

            // Restores the radio index handed in through PageParams under rdobcgroup.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));

            if (!AppUtils.IsJmOperator) //不是加盟商操作员
            {
                _BCGroup.TCControl_SetDefaultValue(0, "00001");
                _BCGroup.TCControl_SetDefaultText(0, "内部机构");
                _BCGroup.TCControl_SetIsEnabled(0, false);

                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                {
                    // When rdobcgroup is 1, the branch value and text come from PageParams under
                    // the keys named by Branch.DataField and Branch.DisplayField.
                    _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), 
                        Form.PageParams.GetValue<string>(Branch.DisplayField));
                }

				SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
				SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
            }
            else//是加盟商操作员
            {
                // The radio is locked on index 1, and entry 1 is fixed to the ctypeid and
                // cfullname read at the top.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
            }
        }

        internal void doStat(object sender, EventArgs e)
        {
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
            // A branch counts as chosen only when its Text is non-empty and its Value is neither
            // null nor an empty string. Otherwise the query stops and focus moves to Branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            var parameter = Form.SaveData();
            Form.grid.Pager.Refresh(parameter);
        }
    }
}
