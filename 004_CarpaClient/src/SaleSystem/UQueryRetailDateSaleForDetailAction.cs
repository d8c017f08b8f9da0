/*
 * Runs the daily retail statistics page that queries by document. Initialize sets up the branch
 * group, radio handler and sBtype select type in the same way for Jm and non-Jm operators. Non-Jm
 * operators also get an extra case: a ctypeid starting with "00004" switches the radio to index 1.
 * The cloned initial form data is bound back as the form's DataSource once setup is done. doStat
 * validates dates and branch before refreshing the grid pager.
 */
using  System;
using  System.Windows;
using  CarpaServer.SaleSystem.Proxy;
using  Galbenia.Windows.Controls;
using  Galbenia.Windows.Common;
using  Galbenia.Windows.Gaml;
using  Carpa.Collections;
using  System.Data;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
///<summary>
///类名：每日零售统计按单据查询
///</summary>
namespace CarpaClient.SaleSystem
{
    public class UQueryRetailDateSaleForDetailAction:PageAction<UQueryRetailDateSaleForDetailForm, UQueryRetailDateSaleForDetailServiceProxy>
    {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

		public override void Initialize()
		{
            base.Initialize();
            // This one copy of the initial form data supplies typeid/fullname and becomes the
            // DataSource at the end of Initialize.
            var vparamsdata = Form.SaveData().Clone();
            string typeid = vparamsdata.GetValue<string>("ctypeid");
            string fullname = vparamsdata.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string clearValue = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, clearValue);
            _BCGroup.TCControl_SetClearControls(1, clearValue);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 uses select type "6" plus the selfhelp=0 filter. Any other index uses "32".
            rdo.Change += (sender1, e1) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };

            if (!AppUtils.IsJmOperator)
            {
                //当不是销售公司操作员时，查询机构默认为内部机构，并过滤掉系统机构
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                // The length test keeps Substring from throwing on ids shorter than five
                // characters. For example, "0000412" has the prefix "00004" and moves to index 1
                // with type "32". "0001" keeps the "6" setup.
                if (typeid.Length >= 5 && typeid.Substring(0, 5).Equals("00004"))
                {
                    _BCGroup.RdoControl_SetSelectIndex(1);
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            }
            else
            {
                // Jm operators are fixed to index 1, with the selector disabled and filled from
                // the passed typeid/fullname.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, typeid);
                _BCGroup.TCControl_SetDefaultText(1, fullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");

            }
            // Assigned last, after all group-control and selector setup, and bound to the same
            // copy read at the start.
            Form.DataSource = vparamsdata;
		}

		#region 统计按钮单击事件
		/// <summary>
		/// Stops at the first failing check: start date, end date, order, then branch. Only when
		/// all pass does the pager refresh with the current form data.
		/// </summary>
		internal void doStat(object sender, EventArgs e)
		{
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
                var QueryData = Form.SaveData();
                Form.grid.Pager.Refresh(QueryData);
            }
		}
		#endregion

        public UQueryRetailDateSaleForDetailAction(UQueryRetailDateSaleForDetailForm form) : base(form)
        {
        }

        public UQueryRetailDateSaleForDetailAction()
        {
        }

        protected override UQueryRetailDateSaleForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryRetailDateSaleForDetailForm>("SaleSystem/UQueryRetailDateSaleForDetail.gaml");
        }
	}
}
