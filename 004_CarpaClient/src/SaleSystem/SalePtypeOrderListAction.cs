/*
 * Runs a sales order query page with a branch filter, two date ranges, a product-type filter and a
 * drill-down. Initialize links the branch radio list, the Branch selector and the sBtype select
 * type, sets their defaults by operator kind, and hooks the selectors. Picking a branch loads an
 * operation list into OpID1. doStat checks the filters and then refreshes the grid pager from a
 * snapshot of the form. ShowBtypeOrder later reads that pager's stored query params, so it depends
 * on a doStat having run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Selector;

using CarpaServer.SaleSystem.Proxy;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    using System.Windows.Controls.Primitives;
	
	/// <summary>
	/// SalePtypeOrderListAction页面操作类
	/// </summary>
    public class SalePtypeOrderListAction : PageAction<SalePtypeOrderListForm, SalePtypeOrderListServiceProxy>
	{
        /// <summary>
        /// Found by name in Initialize; doStat reads its Text and Value to require a branch before
        /// any query runs.
        /// </summary>
        XWSelectorEdit Branch;

        /// <summary>
        /// Wraps the BranchGroup container, the BranchType radio list and the Branch selector so
        /// Initialize can set defaults, enabled state and clear targets through one object.
        /// </summary>
        private BCGroupControl _BCGroup;

        /// <summary>
        /// 初始化此页面操作类的新实例
        /// </summary>
        /// <param name="form">窗体</param>
        public SalePtypeOrderListAction(SalePtypeOrderListForm form)
            : base(form) { }

		
		/// <summary>
        /// 初始化此页面操作类的新实例
        /// </summary>
        public SalePtypeOrderListAction() { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>返回初始化后的窗体实例。</returns>
        protected override SalePtypeOrderListForm CreateForm()
        {
            // The generic type must match the form class this action is declared for, or the
            // loaded layout will not fit the Form members used below.
            return GamlReader.LoadForm<SalePtypeOrderListForm>("SaleSystem/SalePtypeOrderList.gaml");
        }


        /// <summary> 
        /// 执行初始化操作
        /// </summary>
        public override void Initialize(){


            base.Initialize();
            // Taken before any control is changed below, and handed back as the form's DataSource
            // at the end of Initialize.
            var formData = this.Form.SaveData().Clone();
            var ctypeid = formData.GetValue<string>("ctypeid");
            var cfullname = formData.GetValue<string>("cfullname");

            this._BCGroup = new BCGroupControl(this.Form, this.Form.BranchGroup, "BranchType", "Branch");

            //界面进来先清理
            string fieldName = this.Form.sBtype.Name + "," + this.Form.sKtype.Name + "," + this.Form.Employee.Name;

            // The same three control names are registered under index 0 and index 1, so both radio
            // choices clear the same fields.
            this._BCGroup.TCControl_SetClearControls(0, fieldName);
            this._BCGroup.TCControl_SetClearControls(1, fieldName);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Switching the radio sets the branch value and text and the sBtype select type
            // together: index 0 gives "00001" and "2", and any other index gives "00004" and "32".
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {
                    this._BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
                }
                else
                {
                    this._BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }

            };
            //根据情形设置默认值
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));

            // Internal operators take the radio index and the branch value and text from the page
            // params. The keys are the Branch control's DataField and DisplayField.
            if (!AppUtils.IsJmOperator)//内部经营户
            {
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));

                // Sets the select type again from the same rdobcgroup param so it matches the
                // radio index. For example, 1 gives "32" and 0 gives "2".
                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
                }

            }
            else   //加盟经营户
            {
                // Franchise operators are locked to radio index 1 with the radio and that branch
                // control disabled. The branch default comes from the ctypeid and cfullname read
                // from the form data.
                this._BCGroup.RdoControl_SetIsEnabled(false);
                this._BCGroup.RdoControl_SetSelectIndex(1);
                this._BCGroup.TCControl_SetIsEnabled(1, false);
                this._BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                this._BCGroup.TCControl_SetDefaultText(1, cfullname);

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
            //选择上级类型后清空下级类型

            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                // Clears the child control and its bound ochildfullname field, so no child type
                // from the previous parent is left behind.
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });
            Form.DataSource = formData;

            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        /// <summary>
        /// Wired to both Enter and selection in the Branch selector. It returns early when the
        /// selector gives back nothing.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;

            var list = objReturn.GetValue<IList>("returndata");
            var bctypeid = "";
            // The loop overwrites bctypeid on each row, so only the last returned row counts. An
            // empty list leaves it as "".
            foreach (IHashObject item in list)
            {
                bctypeid = item.GetValue<string>("bctypeid");
            }

            Service.GetOperationList(1, bctypeid, delegate(IList list1)
            {
                Form.OpID1.DataSource = list1;
                // After the service list is bound, a blank item with Value 0 is added and
                // selected, so OpID1 starts on no operation.
                ListItem item = new ListItem();
                item.Value = 0;
                item.Text = "";
                Form.OpID1.Items.Add(item);
                Form.OpID1.Value = 0;

            });
        }

        //统计
        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure: entry dates must be set with
            // start not later than end, then the same for delivery dates, then a branch must be
            // chosen.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
            }
            else if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                var queryData = Form.SaveData().Clone();
                // The grid is cleared before the pager refresh. The snapshot passed in becomes
                // Pager.QueryParams, which ShowBtypeOrder reads later.
                Form.GetControl<XWGrid>("grid").Clear();
                Form.grid.Pager.Refresh(queryData);
            }
            
        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string parentType = Convert.ToString(Form.sOParenttype.Value);

            // The child selector opens only after a parent type is chosen, and the parent value is
            // passed as its last argument.
            if (string.IsNullOrEmpty(parentType)) return;

            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // A cancelled or empty selection changes nothing. Otherwise the first row's value
                // for the field named by returndisplayfield is used.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                var returnData = selecteddata.GetValue<IList>("returndata");

                Form.sOChildtype.Value = (returnData[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            },
               "O", "5", "", false, false, parentType
            );
        }

        //明细
        internal void ShowBtypeOrder(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            // The params come from the last doStat refresh, not the current form, so the detail
            // page matches the rows shown even if the filters have changed since.
            var dataQueryParamHash = Form.grid.Pager.QueryParams;
            data["rdobcgroup"] = dataQueryParamHash["rdobcgroup"].ToString();
            data["ctypeid"] = dataQueryParamHash["ctypeid"].ToString();
            data["cfullname"] = dataQueryParamHash["cfullname"].ToString();
            // The selected row, extended with the three query values, becomes the new page's
            // params, and the page opens in MDI.
            var pageAction = new SaleBtypeOrderAction();
            pageAction.PageParams = data;
            
            pageAction.ExecuteMDI();
        }			
	}
}
