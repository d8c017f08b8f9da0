/*
 * Drives a sales report page that totals sales by year, month or day for a chosen branch.
 * Initialize links a branch-type radio list to the branch selectors through a BCGroupControl. It
 * then sets those controls one of two ways, depending on whether AppUtils.IsJmOperator is set. The
 * year, month and day handlers each store their mode in type1 and reload the grid, and doStat
 * reads type1 again later.
 */
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.SaleSystem.Proxy;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using System.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 月年日统计
    /// </summary>
    public class USaleYMDAction : PageAction<USaleYMDForm, USaleYMDServiceProxy>
    {
        public USaleYMDAction(USaleYMDForm form)
            : base(form)
        {
        }

        public USaleYMDAction()
        {
        }

        protected override USaleYMDForm CreateForm()
        {
            USaleYMDForm ucagoryform = GamlReader.LoadForm<USaleYMDForm>("SaleSystem/USaleYMD.gaml");
            return ucagoryform;
        }
        XWSelectorEdit Branch;
        CarpaClient.Selector.BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();

            // Clone of the form's starting data; the current user's ctypeid and cfullname are read
            // from it to pre-fill the locked branch selector.
            IHashObject gridInitdata = Form.SaveData().Clone();
            string userCtypeid = gridInitdata.GetValue<string>("ctypeid");
            string userCfullname = gridInitdata.GetValue<string>("cfullname");

            #region 选择器编写
            // The group binds the "BranchType" radio list to the "Branch" selector inside
            // Form.BranchGroup.
            _BCGroup = new CarpaClient.Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            string sBtype = Form.sBtype.Name;
            // Registers sBtype with both selector slots 0 and 1 of the group, so either slot
            // refers to it.
            _BCGroup.TCControl_SetClearControls(0, sBtype);
            _BCGroup.TCControl_SetClearControls(1, sBtype);

            Branch = Form.FindControl<XWSelectorEdit >("Branch");//机构编号
            RadioButtonList rdoBranch = Form.FindControl("BranchType") as RadioButtonList;
            // Switching the radio changes sBtype's select type. Index 0 also adds the "and
            // selfhelp=0 " filter, and any other index changes only the select type and leaves the
            // filter as it was.
            rdoBranch.Change += delegate
            {
                if (rdoBranch.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };

            // If not IsJmOperator, both selectors get the selfhelp filter and a preset branch.
            // Otherwise the radio is fixed at index 1 and selector 1 is disabled with the user's
            // own ctypeid and cfullname as its value.
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, userCtypeid);
                _BCGroup.TCControl_SetDefaultText(1, userCfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
            #endregion
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStat(object sender, EventArgs e)
        {
            // A query runs only when Branch has both display text and a non-empty value. If not,
            // the user is told and Branch gets focus.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();

            }
            else
            {
                // Query parameters are the form data plus "type" taken from type1, so the mode
                // last chosen by doShowYear, doShowMonth or doShowDay is used again.
                IHashObject para = Form.SaveData().Clone();
                para["type"] = Form.type1.Value.ToString();
                Form.grid.Pager.Refresh(para); 
            }
        }
        /// <summary>
        /// 按年统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowYear(object sender, EventArgs e)
        {
            IHashObject para = Form.SaveData();
            para["type"] = "Y";
            // Writing type1 makes a later doStat use the year mode too. These handlers reload
            // without checking Branch.
            Form.type1.Value = "Y";
            Form.grid.Pager.Refresh(para);
            // The first column holds the period key, so its caption follows the chosen grouping.
            Form.grid.Columns[0].Caption = "年份";

        }
        /// <summary>
        /// 按月统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowMonth(object sender, EventArgs e)
        {
            IHashObject para = Form.SaveData();
            para["type"] = "M";
            Form.type1.Value = "M";
            Form.grid.Pager.Refresh(para); 
            Form.grid.Columns[0].Caption = "月份";
        }
        /// <summary>
        /// 按日统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowDay(object sender, EventArgs e)
        {
            IHashObject para = Form.SaveData();
            para["type"] = "D";
            Form.type1.Value = "D";
            Form.grid.Pager.Refresh(para);
            Form.grid.Columns[0].Caption = "日期";

        }

        internal void doGridRow(object sender, EventArgs e)
        {
           
        }
    }
}
