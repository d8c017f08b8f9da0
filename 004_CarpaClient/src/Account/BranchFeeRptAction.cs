/*
 * Sets up and runs a branch fee report page. Initialize wires a branch-type radio list and branch
 * selector into a BCGroupControl and protects the Employee and Atype fields from being cleared.
 * When AppUtils.IsJmOperator is true it locks the group to a saved value; otherwise it presets the
 * group and filters the Branch selector. It also limits the Atype selector to rows matching the id
 * that Service.GetSonBranchId returns for the chosen branch, and B_GroupChanged reapplies that
 * filter whenever Branch changes. ShowData validates the inputs before refreshing the grid, and
 * Detail opens a detail page that reuses the grid's query parameters.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaServer.Account.Proxy;
using CarpaClient.Selector;
using Carpa.Collections;

namespace CarpaClient.Account
{
	public class BranchFeeRptAction : PageAction<BranchFeeRptForm, BranchFeeRptServiceProxy>
	{
		private XWSelectorEdit Branch;
		private BCGroupControl _BCGroup;

		public BranchFeeRptAction(BranchFeeRptForm form)
			: base(form)
		{
		}

		public BranchFeeRptAction()
		{
		}

		protected override BranchFeeRptForm CreateForm()
		{
			return GamlReader.LoadForm<BranchFeeRptForm>("Account/BranchFeeRpt.gaml");
		}

		public override void Initialize()
		{
			// An empty atypeid is placed in the page parameters before base.Initialize runs, so
			// the key is already present during the base initialization.
			PageParams["atypeid"]="";
			base.Initialize();
			// ctypeid and cfullname read here are used only in the IsJmOperator branch, where they
			// prefill index 1 of the group control.
			IHashObject saveData = Form.SaveData().Clone();
			string ctypeid = saveData.GetValue<string>("ctypeid");
			string cfullname = saveData.GetValue<string>("cfullname");
			// The control pairs the "BranchType" radio list with the "Branch" selector; the index
			// arguments 0 and 1 in the TCControl_ calls below address entries within this control.
			_BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
			
			//设置机构类型点选时，查询条件不可清除
			string cEmployee = Form.Employee.Name;
			_BCGroup.TCControl_SetClearControls(0, cEmployee);

			//设置机构类型点选时，查询条件不可清除
			_BCGroup.TCControl_SetClearControls(1, cEmployee);

			//设置树形菜单只能选择子节点
			_BCGroup.TCControl_SetIsSelectLeaf(1, true);

			//设置机构类型点选时，查询条件不可清除
			string cAtype = Form.Atype.Name;
			_BCGroup.TCControl_SetClearControls(0, cAtype);

			//设置机构类型点选时，查询条件不可清除
			_BCGroup.TCControl_SetClearControls(1, cAtype);

			//设置树形菜单只能选择子节点
			_BCGroup.TCControl_SetIsSelectLeaf(1, true);
			// Branch is used by ShowData for validation, by the Atype filter below and by
			// B_GroupChanged.
			Branch = Form.FindControl<XWSelectorEdit>("Branch");

			//加盟操作员只能查询自己机构下的
			if (!AppUtils.IsJmOperator)
			{
				// When the operator is not a IsJmOperator user, the group starts on a fixed value
				// and text, and the Branch selector only lists rows with selfhelp=0.
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				SelectorUtils.SetSelectorSqlForWhere(Branch," and selfhelp=0");
			}
			else
			{ 
				//不可编辑
				_BCGroup.RdoControl_SetIsEnabled(false);
				//查询机构 选择树 第1个
				_BCGroup.RdoControl_SetSelectIndex(1);

				// Index 1 is disabled and filled from the saved ctypeid/cfullname, so the
				// selection is fixed to that value and cannot be changed.
				_BCGroup.TCControl_SetIsEnabled(1,false);
				_BCGroup.TCControl_SetDefaultValue(1, ctypeid);
				_BCGroup.TCControl_SetDefaultText(1, cfullname);
			}

			SelectorUtils.SetSelectorIsOnlyList(Form.Atype, true);
			// Precondition: Branch.Value must be non-null at this point, because ToString is
			// called on it without a check.
			string bctypeid = Service.GetSonBranchId(Branch.Value.ToString());
			// A null id becomes an empty string, and single quotes are doubled inside the SQL
			// literal; for example O'X becomes O''X. B_GroupChanged builds the same filter.
			SelectorUtils.SetSelectorSqlForWhere(Form.Atype, "and left(Parid,10) = '0000400003' and BCTypeId = '"+(bctypeid ?? "").Replace("'", "''")+"'");
			// The handler is attached after the first filter is applied, so only later branch
			// changes run the lookup again.
			Branch.Change += new EventHandler(B_GroupChanged);
			RadioButtonList c = Form.FindControl("BranchType") as RadioButtonList;
			// Switching the branch type clears both the value and the text of Employee.
			c.Change += (object sender, EventArgs e) =>
			{
				Form.Employee.Value = "";
				Form.Employee.Text = "";
			};
		}

		/// <summary>
		/// 显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void ShowData(object sender, EventArgs e)
		{
			// The checks run in this order: start date, end date, date order, branch. Only the
			// first failure shows its message and moves focus to that field.
			if (Form.startdate.Value == null)
			{
				MessageBox.Show("请正确设置开始日期！");
				Form.startdate.Focus();
			}
			else if (Form.enddate.Value == null)
			{
				MessageBox.Show("请正确设置结束日期！");
				Form.enddate.Focus();
			}
			else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				Form.startdate.Focus();
			}
			else if(Branch.Text=="" || Branch.Value == null || Branch.Value.ToString()=="")
			{
				MessageBox.Show("请先选择分支机构后再查询！");
				Branch.Focus();
			}
			else
			{
				IHashObject _hao = Form.SaveData();
				// atypeid must be present and non-empty. Both failures show the same message and
				// return without refreshing the grid.
				if (!_hao.ContainsKey("atypeid"))
				{
					MessageBox.Show("必需选择至少一个具体的会计科目");
					return;
				}
				if (_hao["atypeid"].ToString() == string.Empty)
				{
					MessageBox.Show("必需选择至少一个具体的会计科目");
					return;
				}
				// The _stat flag is added to the parameters that are passed to the pager refresh.
				_hao["_stat"] = true;
				Form.GetControl<DataGrid>("grid").Pager.Refresh(_hao);
			}
		}

		/// <summary>
		///详细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void Detail(object sender, EventArgs e)
		{
			PageAction page = new BranchFeeRptBillDetailAction();
			IHashObject rowData = Form.grid.SelectedRowData;
			// Nothing happens when no grid row is selected.
			if (rowData == null) return;
			IHashObject _queryParams = Form.grid.Pager.QueryParams;
			// The detail page gets the pager's current query parameters with bctypeid taken from
			// the selected row, so it applies the same filters as this grid.
			_queryParams["bctypeid"] = rowData["bctypeid"].ToString();
			page.PageParams = _queryParams;
			page.ExecuteMDI();

		}

		/// <summary>
		/// 选择机构
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void B_GroupChanged(object sender, EventArgs e)
		{
			// This repeats the lookup and filter from Initialize for the newly chosen branch.
			string bctypeid = Service.GetSonBranchId(Branch.Value.ToString());
			SelectorUtils.SetSelectorSqlForWhere(Form.Atype, "and left(Parid,10) = '0000400003' and BCTypeId = '"+(bctypeid ?? "").Replace("'", "''")+"'");
			// A null or short id is treated as not starting with 00004.
			if (bctypeid != null && bctypeid.StartsWith("00004", StringComparison.Ordinal))
			{
				Form.Employee.Value = "";
				Form.Employee.Text = "";
			}
		}
	}
}
