/*
 * Runs the retail sales-by-date page. Initialize builds the branch selector group with multiple
 * selection on, so that a change clears sBtype, sKtype and Employee. It then sets sBtype's select
 * type and where clause from IsJmOperator, the radio choice and ctypeid, and finally binds the
 * cloned initial data back to the form. doStat validates the dates and branch before refreshing
 * the grid pager with the form data.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;


namespace CarpaClient.SaleSystem
{
	public class UQueryRetailDateSaleForLineAction : PageAction<UQueryRetailDateSaleForLineForm, UQueryRetailDateSaleForLineServiceProxy>
	{
		XWSelectorEdit Branch;
		CarpaClient.Selector.BCGroupControl _BCGroup;
		public UQueryRetailDateSaleForLineAction(UQueryRetailDateSaleForLineForm form)
			: base(form)
		{
		}
		public UQueryRetailDateSaleForLineAction()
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
			// The names are joined with commas into one list, for example "A,B,C" for three
			// controls, and the same list is handed to both selectors.
			string NeedClearControls = this.Form.sBtype.Name + ","
									   + this.Form.sKtype.Name + ","
									   + this.Form.Employee.Name;
			_BCGroup.TCControl_SetClearControls(0, NeedClearControls);
			_BCGroup.TCControl_SetClearControls(1, NeedClearControls);
			_BCGroup.TCControl_SetIsSelectMore(0, true);
			_BCGroup.TCControl_SetIsSelectMore(1, true);
		   

			//根据帐套真实性来决定选择器的显示哪些数据
			this.Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
			RadioButtonList radioButton = this.Form.FindControl("BranchType") as RadioButtonList;
			// Radio index 0 gives sBtype select type 6 plus the where clause; any other index only
			// changes the select type to 32.
			radioButton.Change += delegate(object sender, EventArgs e)
			{
				if (radioButton.SelectedIndex == 0)
				{
					SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "6");
					SelectorUtils.SetSelectorSqlForWhere(this.Form.sBtype, "and selfhelp=0 ");

				}
				else
				{
					SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
				}
			};
			// A non-Jm operator starts on the preset code with select type 6. A Jm operator is
			// locked to selector 1 at ctypeid with select type 32.
			if (!AppUtils.IsJmOperator)
			{

				SelectorUtils.SetSelectorSqlForWhere(this.Branch, "and selfhelp=0 ");
				SelectorUtils.SetSelectorSqlForWhere(this.Form.sBtype, "and selfhelp=0 ");
				this._BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "6");


				//某些特殊情况，比如超市快捷的卡项处理，需要在传统那边进行查询
				if ((curctype.Length >= 5) && (curctype.Substring(0, 5).Equals("00004")))
				{
					this._BCGroup.RdoControl_SetSelectIndex(1);
					SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");

				} 
			}
			else
			{
				this._BCGroup.RdoControl_SetIsEnabled(false);
				this._BCGroup.RdoControl_SetSelectIndex(1);
				this._BCGroup.TCControl_SetIsEnabled(1, false);
				this._BCGroup.TCControl_SetDefaultValue(1, curctype);
				this._BCGroup.TCControl_SetDefaultText(1, curcfullname);
				
				SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
			}

			// The clone taken at the start becomes the DataSource after all the selector presets
			// above have been applied.
			this.Form.DataSource = dr;
		}
		protected override UQueryRetailDateSaleForLineForm CreateForm()
		{
			return GamlReader.LoadForm<UQueryRetailDateSaleForLineForm>("SaleSystem/UQueryRetailDateSaleForLine.gaml");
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
			if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			// A null Value is caught before ToString is called, so an empty branch shows the
			// message instead of throwing.
			if (this.Branch.Text == "" || this.Branch.Value == null || this.Branch.Value.ToString() == "")
			{
				MessageBox.Show("请先选择分支机构后再查询！");
				this.Branch.Focus();
				return;
			}
		
			IHashObject myData = this.Form.SaveData();
			this.Form.grid.Pager.Refresh(myData);
		}
	}
}
