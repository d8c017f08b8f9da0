/*
 * Drives the single-product analysis page. Initialize builds a branch selector group over the
 * form's BranchGroup, turns on multiple selection in both of its selectors, and narrows or locks
 * the choices depending on AppUtils.IsJmOperator. doStat checks that a branch and a product are
 * chosen before sending the form's saved data to the grid pager. Initialize must run before
 * doStat, because doStat reads the Branch field that Initialize assigns.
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
	public class UQryOneWareAnalyAction : PageAction<UQryOneWareAnalyForm, UQryOneWareAnalyServiceProxy>
	{
		XWSelectorEdit Branch;
		CarpaClient.Selector.BCGroupControl _BCGroup;
		public UQryOneWareAnalyAction(UQryOneWareAnalyForm form)
			: base(form)
		{
		}
		public UQryOneWareAnalyAction()
			: base()
		{
		}
		public override void Initialize()
		{
			base.Initialize();
			// The clone is read only for ctypeid and cfullname, which become the locked default of
			// selector 1 when IsJmOperator is true.
			IHashObject dr = this.Form.SaveData().Clone();
			string curctype = dr.GetValue<string>("ctypeid");
			string curcfullname = dr.GetValue<string>("cfullname");
			//根据按钮初始化相应的控件状态
			this._BCGroup = new CarpaClient.Selector.BCGroupControl(this.Form, this.Form.BranchGroup, "BranchType", "Branch");
			this._BCGroup.TCControl_SetIsSelectMore(0, true);
			this._BCGroup.TCControl_SetIsSelectMore(1, true);
			//根据帐套真实性来决定选择器的显示哪些数据
			Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
			if (!AppUtils.IsJmOperator)
			{

				// For a non-Jm operator, the branch selector's query gets the extra where clause,
				// and the group is preset to a fixed code and text.
				SelectorUtils.SetSelectorSqlForWhere(this.Branch, "and selfhelp=0 ");
				this._BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				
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
			// Text is tested first and Value for null before ToString is called, so an empty
			// selector never throws here.
			if (this.Branch.Text == "" || this.Branch.Value == null || this.Branch.Value.ToString() == "")
			{
				MessageBox.Show("请先选择分支机构后再查询！");
				this.Branch.Focus();
				return;
			}
			if (this.Form.sPtype.Text == "" || this.Form.sPtype.Value.ToString() == "")
			{
				MessageBox.Show("请先选商品！");
				this.Form.sPtype.Focus();
				return;
			}
			IHashObject myData = this.Form.SaveData();
			this.Form.grid.Pager.Refresh(myData);
		}

		protected override UQryOneWareAnalyForm CreateForm()
		{
			return GamlReader.LoadForm<UQryOneWareAnalyForm>("SaleSystem/UQryOneWareAnaly.gaml");
		}
	}
}
