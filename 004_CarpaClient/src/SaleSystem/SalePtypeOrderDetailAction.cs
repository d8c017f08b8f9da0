/*
 * Runs an order-detail statistics page. Initialize sets the grid display mode and builds the
 * branch group. It picks sBtype's selector type from the page parameter rdobcgroup, or locks the
 * group when AppUtils.IsJmOperator is true. It also links the parent-type selector to the child
 * type and hooks branch selection. Picking a branch asks the service for an operation list and
 * fills OpID1 with it. doStat checks two date ranges and the branch, then refreshes the grid with
 * a statistics flag. ShowBtypeOrder opens SaleBtypeOrderAction for the selected row, carrying over
 * the branch-group values of the last query.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;


namespace CarpaClient.SaleSystem
{
    public class SalePtypeOrderDetailAction : PageAction<SalePtypeOrderDetailForm, SalePtypeOrderDetailServiceProxy>
    {
        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;

        public SalePtypeOrderDetailAction(SalePtypeOrderDetailForm form)
            : base(form)
        {
        }

        public SalePtypeOrderDetailAction()
        {
        }

        protected override SalePtypeOrderDetailForm CreateForm()
        {
            return GamlReader.LoadForm<SalePtypeOrderDetailForm>("SaleSystem/SalePtypeOrderDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The radio list and the grid start with the same mode; DoChangeDisplayMode keeps them
            // matched afterwards.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
           
            // A clone of the saved data; it supplies ctypeid and cfullname for the IsJmOperator
            // branch and later becomes the form's DataSource.
            IHashObject data = Form.SaveData().Clone();
            string cfullname = data.GetValue<string>("cfullname");
            string ctypeid = data.GetValue<string>("ctypeid");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // A comma-separated list of the names of sBtype, sKtype and Employee, registered for
            // both group controls.
            string ClearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, ClearControls);
            _BCGroup.TCControl_SetClearControls(1, ClearControls);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Unlike the plain selector switch, this handler also resets the branch: index 0 sets
            // "00001" with type "2", and any other index sets "00004" with type "32".
            EventHandler gohandler = (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
                }
                else
                {
                    _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };
            rdo.Change += gohandler;
            // The index is applied after the handler is attached; for non-IsJmOperator users, the
            // PageParams branch set just below is what the control holds afterwards.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                // The branch value and text are looked up in PageParams under Branch's own
                // DataField and DisplayField names.
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                // An rdobcgroup of 1 gives type "32"; any other value gives type "2".
                if (Form.PageParams.GetValue<int>("rdobcgroup") != 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
            // Choosing a parent type clears the child type's value, text and ochildfullname, so no
            // child from another parent remains.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, new SelectorAfterSelected((sender, e, selecteddata) =>
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            }));

            // Both the enter-press and the selection callbacks of the Branch selector are routed
            // to doBranchSelectedPress.
            Form.DataSource = data;
            (Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
        }

        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if(objReturn ==null) return;
            IList returndata = objReturn.GetValue<System.Collections.IList>("returndata");
            string bctypeid = "";
            // With several returned rows only the last row's bctypeid is kept; with none, an empty
            // string is sent to the service.
            foreach (IHashObject rowdata in returndata)
            {
                bctypeid = rowdata.GetValue<string>("bctypeid");
            }
          
            // The callback replaces OpID1's data source, then adds a blank item with value 0 and
            // selects it, so no operation is preselected.
            Service.GetOperationList(1, bctypeid, new WebServiceSucceedEventHandler<System.Collections.IList>(list1 =>
            {
                Form.OpID1.DataSource = list1;
                ListItem item = new ListItem();
                item.Value = 0;
                item.Text = "";
                Form.OpID1.Items.Add(item);
                Form.OpID1.Value = 0;
            }));
        }

        internal void doStat(object sender, EventArgs e)
        {
            
         
            // Checks run in order: entry dates, delivery dates, then branch; the first failure
            // shows its message and stops the query.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }

            // Equal start and end dates pass; only a start later than the end is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }
            if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            

            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            IHashObject data = Form.SaveData();
            // The flag travels inside the query data sent through the pager refresh.
            data["_stat"] = true;
            Form.grid.Pager.Refresh(data);
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }
        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // A null value reads as empty, so the selector is not opened without a parent type.
            string parenttype = Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(parenttype))
                return;
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                if (selecteddata == null)
                    return;
                // A selection that returns no rows leaves the child type unchanged.
                if (selecteddata.GetValue<int>("returndatacount") == 0)
                    return;
                var returndata = selecteddata.GetValue<IList>("returndata");
                // Only Value is set, taken from the first returned row's field named by
                // returndisplayfield.
                Form.sOChildtype.Value = (returndata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, parenttype);
        }

        internal void ShowBtypeOrder(object sender, EventArgs e) 
        {
            IHashObject r = Form.grid.SelectedRowData;
            // Summary rows are not real orders and open nothing.
            if(r == null || DressGrid.IsTotalRow(r))
                return;
            IHashObject qryp = Form.grid.Pager.QueryParams;
            // The selected row object itself is changed in place with the last query's rdobcgroup,
            // ctypeid and cfullname before it becomes the new page's parameters.
            r["rdobcgroup"] = qryp["rdobcgroup"].ToString();
            r["ctypeid"] = qryp["ctypeid"].ToString();
            r["cfullname"] = qryp["cfullname"].ToString();

            new SaleBtypeOrderAction()
            {
                PageParams = r 
            }.ExecuteMDI();
        }
    }
}
