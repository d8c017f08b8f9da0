/*
 * Runs a sales-order query page for a branch. Initialize builds the branch group, sets selector
 * filters and stores the Branch field that doStat later checks, so it has to run first. doStat
 * validates the dates and branch and refreshes the grid pager with a clone of the form data.
 * doShowLine opens a line view of the grid through LineTwoTraveler.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector ;

namespace CarpaClient.SaleSystem
{
    public class UQryBPEKSaleOrderBAction : PageAction<UQryBPEKSaleOrderBForm, UQryBPEKSaleOrderBServiceProxy>
    {
        XWSelectorEdit Branch;
        /// <summary>
        /// Couples the BranchGroup area with the BranchType radio list and the Branch selector;
        /// only Employee and sKtype are named as controls to clear, for both positions.
        /// </summary>
        BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            IHashObject saveData = base.Form.SaveData().Clone();
            string defCtypeid = saveData.GetValue<string>("ctypeid");
            string defCfullname = saveData.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
            string clearControl = base.Form.Employee.Name + "," + base.Form.sKtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControl);
            _BCGroup.TCControl_SetClearControls(1, clearControl);
            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = base.Form.FindControl("BranchType") as RadioButtonList;
            // Only index 0 adds the filter to Employee and sKtype; picking the other position
            // leaves the filters as they were.
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.Employee, "and selfhelp=0 ");        
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sKtype, "and selfhelp=0 "); 
                }
            };
            // When AppUtils.IsJmOperator is false, the three selectors are filtered and the group
            // gets a fixed value and text. Otherwise the radio list is locked at index 1, that
            // position is disabled, and it defaults to ctypeid and cfullname from the form data.
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.Employee, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.sKtype, "and selfhelp=0 ");  
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, defCtypeid);
                _BCGroup.TCControl_SetDefaultText(1, defCfullname);
            }
        }
        /// <summary>
        /// Validation stops at the first failed check: start date, end date, start not later than
        /// end, then a branch with non-empty text and value. Only when all of them pass is the grid
        /// cleared and the pager refreshed with a clone of the form data.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (base.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (base.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(base.Form.startdate.Value) > Convert.ToDateTime(base.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                base.Form.GetControl<XWGrid>("grid").Clear();
                IHashObject saveData = base.Form.SaveData().Clone();
                base.Form.grid.Pager.Refresh(saveData);
            }
        }
        internal void doShowLine(object sender, EventArgs e)
        {
            // Passes table, parent and key column names and a start id to LineTwoTraveler, which
            // shows lines for the grid using a new UQrySaleListBAction.
            new LineTwoTraveler("btype", "parid", "btypeid", "00000").ShowLine(base.Form.grid, new UQrySaleListBAction());
        }
    
        public UQryBPEKSaleOrderBAction(UQryBPEKSaleOrderBForm form)
            : base(form)
        { }

        public UQryBPEKSaleOrderBAction()
        { }

        #region 重载方法
        protected override UQryBPEKSaleOrderBForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryBPEKSaleOrderBForm>("SaleSystem/UQryBPEKSaleOrderB.gaml");
        }
        #endregion
    }
}
