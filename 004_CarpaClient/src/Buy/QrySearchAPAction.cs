/*
 * Initialize ties a BCGroupControl to the branch-type radio list and branch selector. It picks a
 * starting branch and unit selection type from ServerContext and the operator kind, then presets
 * the unit selector sBtype. ShowData requires a branch before refreshing QrySearchAPGrid.
 * DetailBills opens ShouldPorRBillDetailAction for the selected row, using the grid's last query
 * parameters. ShowData reads the Branch field that Initialize sets, so Initialize must run first.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.BillCenter;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using Carpa;
using System.Windows.Browser;
using CarpaServer.Buy.Proxy;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Buy
{
    //应付对账
    public class QrySearchAPAction : PageAction<QrySearchAPForm, QrySearchAPServiceProxy>
    {
          /// <summary>
          /// Set in Initialize by looking up the Branch control. ShowData dereferences it, so it
          /// fails with a null reference if Initialize has not run.
          /// </summary>
          XWSelectorEdit Branch;
          CarpaClient.Selector.BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // The form's saved ctypeid and cfullname are read before the group control changes
            // anything. They are used only when AppUtils.IsJmOperator is true.
            IHashObject queryParams = base.Form.SaveData().Clone();
            var btypeid = queryParams.GetValue<string>("ctypeid");
            var bfullname = queryParams.GetValue<string>("cfullname");


            // The group control links the BranchGroup panel, the BranchType radio list and the
            // Branch selector. sBtype is registered by name as the clear control for both indexes
            // 0 and 1, and index 1 accepts only leaf selections.
            _BCGroup = new CarpaClient.Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            var selectorSb = this.Form.sBtype.Name as string;
            this._BCGroup.TCControl_SetClearControls(0, selectorSb);
            this._BCGroup.TCControl_SetClearControls(1, selectorSb);
            this._BCGroup.TCControl_SetIsSelectLeaf(1, true);

            this.Branch = this.Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = this.Form.FindControl("BranchType") as RadioButtonList;

            // Switching the radio list changes sBtype's selection type: index 0 gives type 1 and
            // any other index gives 64, the same pairing the starting-branch cases below use.
            rdo.Change += (sener, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "1");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "64");
                }
            };

            var ctypeid = ServerContext["ctypeid"].ToString();
            var cfullname = ServerContext["cfullname"].ToString();
            // For other operators the start depends on the context's ctypeid. An empty one
            // defaults the group to 00001 and limits Branch to selfhelp=0. An id whose first five
            // characters are 00004 moves the radio to index 1 with type 64. Any other id keeps
            // type 1 and the selfhelp filter. Substring(0, 5) throws for a non-empty id shorter
            // than five characters.
            if (!AppUtils.IsJmOperator)
            {
                if (string.IsNullOrEmpty(ctypeid))
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "1");
                    SelectorUtils.SetSelectorSqlForWhere(this.Branch, " and selfhelp=0");
                }
                else
                {
                    if (ctypeid.Substring(0, 5).Equals("00004"))
                    {
                        _BCGroup.RdoControl_SetSelectIndex(1);
                        _BCGroup.TCControl_SetValueAndText(ctypeid, cfullname);
                        SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "64");
                    }
                    else
                    {
                        _BCGroup.TCControl_SetValueAndText(ctypeid, cfullname);
                        SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "1");
                        SelectorUtils.SetSelectorSqlForWhere(this.Branch, " and selfhelp=0");
                    }
                }
            }
            else
            {
                // These operators cannot change the branch: the radio is locked on index 1, and
                // control 1 is disabled with defaults from the form's own ctypeid and cfullname.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, btypeid);
                _BCGroup.TCControl_SetDefaultText(1, bfullname);
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "64");
            }
            // The context's btypeid and bfullname go both into the selector and into the
            // DataController under the same keys.
            this.Form.sBtype.Value = ServerContext["btypeid"].ToString();
            this.Form.sBtype.Text = ServerContext["bfullname"].ToString();
            this.Form.DataController.SetValue("btypeid", ServerContext["btypeid"].ToString());
            this.Form.DataController.SetValue("bfullname", ServerContext["bfullname"].ToString());
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // A branch counts as chosen only when its text is non-empty and its value is neither
            // null nor empty. Otherwise the user is told and focus moves to Branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // includeYF shows or hides the ApTotalYF column before the refresh, and
            // Convert.ToString turns a null Filter into an empty string.
            Form.QrySearchAPGrid.Columns["ApTotalYF"].IsVisible = Form.includeYF.IsChecked;
            var qparams = Form.SaveData();
            qparams["Filter"] = Convert.ToString(Form.Filter.Value);
            Form.GetControl<DataGrid>("QrySearchAPGrid").Pager.Refresh(qparams);
        }
        /// <summary>
        /// Opens the bill detail page for the selected unit, and returns without opening anything
        /// when no row is selected. The page gets the grid's last query parameters through Clone(),
        /// with btypeid and bfullname taken from the row. It also gets flag YFKCX, includeYS 0, and
        /// includeYF turned from a boolean into 1 or 0, so true becomes 1.
        /// </summary>
        internal void DetailBills(object sender,EventArgs e)
        {
           PageAction act = new ShouldPorRBillDetailAction();
           var record = Form.QrySearchAPGrid.SelectedRowData;
           if(record == null)
           {
               return;
           }
           IHashObject qparams = Form.QrySearchAPGrid.Pager.QueryParams.Clone();
           qparams["btypeid"] = record["btypeid"];
           qparams["bfullname"] = record["btypeid_bfullname"];
           qparams["flag"] = "YFKCX";
           qparams["includeYS"] = 0;
           qparams["includeYF"] = qparams.GetValue<bool>("includeYF") ? 1 : 0;
           act.PageParams = qparams;
           act.ExecuteMDI();
        }

        public QrySearchAPAction(QrySearchAPForm form)
            : base(form)
        {

        }

        public QrySearchAPAction()
            : base()
        {

        }

        /// <summary>
        /// Loads the form from Buy/QrySearchAP.gaml.
        /// </summary>
        protected override QrySearchAPForm CreateForm()
        {
            return GamlReader.LoadForm<QrySearchAPForm>("Buy/QrySearchAP.gaml");
        }
    }
}
