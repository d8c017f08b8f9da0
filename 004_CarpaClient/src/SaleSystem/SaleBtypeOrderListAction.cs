/*
 * Runs the customer online-order monitoring page. Initialize wires a BCGroupControl that joins the
 * BranchType radio list with the Branch selector. It presets these from page parameters, or locks
 * them for a JM operator. It also re-points the sBtype selector type whenever the radio changes.
 * Picking a branch loads that branch's operation list into OpID1. doStat checks the two date
 * ranges and the branch before refreshing the grid pager. ShowPtypeOrder opens the per-row order
 * page, carrying the last query's branch group and customer.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;
using System.Collections;
using System.Collections.Generic;
namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 客户在线下单监控。
    /// </summary>
    public class SaleBtypeOrderListAction : PageAction<SaleBtypeOrderListForm, SaleBtypeOrderListServiceProxy>
    {
        /// <summary>
        /// Branch refers to the same Branch control that the group control drives. It is set in
        /// Initialize and read again by doStat for validation.
        /// </summary>
        private XWSelectorEdit Branch;
        private CarpaClient.Selector.BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
            // The form data is captured before any control is reset, and it is assigned back as
            // the data source at the end of Initialize.
            IHashObject fparams = Form.SaveData().Clone();
            String ctypeid = fparams.GetValue<String>("ctypeid");
            String cfullname = fparams.GetValue<String>("cfullname");


            // The group control ties the BranchGroup container, the BranchType radio list and the
            // Branch selector together by name.
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            // The tag is the comma-joined names of sBtype, sKtype and Employee. Registering it on
            // both tab indexes 0 and 1 makes either branch tab clear those three controls.
            string tagStr = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;

            _BCGroup.TCControl_SetClearControls(0, tagStr);
            _BCGroup.TCControl_SetClearControls(1, tagStr);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo;
            rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += delegate(Object sender, EventArgs e)
            {
                // Index 0 selects the internal branch defaults and sBtype select type "2". Any
                // other index selects the franchise defaults and type "32".
                if (rdo.SelectedIndex == 0)
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    Form.sBtype.SetSelectorSelectType("2");
                }
                else
                {
                    _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
                    Form.sBtype.SetSelectorSelectType("32");
                }
            };

            // The page parameter rdobcgroup picks the initial radio index.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                // The branch value and text are looked up in PageParams under the keys named by
                // the Branch control's DataField and DisplayField. rdobcgroup equal to 1 gives
                // select type "32", and any other value gives "2".
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<String>(Branch.DataField), Form.PageParams.GetValue<String>(Branch.DisplayField));
                if (Form.PageParams.GetValue<int>("rdobcgroup") != 1)
                {
                    Form.sBtype.SetSelectorSelectType("2");
                }
                else
                {
                    Form.sBtype.SetSelectorSelectType("32");
                }
            }
            else
            {
                // For a JM operator the radio is disabled and forced to index 1, and tab 1 is
                // disabled. Tab 1 then defaults to the ctypeid and cfullname read from the form
                // data, so the branch cannot be changed.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                Form.sBtype.SetSelectorSelectType("32");
            }


            // Choosing a parent type empties the child type's value and text and the
            // ochildfullname data field, so a child from the old parent is not kept.
            Form.sOParenttype.SetSelectorReturnEvent(delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });

            // The captured values are put back as the data source. After that, both Enter and a
            // pick in the branch selector are routed to doBranchSelectedPress.
            Form.DataSource = fparams;
            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
            
        }

        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // A null return, for example a cancelled selection, changes nothing.
            if (objReturn == null) return;
            IList returnData = objReturn.GetValue<IList>("returndata");
            string orgid = "";
            // Only the last row's bctypeid is kept. For rows A then B, orgid becomes B. With no
            // rows, orgid stays empty.
            foreach (IHashObject data in returnData)
            {
                orgid = data.GetValue<String>("bctypeid");
            }

            // The operation list is fetched asynchronously with 1 as the first argument, and the
            // callback fills OpID1.
            Service.GetOperationList(1, orgid, delegate(IList list1)
            {
                Form.OpID1.DataSource = list1;
                // A blank item with value 0 is appended and then selected, so no operator is
                // preselected.
                ListItem li = new ListItem();
                li.Value = 0;
                li.Text = "";
                Form.OpID1.Items.Add(li);
                Form.OpID1.Value = 0;
            });
        }

        /// <summary>
        /// 查询统计
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order and the first failure shows its message and stops. Each date
            // pair must be set and must not run backwards, and equal dates are allowed.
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

            // Both the branch text and the branch value must be non-empty. Focus returns to the
            // selector, so the user can pick one straight away.
            if ((Branch.Text == "") || (Branch.Value == null || Branch.Value.ToString() == ""))
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            IHashObject fparams = Form.SaveData().Clone();
            Form.GetControl<XWGrid>("grid").Clear();
            // The grid is cleared, then the pager queries with a clone of the form data.
            Form.grid.Pager.Refresh(fparams);

        }

        /// <summary>
        /// 打开品牌销售订单
        /// </summary>
        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            // Nothing happens without a selected row.
            IHashObject selectdata = Form.grid.SelectedRowData as IHashObject;
            if (selectdata == null) return;
            // The extra keys come from the pager's last query parameters, not from the current
            // form. Each of the three must be present, since ToString is called on it. The keys
            // are written into the selected row's own data object, which then becomes the order
            // page's PageParams.
            IHashObject formdata = Form.grid.Pager.QueryParams as IHashObject;
            selectdata["rdobcgroup"] = formdata["rdobcgroup"].ToString();
            selectdata["ctypeid"] = formdata["ctypeid"].ToString();
            selectdata["cfullname"] = formdata["cfullname"].ToString();
            new SalePtypeOrderAction() { PageParams = selectdata }.ExecuteMDI();
        }

        /// <summary>
        /// SaleBtypeOrderListAction构造函数
        /// </summary>
        public SaleBtypeOrderListAction(SaleBtypeOrderListForm form) : base(form) { }

        /// <summary>
        /// SaleBtypeOrderListAction构造函数
        /// </summary>
        public SaleBtypeOrderListAction() { }

        protected override SaleBtypeOrderListForm CreateForm()
        {
            return GamlReader.LoadForm<SaleBtypeOrderListForm>("SaleSystem/SaleBtypeOrderList.gaml");
        }
    }
}
