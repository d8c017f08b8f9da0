/*
 * Runs a product order statistics page. Initialize ties a radio list to a branch selector,
 * choosing between two branch groups. For franchise operators it locks the group to the operator's
 * own branch. The query handler checks an entry-date range, a delivery-date range and the branch,
 * then refreshes the grid pager with the form data. Other handlers load an operator list after a
 * branch is picked, cascade a parent type into a child type, and open list, detail or per-branch
 * pages with parameters taken from the form or from the last query.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    public class SalePtypeOrderAction : PageAction<SalePtypeOrderForm, SalePtypeOrderServiceProxy>
    {


        #region 属性定义
        /// <summary>
        /// Looked up by name in Initialize; doStat refuses to query until both its Text and Value
        /// are filled.
        /// </summary>
        private XWSelectorEdit Branch;
        #endregion

        private BCGroupControl _BCGroup;
        #region 初始化方法
        public override void Initialize()
        {
            base.Initialize();

            // Read before any control is changed, so these hold the values the form loaded with;
            // they are used only as the locked defaults for franchise operators.
            IHashObject userData = Form.SaveData().Clone();
            string ctypeid = userData.GetValue<string>("ctypeid");
            string cfullname = userData.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Comma-separated names of the sBtype, sKtype and Employee controls, registered for
            // both positions 0 and 1 so either group choice clears the same three controls.
            string clearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);
            _BCGroup.TCControl_SetClearControls(1, clearControls);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            _BCGroup.TCControl_SetSelectType(0, "SELECTTYPE=11|ISQUICKQUERY=1");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Switching the radio resets the branch value and text and changes sBtype's select
            // type, so sBtype's choices follow the chosen group.
            rdo.Change += delegate(object sender, EventArgs e)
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
            // Ordinary operators start on the first choice with the same values the Change handler
            // sets for index 0. Franchise operators get the radio and second selector disabled and
            // preset to their own ctypeid and cfullname, so they cannot change them.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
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
            // A new parent type clears the child value, its text and the bound "ochildfullname"
            // field, so a child of the old parent cannot stay selected.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
              {
                  Form.sOChildtype.Value = null;
                  Form.sOChildtype.Text = null;
                  Form.DataController.SetValue("ochildfullname", null);
              });
            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        #endregion
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;
            IList selecteddata = objReturn.GetValue<IList>("returndata");
            string bctypeid = "";
            // With several returned rows only the last row's bctypeid is kept; an empty list
            // leaves "" and that is still sent to GetOperationList.
            foreach (IHashObject c in selecteddata)
            {
                bctypeid = c.GetValue<string>("bctypeid");
            }
            Service.GetOperationList(1, bctypeid, delegate(IList list1)
            {
                Form.OpID1.DataSource = list1;
                // The blank item with value 0 is added after the data source is bound and then
                // selected, so the list starts with no operator chosen.
                Galbenia.Windows.Controls.ListItem iStart = new Galbenia.Windows.Controls.ListItem();
                iStart.Value = 0;
                iStart.Text = "";
                Form.OpID1.Items.Add(iStart);
                Form.OpID1.Value = 0;
            });
        }
        /// <summary>
        /// 'btnBegin'按钮Click事件实现
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            //进行查询分析
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置录单结束日期！");
                return;
            }

            // Only a start later than the end is rejected; equal dates pass. The delivery range
            // below follows the same rule.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }

            if (Form.jhstartdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货开始日期！");
                return;
            }

            if (Form.jhenddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置交货结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            // Both the display text and the value must be set; a null Branch.Value counts as unset.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // Clearing first keeps rows from the previous query off screen. The cloned form data
            // becomes the pager's query parameters, which ShowBtypeOrder later reads back.
            IHashObject userData = Form.SaveData().Clone();
            Form.GetControl<XWGrid>("grid").Clear();
            Form.grid.Pager.Refresh(userData);
        }
        internal void ShowList(object sender, EventArgs e)
        {
            // ShowList and ShowDetail both open a new page as an MDI child with a clone of the
            // current form data as PageParams; neither checks that a query has run.
            PageAction page = new SalePtypeOrderListAction();
            IHashObject paramsitem = Form.SaveData().Clone();
            page.PageParams = paramsitem;
            page.ExecuteMDI();
        }
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction page = new SalePtypeOrderDetailAction();
            IHashObject paramsitem = Form.SaveData().Clone();
            page.PageParams = paramsitem;
            page.ExecuteMDI();
        }
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string ParentID = Convert.ToString(Form.sOParenttype.Value);
            // No selector opens until a parent type is chosen.
            if (string.IsNullOrEmpty(ParentID)) return;
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;
                IList result = selecteddata.GetValue<IList>("returndata");
                // Takes the first returned row only, reading the field whose name the selector
                // reports in "returndisplayfield".
                Form.sOChildtype.Value = (result[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, ParentID);
        }
        /// <summary>
        /// 查看分支机构订货情况明细
        /// </summary>
        internal void ShowBtypeOrder(object sender, EventArgs e)
        {
            IHashObject paramsitem = Form.grid.SelectedRowData;
            if (paramsitem == null) return;
            // The group and branch come from the last query's parameters, not the live form, so
            // the drill-down matches the rows shown even if filters were edited after querying.
            // They are written into the selected row's own object before it is handed on.
            IHashObject userData = Form.grid.Pager.QueryParams;
            paramsitem["rdobcgroup"] = userData["rdobcgroup"].ToString();
            paramsitem["ctypeid"] = userData["ctypeid"].ToString();
            paramsitem["cfullname"] = userData["cfullname"].ToString();
            var page = new SaleBtypeOrderAction { PageParams = paramsitem };
            page.ExecuteMDI();
        }
        #region 构造函数
        public SalePtypeOrderAction(SalePtypeOrderForm form)
            : base(form)
        {

        }

        public SalePtypeOrderAction()
            : base()
        {

        }
        #endregion
        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns>窗体实例</returns>
        protected override SalePtypeOrderForm CreateForm()
        {
            // The page layout is loaded from this gaml resource.
            return GamlReader.LoadForm<SalePtypeOrderForm>("SaleSystem/SalePtypeOrder.gaml");
        }
    }
}
