/*
 * Sets up a retail daily-sales tree page with the same branch-group wiring as the sale-order
 * query, plus a few changes. Both branch selectors allow multiple picks, radio index 0 uses select
 * type "6", and a preset type id starting with "00004" moves a non-JmOperator to index 1.
 * Initialize ends by writing the cloned preset data back as the form's DataSource. doStat
 * validates the dates and the branch before reloading the grid. doShowLine and doShowDetail open
 * follow-up pages in MDI, each fed with the current form data.
 */
using System;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows.Controls;
using CarpaServer.SaleSystem.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.SaleSystem
{
	public class UQueryRetailDateSaleForTreeAction:PageAction<UQueryRetailDateSaleForTreeForm,UQueryRetailDateSaleForTreeServiceProxy>
	{
	    /// <summary>
	    /// Found by name in Initialize and read by doStat when it checks that a branch was chosen.
	    /// </summary>
	    private XWSelectorEdit Branch;
	    
	    private BCGroupControl _BCGroup;
		public override void Initialize()
		{
		 	base.Initialize();
		 	
		 	// ctypeid and cfullname seed the JmOperator defaults and, for other operators, the
		 	// "00004" prefix test below.
		 	IHashObject param = Form.SaveData().Clone();
		 	string _typeid = param.GetValue<string>("ctypeid");
		 	string _fullname = param.GetValue<string>("cfullname");
		 	
		 	//分支机构_BCGroup
			_BCGroup = new BCGroupControl(Form,Form.BranchGroup,"BranchType","Branch");
            //有关联分支机构或部门的组件必须设定联动清除，否则选择第二个TC时第一个组件还有上一笔选择的ID值
            string SClearControls = Form.sBtype.Name + ","
                                  + Form.sKtype.Name + ","
                                  + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, SClearControls);
            _BCGroup.TCControl_SetClearControls(1, SClearControls);
            // Both selectors can take several branches at once.
            _BCGroup.TCControl_SetIsSelectMore(0, true);   //是否可以复选
            _BCGroup.TCControl_SetIsSelectMore(1, true);   //是否可以复选
            
			Branch = Form.FindControl<XWSelectorEdit>("Branch");
			var rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 sets select type "6" and the selfhelp=0 filter on sBtype only. Any other
            // index sets "32" without touching the filters.
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");//公司内部机构只在自助报表下显示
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
				
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
				// The length check keeps Substring from throwing on ids shorter than five
				// characters. For example, "000040012" switches to index 1 with type "32", while
				// "00001" stays on index 0 with type "6".
				if(_typeid.Length >= 5 && _typeid.Substring(0, 5).Equals("00004"))
				{
				    _BCGroup.RdoControl_SetSelectIndex(1); 
	        	    SelectorUtils.SetSelectorSelectType(Form.sBtype,"32");
				}
			}
			else
			{
			    _BCGroup.RdoControl_SetIsEnabled(false);
			    _BCGroup.RdoControl_SetSelectIndex(1); 
			    _BCGroup.TCControl_SetIsEnabled(1, false);
			    _BCGroup.TCControl_SetDefaultValue(1, _typeid);
			    _BCGroup.TCControl_SetDefaultText(1, _fullname);
	            SelectorUtils.SetSelectorSelectType(Form.sBtype,"32");
			}
		 	// This runs after the group setup, so the form's data source becomes the clone read at
		 	// the start of Initialize.
		 	Form.DataSource = param;
		}
		#region 统计查询处理
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // An empty Text or a missing or empty Value counts as no branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
			// The grid is cleared before the pager reloads with a clone of the form data.
			XWGrid grid = Form.GetControl<XWGrid>("grid");
			grid.Clear();
            IHashObject param = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(param);
        }
        #endregion
        
		#region 图表
        internal void doShowLine(object sender, EventArgs e)
        {
            // Returns unless a row is selected. The line page then gets the cloned form data as
            // PageParams and opens as an MDI child.
            IHashObject rowdata = Form.grid.SelectedRowData;
            if(rowdata == null)
                return;
            IHashObject param = Form.SaveData().Clone();

            var _switchetDispler = new UQueryRetailDateSaleForLineAction();
            _switchetDispler.PageParams = param;
            _switchetDispler.ExecuteMDI();
        }
        #endregion
        
		#region 明细
        internal void doShowDetail(object sender, EventArgs e)
        {
            // Same pattern as doShowLine: the detail page receives the cloned form data as
            // PageParams and opens as an MDI child once a row is selected.
            IHashObject rowdata = Form.grid.SelectedRowData;
            if(rowdata == null)
                return;
            IHashObject param = Form.SaveData().Clone();

            var _switchetDispler = new UQueryRetailDateSaleForDetailAction();
            _switchetDispler.PageParams = param;
            _switchetDispler.ExecuteMDI();
        }
        #endregion
        
		public UQueryRetailDateSaleForTreeAction(UQueryRetailDateSaleForTreeForm form) : base(form)
		{
		}

		public UQueryRetailDateSaleForTreeAction() : base()
		{
		}

		protected override UQueryRetailDateSaleForTreeForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQueryRetailDateSaleForTreeForm>("SaleSystem/UQueryRetailDateSaleForTree.gaml");
		}
	}
}
