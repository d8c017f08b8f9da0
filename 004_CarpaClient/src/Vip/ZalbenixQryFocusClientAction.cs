/*
 * Sets up a consumption statistics page where the branch selector, card-type selector and
 * card-number selector narrow each other through SQL WHERE fragments. Initialize wraps the
 * BranchType radio list and Branch selector in a BCGroupControl and presets it from the operator
 * kind. It then wires change events: a branch change re-filters card types and clears the card
 * number, and a card-type change re-filters card numbers. doStat checks the parameters and reloads
 * the grid. The Show handlers open other pages in MDI, each with a clone of the current form data.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vip.Proxy;
using CarpaClient.Selector;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Vip
{
	public class ZalbenixQryFocusClientAction : PageAction<ZalbenixQryFocusClientForm, ZalbenixQryFocusClientServiceProxy>
	{
		/// <summary>
		/// Branch selector found by name in Initialize; its TextChanged event runs Branch_Change.
		/// </summary>
		XWSelectorEdit Branch;
		BCGroupControl _BCGroup;

		public override void Initialize()
		{
			base.Initialize();
            string branchid = AppUtils.branchid;
            string branchname = AppUtils.branchname;
			_BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
			// The Employee, sOtype and vipcardno names are joined with commas and passed as the
			// clear-control exclusion list for group indexes 0 and 1.
			string excludeControlesId = Form.Employee.Name + "," + Form.sOtype.Name + "," + Form.vipcardno.Name;
			_BCGroup.TCControl_SetClearControls(0, excludeControlesId);
			_BCGroup.TCControl_SetClearControls(1, excludeControlesId);
			Branch = Form.FindControl<XWSelectorEdit>("Branch");
			Branch.TextChanged += Branch_Change;
            Branch.Label = "消费机构：";
			RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
			rdo.Change += rdo_Change;
			
			//默认选中当前机构为内部机构，分店就回填当前分店登录
			if (!AppUtils.IsJmOperator)
			{
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
			}
			else
			{
				// For operators where IsJmOperator is true, the radio list is disabled, index 1 is
				// selected, and the index-1 selector is locked to the logged-in branch id and
				// name.
				_BCGroup.RdoControl_SetIsEnabled(false);
				_BCGroup.RdoControl_SetSelectIndex(1);
				_BCGroup.TCControl_SetIsEnabled(1, false);
				_BCGroup.TCControl_SetDefaultValue(1, branchid);
				_BCGroup.TCControl_SetDefaultText(1, branchname);
			}

			Form.sOtype.Change += sOtype_Change;

			// The card-load button is shown only when AppUtils.IsVipICCard is true.
			Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
			
		}

		/// <summary>
		/// Turns null into "" and doubles every single quote, because each result is placed inside
		/// a quoted SQL literal. Example: O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlText(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		private void sOtype_Change(object sender, EventArgs e)
		{
			//考虑加盟机构
			if (AppUtils.IsJmOperator)
				SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}' AND HandOutDept = '{1}'", SqlText(Form.sOtype.Value), SqlText(AppUtils.branchid)));
			else
				SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = '{0}'", SqlText(Form.sOtype.Value)));
		}
		private void rdo_Change(object sender, EventArgs e)
		{
			RadioButtonList radio = sender as RadioButtonList;
			// Index 0 sets value 00001 with text 内部机构, and any other index sets 00004 with 加盟机构.
			if (radio.SelectedIndex == 0)
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
			else
				_BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
		}

		private void Branch_Change(object sender, EventArgs e)
		{
			// A branch value starting with 00004 limits card types to those bound to a branch
			// whose id begins with that value. Any other value limits them through the current
			// user's rows from FN_GetPowerRangeBCList under 00001.
			if (SqlText(Branch.Value).StartsWith("00004"))
				SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT CardTypeId FROM dbo.VipCardbound WHERE OtypeId = CardTypeId AND LEFT(BranchId,LEN('" + SqlText(Branch.Value) + "')) = '" + SqlText(Branch.Value) + "') ");
			else
				SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('"+ SqlText(AppUtils.UserID) +"','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
			// Each branch change clears the chosen card number, whose list has just been
			// re-filtered.
			Form.vipcardno.Value = null;
			Form.vipcardno.Text = null;
		}

		internal void doStat(object sender, EventArgs e)
		{
			//先清空之前的统计结果
			Form.GetControl<XWGrid>("grid").Clear();
			IHashObject paramData = Form.SaveData().Clone();
            // A missing or empty ctypeid shows a message and stops before any query.
            if (string.IsNullOrEmpty(paramData.GetValue<string>("ctypeid","")))
            {
                MessageBox.Show("请选择机构！");
                return;
            }
			// A start date after the end date stops with a message, while equal dates pass.
			if(Convert.ToDateTime(paramData.GetValue<string>("startdate","")) > Convert.ToDateTime(paramData.GetValue<string>("enddate","")))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}

			// Refreshing the pager with the parameters reloads the grid that was cleared above.
			Form.grid.Pager.Refresh(paramData);
		}


		internal void ShowList(object sender, EventArgs e)
		{
			// Each Show handler opens a different page with the current form data as its
			// PageParams before ExecuteMDI.
			PageAction pageAction = new ZalbenixQryFocusClientForListAction();
			IHashObject paramData = Form.SaveData().Clone();
			pageAction.PageParams = paramData;
			pageAction.ExecuteMDI();
		}

		internal void ShowDetail(object sender, EventArgs e)
		{
			PageAction pageAction = new ZalbenixQryFocusClientForDetailAction();
			IHashObject paramData = Form.SaveData().Clone();
			pageAction.PageParams = paramData;
			pageAction.ExecuteMDI();
		}
		internal void ShowBillDetail(object sender, EventArgs e)
		{
			PageAction pageAction = new ZalbenixQryFocusClientForBillDetailAction();
			IHashObject paramData = Form.SaveData().Clone();
			pageAction.PageParams = paramData;
			pageAction.ExecuteMDI();
		}

		internal void btnLoadClick(object sender, EventArgs e)
		{
			// An empty card code ends quietly. Otherwise the proxy looks up the card id
			// synchronously, and an unknown card shows an error.
			string code = AppUtils.GetVipCardCode();
			if (string.IsNullOrEmpty(code)) return;

			string vipcardid =Service.VipCardId(code);
			if(string.IsNullOrEmpty(vipcardid))
				MessageBox.Show("错误：不存在此卡！");
			else
			{
				//先控件赋值后，再data赋值
				Form.vipcardno.Value = vipcardid;
				Form.vipcardno.Text = code ;
				// Writing DataField and DisplayField into DataController keeps the saved form data
				// matching what the selector shows.
				Form.DataController.SetValue(Form.vipcardno.DataField, vipcardid);
				Form.DataController.SetValue(Form.vipcardno.DisplayField, code);
			}

		}


		public ZalbenixQryFocusClientAction(ZalbenixQryFocusClientForm form) : base(form) { }

		public ZalbenixQryFocusClientAction() { }

		protected override ZalbenixQryFocusClientForm CreateForm()
		{
			// Loads the form from Vip/ZalbenixQryFocusClient.gaml.
			return GamlReader.LoadForm<ZalbenixQryFocusClientForm>("Vip/ZalbenixQryFocusClient.gaml");
		}

	}
}
