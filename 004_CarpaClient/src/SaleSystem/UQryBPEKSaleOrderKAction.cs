/*
 * Sets up a sale-order query page whose branch filter is a BCGroupControl that pairs the
 * BranchType radio list with two branch selectors. Initialize reads the preset ctypeid and
 * cfullname from the form data and makes both selectors clear the sBtype, sKtype and Employee
 * selectors. It also resets sBtype's select type whenever the radio changes, with a starting state
 * that depends on AppUtils.IsJmOperator. doStat requires valid dates and a chosen branch, then
 * clears the grid and refreshes its pager. doShowLine draws a chart through LineTwoTraveler.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using Galbenia.Windows;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.vch;
using System.Windows.Controls;

namespace CarpaClient.SaleSystem
{
	public class UQryBPEKSaleOrderKAction:PageAction<UQryBPEKSaleOrderKForm,UQryBPEKSaleOrderKServiceProxy>
	{
	    /// <summary>
	    /// 分支机构XWSelectorEdit编辑组件
	    /// </summary>
	    private XWSelectorEdit Branch;
	    
	    /// <summary>
	    /// Built in Initialize; index 0 and index 1 in the TCControl calls address its two
	    /// selectors. Branch is also only found in Initialize, so doStat depends on Initialize
	    /// having run first.
	    /// </summary>
	    private BCGroupControl _BCGroup;
		public override void Initialize()
		{
		 	base.Initialize();
		 	
		 	// The preset type id and full name are read from the cloned saved data; they are only
		 	// used to prefill the locked second selector for a JmOperator.
		 	IHashObject param = Form.SaveData().Clone();
		 	string _typeid = param.GetValue<string>("ctypeid");
		 	string _fullname = param.GetValue<string>("cfullname");
		 	
		 	//分支机构_BCGroup
			_BCGroup = new BCGroupControl(Form,Form.BranchGroup,"BranchType","Branch");
            //有关联分支机构或部门的组件必须设定联动清除，否则选择第二个TC时第一个组件还有上一笔选择的ID值
            string SClearControls = Form.sBtype.Name + ","
                                  + Form.sKtype.Name + ","
                                  + Form.Employee.Name;
            // Both selectors get the same comma-joined list of control names, so a pick in either
            // one resets all three dependent selectors.
            _BCGroup.TCControl_SetClearControls(0, SClearControls);
            _BCGroup.TCControl_SetClearControls(1, SClearControls);
			Branch = Form.FindControl<XWSelectorEdit>("Branch");
			// The lookup uses "as", so if no RadioButtonList named BranchType exists, rdo is null
			// and subscribing to Change throws.
			var rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += (sender, e) =>
            {
                // Index 0 sets select type "30" and adds the selfhelp=0 filter to sBtype, Employee
                // and sKtype. Any other index only sets select type "32".
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");//公司内部机构只在自助报表下显示
                    SelectorUtils.SetSelectorSqlForWhere(Form.Employee, "and selfhelp=0 ");//内部员工只在自助报表下显示
                    SelectorUtils.SetSelectorSqlForWhere(Form.sKtype, "and selfhelp=0 ");//内部仓库只在自助报表下显示
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };
            //非经销机构操作员
            if (!AppUtils.IsJmOperator)
			{
	            SelectorUtils.SetSelectorSqlForWhere(Branch,"and selfhelp=0 ");//公司内部机构只在自助报表下显示
	            SelectorUtils.SetSelectorSqlForWhere(Form.sBtype,"and selfhelp=0 ");//只显示自助报表下所有往来户类型占属的机构
	            SelectorUtils.SetSelectorSqlForWhere(Form.Employee,"and selfhelp=0 ");//内部员工只在自助报表下显示
	            SelectorUtils.SetSelectorSqlForWhere(Form.sKtype,"and selfhelp=0 ");//内部仓库只在自助报表下显示
				
				// The default state for other operators is the group preset to "00001" with select
				// type "30", which matches radio index 0.
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
	        	SelectorUtils.SetSelectorSelectType(Form.sBtype,"30");
			}
			else
			{
			    // A JmOperator gets the radio locked on index 1 and the second selector disabled
			    // and prefilled from the preset id and name, so the branch cannot be changed.
			    _BCGroup.RdoControl_SetIsEnabled(false);
			    _BCGroup.RdoControl_SetSelectIndex(1); 
			    _BCGroup.TCControl_SetIsEnabled(1, false);
			    _BCGroup.TCControl_SetDefaultValue(1, _typeid);
			    _BCGroup.TCControl_SetDefaultText(1, _fullname);
	            SelectorUtils.SetSelectorSelectType(Form.sBtype,"32");
			}
		}
		internal void doStat(object sender, EventArgs e)
		{
			if(Form.startdate.Value==null)
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			if(Form.enddate.Value==null)
			{
				MessageBox.Show("请正确设置结束日期！");
				return;
			}
			if(Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			// A branch is required; a null Value counts as none.
			if(Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
			// The grid is emptied before the pager reloads with a clone of the form data.
			XWGrid grid = Form.GetControl<XWGrid>("grid");
			grid.Clear();
			IHashObject param=Form.SaveData().Clone();
			Form.grid.Pager.Refresh(param);
		}
        internal void doShowLine(object sender, EventArgs e)
        {
            // The four chart settings are fixed here; ShowLine is given the form's grid and a new
            // UQrySaleListKAction.
            LineTwoTraveler _twotrav = new LineTwoTraveler("stock","parid","ktypeid","00000");
            _twotrav.ShowLine(Form.grid,new UQrySaleListKAction());
        }
		public UQryBPEKSaleOrderKAction(UQryBPEKSaleOrderKForm form) : base(form)
		{
		}

		public UQryBPEKSaleOrderKAction() : base()
		{
		}

		protected override UQryBPEKSaleOrderKForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryBPEKSaleOrderKForm>("SaleSystem/UQryBPEKSaleOrderK.gaml");
		}
	}
}
