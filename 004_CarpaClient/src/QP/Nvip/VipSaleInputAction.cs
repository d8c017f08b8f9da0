/*
 * Condition-entry page for manually entered member sales queries. Initialize seeds the date range
 * and branch visibility. The bill type and member selectors get their popup pages and filter
 * params before opening, and their Selected handlers write the choices back. doConfirm saves the
 * conditions and either returns OK or opens VipSaleAction.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;

namespace CarpaClient.QP.Nvip
{
	/// <summary>
	/// 全品手工录入vip消费资料条件录入
	/// </summary>
	public class VipSaleInputAction : ReportBasePager<VipSaleInputForm, VipSaleInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			Form.startdate.Text = SysData.MothFirstDay;
			Form.enddate.Text = SysData.CruDate;
			Form.stypePanel.IsVisible = SysData.IfSType;
		}

		public void doConfirm(object sender, System.EventArgs e)
		{
			// The conditions are read once and reused by both branches below.
			var querydata = Form.SaveData(false,true);
			if (UserConfig.saveinput)
			{
				schemeEvent.DefaultSchemeRegClick(true);
			}
			//基于单据查询(“notre”的值为1)，入口负责弹出下一窗体中
			if (this.PageParams.GetValue<int>("notre") == 1)
			{
				Form.DoOk();
			}
			else
			{
				//不基于单据查询：自行弹出下一页面
				new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(VipSaleAction)), querydata, Form);
			}
		}

		/// <summary>
		/// 单据类型选择
		/// </summary>
		public void doBillSelect(object sender, System.EventArgs e)
		{
			// Type codes and names are parallel comma lists in the same order; with combination
			// products on, two more pairs are appended, giving 305,11,45,215,12,46.
			var billType = "305,11,45,215";
			var billName = "零售单,销售出库单,销售退货单,零售退货单";
			if (SysData.CombinAtionProduct)
			{
				billType += ",12,46";
				billName += ",组合品销售出库单,组合品销售退货单";
			}
			var info = Form.SaveData();
			// The current billType value goes to the popup as selectBillType alongside the full
			// code and name lists.
			var selectbilltype = info.GetValue<string>("billType");
			SelectorEdit selector = (SelectorEdit)sender;
			selector.SelectorPageParams["billType"] = billType;
			selector.SelectorPageParams["billName"] = billName;
			selector.SelectorPageParams["selectBillType"] = selectbilltype;
			selector.SelectorPage = "~/Common/BillConfig.gaml";
		}

		/// <summary>
		/// 单据类型选择完成
		/// </summary>
		public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
		{
			new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
		}

		/// <summary>
		/// 会员编号选择初始化
		/// </summary>
		public void doBillDataSelectorInitV(object sender, System.EventArgs e)
		{
			var cardcode = "";
			SelectorEdit selectoredit = (SelectorEdit)sender;
			// Typed text is sent as a filter only when Enter was pressed and the text changed;
			// otherwise an empty card code is sent.
			if (selectoredit.IsEnterPressed && selectoredit.IsTextChanged) cardcode = selectoredit.Text;

			selectoredit.SelectorPageParams["vipcardcode"] = cardcode;
			// isMore true lets the member popup take multiple-row clicks.
			selectoredit.SelectorPageParams["isMore"] = true;//可以多行点击
			selectoredit.SelectorPage = "~/QP/Nvip/VipSelector.gaml";
		}

		/// <summary>
		/// 会员编号选择完成
		/// </summary>
		public void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
		{
			var selectdata = e.Form.SaveData();
			var selectorEdit = (SelectorEdit)sender;
			// The data controller's display field and the visible text get the card code, while
			// Value gets the card id.
			selectorEdit.Form.DataController.SetValue(selectorEdit.DisplayField,
											  selectdata["vipcardcode"].ToString());
			selectorEdit.Text = selectdata["vipcardcode"].ToString();
			selectorEdit.Value = selectdata["vipcardid"].ToString(); ;
		}


		public VipSaleInputAction(VipSaleInputForm form) : base(form) { }
		public VipSaleInputAction() { }
		protected override VipSaleInputForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipSaleInputForm>("QP/Nvip/VipSaleInput.gaml");
		}
	}
}
