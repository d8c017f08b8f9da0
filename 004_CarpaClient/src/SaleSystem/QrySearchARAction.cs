/*
 * Runs a search page that lists balances per branch and opens bill details for a chosen row.
 * Initialize wires the branch group control and picks the selector type of sBtype. That choice
 * comes from the server context, or from the form's own data when AppUtils.IsJmOperator is true.
 * It then seeds sBtype from the context. ShowData checks that a branch is chosen and refreshes the
 * grid pager with the form data. DetailBills reuses the pager's last query parameters to open
 * ShouldPorRBillDetailAction for the selected row. Initialize must run first, because it assigns
 * the Branch field that both handlers read.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Account;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.SaleSystem
{
    public class QrySearchARAction : PageAction<QrySearchARForm, QrySearchARServiceProxy>
    {
        /// <summary>
        /// Assigned only in Initialize; ShowData dereferences it without a check.
        /// </summary>
        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;

        public QrySearchARAction(QrySearchARForm form)
            : base(form)
        {
        }

        public QrySearchARAction()
        {
        }

        protected override QrySearchARForm CreateForm()
        {
            return GamlReader.LoadForm<QrySearchARForm>("SaleSystem/QrySearchAR.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // A clone of the form's saved data, so nothing read here writes back to the form;
            // ctypeid and cfullname are used only in the IsJmOperator branch.
            IHashObject data = Form.SaveData().Clone();
            string cfullname = data.GetValue<string>("cfullname");
            string ctypeid = data.GetValue<string>("ctypeid");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string ClearControls = Form.sBtype.Name;
            // The same clear list, holding only sBtype's name, is registered for both group
            // controls, 0 and 1.
            _BCGroup.TCControl_SetClearControls(0, ClearControls);
            _BCGroup.TCControl_SetClearControls(1, ClearControls);
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Keeps sBtype's selector type in step with the radio list: index 0 gives "30" and any
            // other index gives "32".
            EventHandler gohandler = (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };
            rdo.Change += gohandler;

            string ctypeidCtx = ((GamlContext)this.ServerContext)["ctypeid"].ToString();
            string cfullnameCtx = ((GamlContext)this.ServerContext)["cfullname"].ToString();

            if (!AppUtils.IsJmOperator)
            {
                // With no ctypeid in the context, the branch defaults to "00001" with its fixed
                // label, and Branch is limited by " and selfhelp=0".
                if (string.IsNullOrEmpty(ctypeidCtx))
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
                }
                else
                {
                    // For example, a context ctypeid starting with "00004" selects radio index 1
                    // and type "32" with no selfhelp filter; any other prefix keeps type "30" plus
                    // the filter.
                    if (ctypeidCtx.Substring(0, 5).Equals("00004"))
                    {
                        _BCGroup.RdoControl_SetSelectIndex(1);
                        _BCGroup.TCControl_SetValueAndText(ctypeidCtx, cfullnameCtx);
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    }
                    else
                    {
                        _BCGroup.TCControl_SetValueAndText(ctypeidCtx, cfullnameCtx);
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                        SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
                    }

                }
            }
            else
            {
                // The radio and control 1 are locked, and their defaults come from the form's
                // ctypeid and cfullname, not from the server context.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }

            // Runs in every branch above, so sBtype and the data controller always start from the
            // context's btypeid and bfullname.
            Form.sBtype.Value = ((GamlContext)this.ServerContext)["btypeid"].ToString();
            Form.sBtype.Text = ((GamlContext)this.ServerContext)["bfullname"].ToString();

            Form.DataController.SetValue("btypeid", ((GamlContext)this.ServerContext)["btypeid"].ToString());
            Form.DataController.SetValue("bfullname", ((GamlContext)this.ServerContext)["bfullname"].ToString());

        }

        internal void ShowData(object sender, EventArgs e)
        {
            // Empty text, a null value or a value that prints as empty all count as no branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // Column visibility is set before the refresh, so the grid matches the includeYS box
            // used in the query.
            Form.QrySearchARGrid.Columns["ArTotalYS"].IsVisible = Form.includeYS.IsChecked;
            DataGrid grid = Form.GetControl<DataGrid>("QrySearchARGrid");
            IHashObject data = Form.SaveData();
            // Convert.ToString turns a null filter into an empty string rather than null.
            data["Filter"] = Convert.ToString(Form.Filter.Value);
            grid.Pager.Refresh(data);
        }
        internal void DetailBills(object sender, EventArgs e)
        {
            PageAction page = new ShouldPorRBillDetailAction();
            IHashObject curRowData = Form.QrySearchARGrid.SelectedRowData;
            // Without a selected row nothing opens.
            if (curRowData == null)
                return;
            // Cloned so the row overrides below leave the grid's stored query parameters
            // untouched.
            IHashObject pageParams = Form.QrySearchARGrid.Pager.QueryParams.Clone();
            pageParams["btypeid"] = curRowData["btypeid"];
            pageParams["bfullname"] = curRowData["btypeid_bfullname"];
            pageParams["flag"] = "YSKCX";
            // The boolean includeYS from the last query becomes 1 or 0, while includeYF is always
            // sent as 0.
            pageParams["includeYS"] = pageParams.GetValue<bool>("includeYS") ? 1 : 0;
            pageParams["includeYF"] = 0;
            page.PageParams = pageParams;
            page.ExecuteMDI();
        }
    }
}
