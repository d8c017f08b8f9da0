/*
 * Runs the branch expense analysis page. Initialize wires a branch group control over the branch
 * type radio list and the Branch selector. It also limits the account selector to children of a
 * fixed parent that match the branch's type id, and B_GroupChanged reapplies that filter whenever
 * the branch changes. ShowData validates dates, branch and account before querying, and Detail
 * opens the chosen row with the grid's last query. Initialize must run first, because it sets the
 * Branch field that ShowData and B_GroupChanged use.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Account.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Account
{
	//网络费用分析 Action
	public class DePartFeeRptAction : PageAction<DePartFeeRptForm, DePartFeeRptServiceProxy>
	{
        //选择器编辑控件
        XWSelectorEdit Branch;
        /// <summary>
        /// Wraps the branch type radio list and the Branch selector, and is set once in Initialize.
        /// </summary>
        BCGroupControl _BCGroup;
		//初始化
		public override void Initialize()
		{
			base.Initialize();
            // The saved form values supply the default type id and name used below when
            // IsJmOperator is true.
            IHashObject paramsCopy = Form.SaveData().Clone();
            string tid = paramsCopy.GetValue<string>("ctypeid");
            string tname = paramsCopy.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string onewpath = Form.Employee.Name;
            // At both group levels, changing the choice clears the Employee and Atype controls,
            // and level 1 accepts only leaf choices.
            _BCGroup.TCControl_SetClearControls(0, onewpath);
            _BCGroup.TCControl_SetClearControls(1, onewpath);
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            string tworpath = Form.Atype.Name;
            _BCGroup.TCControl_SetClearControls(0, tworpath);
            _BCGroup.TCControl_SetClearControls(1, tworpath);
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            // When IsJmOperator is false, the group starts on a fixed value and the branch
            // selector lists only rows with selfhelp=0. Otherwise the radio choice is locked on
            // its second option and level 1 is fixed to the type id and name read above.
            if (!AppUtils.IsJmOperator)
            {
                //非加盟
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, tid);
                _BCGroup.TCControl_SetDefaultText(1, tname);
            }
            //二级会计科目增加选择功能
            SelectorUtils.SetSelectorIsOnlyList(Form.Atype, true);
            // Branch.Value must already hold a value here, because ToString is called on it. The
            // returned type id is escaped and placed in the account selector's SQL filter.
            string typeid = Service.GetSonBranchId(Branch.Value.ToString());
            SelectorUtils.SetSelectorSqlForWhere(Form.Atype, "and left(Parid,10) = '0000400003' and BCTypeId = '" + EscapeSql(typeid) + "'");
            Branch.Change += new EventHandler(B_GroupChanged);
            RadioButtonList rdoBranchType = Form.FindControl("BranchType") as RadioButtonList;
            // Switching the branch type clears the employee and Dtype choices.
            rdoBranchType.Change += delegate(object sender, EventArgs e)
            {
                Form.Employee.Value = "";
                Form.Employee.Text = "";
                Form.Dtype.Value = "";
                Form.Dtype.Text = "";
            };
        }
		
		//展示数据
		internal void ShowData (object sender, EventArgs e)
		{
            // Checks run in order and stop at the first failure. Missing dates come first, then a
            // start after the end, then a branch with empty text or an empty value; the account is
            // checked only after all of these pass.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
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
                // The query needs an atypeid that is both present and non-empty. Either failure
                // shows the same message and stops without refreshing.
                IHashObject data = Form.SaveData().Clone();
                if (!data.ContainsKey("atypeid"))
                {
                    MessageBox.Show("必需选择至少一个具体的会计科目");
                    return;
                }
                else if (data["atypeid"].ToString() == string.Empty)
                {
                    MessageBox.Show("必需选择至少一个具体的会计科目");
                    return;
                }
                data["_stat"] = true;
                Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
           }
		}
		
		//显示费用详细
		internal void Detail (object sender, EventArgs e)
		{
			PageAction action = new DePartFeeRptBillDetailAction();
            IHashObject gridrow=Form.grid.SelectedRowData;
            if (gridrow == null) return;
            // Detail parameters are the pager's last query parameters plus the row's dtypeid, so
            // the detail page follows the filters of the last refresh rather than the current
            // form.
            IHashObject pageparam = Form.grid.Pager.QueryParams;
            pageparam["dtypeid"] = gridrow["dtypeid"].ToString();
			action.PageParams=pageparam;
			action.ExecuteMDI();
		}
        internal void B_GroupChanged(object sender, EventArgs e)
        {
            string typeid = Service.GetSonBranchId(Branch.Value.ToString());
            SelectorUtils.SetSelectorSqlForWhere(Form.Atype, "and left(Parid,10) = '0000400003' and BCTypeId = '" + EscapeSql(typeid) + "'");
            // When the type id begins with 00004, the employee and Dtype choices are cleared as
            // well.
            if (typeid.Substring(0, 5) == "00004")
            {
                Form.Employee.Value = "";
                Form.Employee.Text = "";
                Form.Dtype.Value = "";
                Form.Dtype.Text = "";
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the id stays inside the quoted SQL literal. For
            // example, O'Neil becomes O''Neil, and null passes through unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        public DePartFeeRptAction (DePartFeeRptForm form) : base(form)
		{ 
		}

		public DePartFeeRptAction ()
		{
		}

		//加载Form用的gaml文件
		protected override DePartFeeRptForm CreateForm ()
		{
			return GamlReader.LoadForm<DePartFeeRptForm> ("Account/DePartFeeRpt.gaml");
		}
	}
}
