/*
 * Runs the employee sales query page. Initialize wires a branch selector group in which a branch
 * change clears the Employee selector, narrows the selectors by IsJmOperator, and presets the
 * branch from the ctypeid and cfullname in the form's initial data. doStat validates the date
 * range and branch, clears the grid, and refreshes its pager with the form data. doBtypeMx and
 * doShowLine open child pages as MDI windows, passing a clone of the form data as their page
 * parameters.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;


namespace CarpaClient.SaleSystem
{
	public class UQueryEtypeSaleAction : PageAction<UQueryEtypeSaleForm, UQueryEtypeSaleServiceProxy>
	{
		XWSelectorEdit Branch;
		CarpaClient.Selector.BCGroupControl _BCGroup;
		public UQueryEtypeSaleAction(UQueryEtypeSaleForm form)
			: base(form)
		{
		}
		public UQueryEtypeSaleAction()
			: base()
		{
		}
		public override void Initialize()
		{
			base.Initialize();
			IHashObject dr = this.Form.SaveData().Clone();
			string curctype = dr.GetValue<string>("ctypeid");
			string curcfullname = dr.GetValue<string>("cfullname");
			//根据按钮初始化相应的控件状态
			this._BCGroup = new CarpaClient.Selector.BCGroupControl(this.Form, this.Form.BranchGroup, "BranchType", "Branch");
			// Both selectors are given the Employee control's name as the control to clear when
			// they change.
			string NeedClearControls = this.Form.Employee.Name;
			_BCGroup.TCControl_SetClearControls(0, NeedClearControls);
			_BCGroup.TCControl_SetClearControls(1, NeedClearControls);
			//根据帐套真实性来决定选择器的显示哪些数据
			Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
			RadioButtonList radioButton = this.Form.FindControl("BranchType") as RadioButtonList;
			// The Employee where clause is reapplied whenever the radio list moves to index 0; a
			// move to any other index runs nothing here.
			radioButton.Change += delegate(object sender, EventArgs e)
			{
				if (radioButton.SelectedIndex == 0)
				{
					SelectorUtils.SetSelectorSqlForWhere(this.Form.Employee, "and selfhelp=0 ");
				}
			};
			
			// A non-Jm operator is held on selector 0, which is disabled, with ctypeid as its
			// default and both Branch and Employee narrowed. A Jm operator gets the radio list
			// disabled, index 1 selected, and selector 1 locked to ctypeid.
			if (!AppUtils.IsJmOperator)
			{

				this._BCGroup.RdoControl_SetSelectIndex(0);
				this._BCGroup.TCControl_SetIsEnabled(0, false);
				SelectorUtils.SetSelectorSqlForWhere(this.Branch, "and selfhelp=0 ");
				SelectorUtils.SetSelectorSqlForWhere(this.Form.Employee, "and selfhelp=0 ");
				this._BCGroup.TCControl_SetDefaultValue(0, curctype);
				this._BCGroup.TCControl_SetDefaultText(0, curcfullname);
				
			}
			else
			{
				this._BCGroup.RdoControl_SetIsEnabled(false);
				this._BCGroup.RdoControl_SetSelectIndex(1);
				this._BCGroup.TCControl_SetIsEnabled(1, false);
				this._BCGroup.TCControl_SetDefaultValue(1, curctype);
				this._BCGroup.TCControl_SetDefaultText(1, curcfullname);
				
			}
		}

		internal void doStat(object sender, EventArgs e)
		{
			if (this.Form.startdate.Value == null)
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			if (this.Form.enddate.Value == null)
			{
				MessageBox.Show("请正确设置结束日期！");
				return;
			}
			// Both dates are known to be non-null at this point, and equal dates pass, so a
			// single-day range is accepted.
			if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			if (this.Branch.Text == "" || this.Branch.Value == null || this.Branch.Value.ToString() == "")
			{
				MessageBox.Show("请先选择分支机构后再查询！");
				this.Branch.Focus();
				return;
			}
			((XWGrid)this.Form.GetControl<XWGrid>("grid")).Clear();
			IHashObject myData = this.Form.SaveData();
			this.Form.grid.Pager.Refresh(myData);
		}
		internal void doBtypeMx(object sender, EventArgs e)
		{
			IHashObject mydb = this.Form.grid.SelectedRowData;
			if (mydb == null) return;

			// A row whose sonsum_temp is above 0 has child employees, so only a row with 0 opens
			// the linked-customer page.
			if (mydb.GetValue<int>("sonsum_temp") > 0)
			{
				MessageBox.Show("职员不是最末级不能查看关联客户信息!");
			}
			else
			{
				// The child page receives a clone of the current filters with parid set to the
				// selected row's etypeid.
				IHashObject parPa = this.Form.SaveData().Clone();
				parPa["parid"] = mydb.GetValue<string>("etypeid");
				PageAction action = new UQueryConBtypeAction() { PageParams = parPa };
				action.ExecuteMDI();
			}
		}
		internal void doShowLine(object sender, EventArgs e)
		{
			IHashObject parPa = this.Form.SaveData().Clone();
			// The line view gets the same filters as this page, with no row selection needed.
			PageAction action = new UQueryEtypeSaleListAction() { PageParams = parPa };
			action.ExecuteMDI();
		}

		protected override UQueryEtypeSaleForm CreateForm()
		{
			return GamlReader.LoadForm<UQueryEtypeSaleForm>("SaleSystem/UQueryEtypeSale.gaml");
		}
		internal void doGetRowNo(object sender, DataGridGetRowNoEventArgs e)
		{
		}
	}
}
