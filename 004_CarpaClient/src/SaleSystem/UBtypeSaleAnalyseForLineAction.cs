/*
 * Sets up a sales analysis page that filters by branch and refreshes its grid. Initialize clones
 * the form data and binds a BCGroupControl to the BranchType radio list and the Branch selector.
 * It then sets selector where clauses and sBtype's select type from the radio index and from
 * AppUtils.IsJmOperator. Picking a branch, or calling doOpTypeChange, asks the service for an
 * operation list and fills OpID asynchronously, preselecting the first entry. doStat will not
 * refresh the pager until Branch has both text and a value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class UBtypeSaleAnalyseForLineAction : global::Galbenia.Windows.Controls.PageAction<UBtypeSaleAnalyseForLineForm, global::CarpaServer.SaleSystem.Proxy.UBtypeSaleAnalyseForLineServiceProxy>
    {
        /// <summary>
        /// Found by name in Initialize, which also hooks its ReportSelector callbacks; doStat reads
        /// it, so it must not run before Initialize.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public UBtypeSaleAnalyseForLineAction(UBtypeSaleAnalyseForLineForm form)
            : base(form)
        {
        }

        public UBtypeSaleAnalyseForLineAction()
        {
        }

        protected override UBtypeSaleAnalyseForLineForm CreateForm()
        {
            return GamlReader.LoadForm<UBtypeSaleAnalyseForLineForm>("SaleSystem/UBtypeSaleAnalyseForLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // A clone is taken before the branch controls are reconfigured. It supplies ctypeid
            // and cfullname for the locked default below and becomes the DataSource at the end.
            IHashObject obj = Form.SaveData().Clone();
            string _ctypeid = obj.GetValue<string>("ctypeid");
            string _cfullname = obj.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // The same comma-joined list of control names goes to both sub-controls of the group,
            // at indexes 0 and 1.
            string _subClearControls = Form.sBtype.Name + "," + Form.Employee.Name + "," + Form.sKtype.Name + "," + Form.Dtype.Name;
            _BCGroup.TCControl_SetClearControls(0, _subClearControls);
            _BCGroup.TCControl_SetClearControls(1, _subClearControls);
            Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;

            // Index 0 adds the selfhelp=0 clause to four selectors and gives sBtype select type
            // 30. Any other index only switches sBtype to 32 and leaves clauses set earlier
            // untouched.
            rdo.Change += (o, e) => {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sKtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(Form.Dtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "30");
                }
                else {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                }
            };
            // The radio selection is restored from the rdobcgroup page parameter; the handler
            // above is already attached at this point.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            // For a non-JM operator, the Branch selector is filtered too and prefilled from the
            // page parameters. The rdobcgroup value is mirrored onto sBtype: 1 gives 32, and every
            // other value, 0 included, gives 30.
            if (AppUtils.IsJmOperator == false)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sKtype, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.Dtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
            }
            else
            {
                // For a JM operator the radio is disabled and forced to index 1. Sub-control 1 is
                // locked to the cloned ctypeid and cfullname, no selfhelp clauses are applied, and
                // sBtype always gets 32.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, _ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, _cfullname);

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }

            Form.DataSource = obj;

            (Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
        }
        /// <summary>
        /// Returns early on a null result. The loop overwrites ctypeid on each row, so only the
        /// last row's bctypeid is kept; rows A and B give B, and an empty list gives "". The
        /// service call uses OpTypeID, or "" when it is null.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            System.Collections.IList reObj = objReturn.GetValue<System.Collections.IList>("returndata");
            string ctypeid = "";
            foreach (IHashObject item in reObj)
            {
                ctypeid = item.GetValue<string>("bctypeid");
            }
            this.Service.GetOperationList((this.Form.OpTypeID.Value == null ? "" : this.Form.OpTypeID.Value.ToString()), ctypeid, delegate(System.Collections.IList list1)
            {
                // Runs when the service answers. OpID always gets the new list, but a value is
                // chosen only when the list has at least one row.
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }
        /// <summary>
        /// Does the same lookup as doBranchSelectedPress, but takes the branch id from the saved
        /// form data's ctypeid and skips the call when SaveData returns null.
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            if (obj == null)
                return;
            this.Service.GetOperationList((this.Form.OpTypeID.Value == null ? "" : this.Form.OpTypeID.Value.ToString()), obj.GetValue<string>("ctypeid"), delegate(System.Collections.IList list1)
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }

        internal void doStat(object sender, EventArgs e)
        {
            // Branch passes only if its text is non-empty and its value is non-null with a
            // non-empty string form. Otherwise the user is told, Branch gets focus, and nothing is
            // queried.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
                return;
            }
            IHashObject obj1 = Form.SaveData();
            Form.grid.Pager.Refresh(obj1);
        }
    }
}
