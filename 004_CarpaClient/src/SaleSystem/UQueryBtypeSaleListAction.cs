/*
 * Drives a branch sales list page that is opened with PageParams. Initialize sets the radio
 * position and the branch value from those parameters, filters the selectors, and finally binds
 * the cloned form data back to the form. doStat checks the date range and branch, then refreshes
 * the grid pager with a clone of the form data. Initialize must run before doStat, since it sets
 * the Branch field.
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
    public class UQueryBtypeSaleListAction : PageAction<UQueryBtypeSaleListForm, UQueryBtypeSaleListServiceProxy>
    {
        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // Cloned before the group control changes any values. ctypeid and cfullname feed the
            // defaults when AppUtils.IsJmOperator is true, and the clone is assigned as DataSource
            // at the end.
            IHashObject saveData = base.Form.SaveData().Clone();
            string defCtypeid = saveData.GetValue<string>("ctypeid");
            string defCfullname = saveData.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
            string clearControl = base.Form.sBtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControl);
            _BCGroup.TCControl_SetClearControls(1, clearControl);
            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = base.Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 sets sBtype to select type "30" and adds the filter; any other index
            // switches sBtype to "32".
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                }
            };
            // The starting radio position comes from the rdobcgroup parameter; a caller passing 1
            // starts on the second position.
            _BCGroup.RdoControl_SetSelectIndex(base.Form.PageParams.GetValue<int>("rdobcgroup"));


                if (!AppUtils.IsJmOperator)
                {
                    SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");

                    // The Branch value and text are read from PageParams under the selector's own
                    // DataField and DisplayField names, so the caller must use those keys.
                    _BCGroup.TCControl_SetValueAndText(base.Form.PageParams.GetValue<string>(Branch.DataField), base.Form.PageParams.GetValue<string>(Branch.DisplayField));

                    // Applies the radio handler's rule once at start: rdobcgroup 1 gives "32", and
                    // any other value, for example 0 or 2, gives "30".
                    if (base.Form.PageParams.GetValue<int>("rdobcgroup") != 1)
                    {
                        SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
                    }
                    else
                    {
                        SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                    }
                }
                else
                {
                    // Here the radio is forced to index 1 and locked, overriding the rdobcgroup
                    // position set above.
                    _BCGroup.RdoControl_SetIsEnabled(false);
                    _BCGroup.RdoControl_SetSelectIndex(1);
                    _BCGroup.TCControl_SetIsEnabled(1, false);
                    _BCGroup.TCControl_SetDefaultValue(1, defCtypeid);
                    _BCGroup.TCControl_SetDefaultText(1, defCfullname);
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            base.Form.DataSource = saveData;
        }
        /// <summary>
        /// Checks stop at the first failure, in order: start date, end date, start not after end,
        /// then branch text and value. The grid is not cleared first, and the pager gets a clone of
        /// the form data.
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
                IHashObject saveData = base.Form.SaveData().Clone();
                base.Form.grid.Pager.Refresh(saveData);
            }
        }
        public UQueryBtypeSaleListAction(UQueryBtypeSaleListForm form) : base(form) { }

        public UQueryBtypeSaleListAction()
        { }

        #region 重载方法
        protected override UQueryBtypeSaleListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQueryBtypeSaleListForm>("SaleSystem/UQueryBtypeSaleList.gaml");
        }
        #endregion
    }
}
