/*
 * Condition-entry page for other in/out bill queries. Initialize fills the date range and branch
 * panel visibility from SysData. doConfirm collects the form data and may save it as the default
 * scheme. It then either ends the page with OK or opens the tree result page with the query data.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.OtherInOutBill.Proxy;

namespace CarpaClient.OtherInOutBill
{
	/// <summary>
	/// 其他出入库查询条件录入动作
	/// </summary>
	public class OtherInBillConditionAction : ReportBasePager<OtherInBillConditionForm, OtherInBillConditionServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			Form.startdate.Text = SysData.MothFirstDay;
			Form.enddate.Text = SysData.CruDate;
			Form.stypePanel.IsVisible = SysData.IfSType;
		}

		/// <summary>
		/// 确定
		/// </summary>
		public void doConfirm(object sender, System.EventArgs e)
		{
			var querydata = Form.SaveData();
			// The scheme is saved only when the user setting saveinput is on, and this happens
			// before either branch below.
			if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true); //方案保存
			// A notre page param of 1 ends this page with DoOk; any other value closes it and
			// opens SearchOtherInBillTreeAction, passing querydata on.
			if (PageParams.GetValue<int>("notre") == 1) Form.DoOk();
			else new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SearchOtherInBillTreeAction)), querydata, Form); //转向树表页面
		}

		public OtherInBillConditionAction(OtherInBillConditionForm form) : base(form) { }
		public OtherInBillConditionAction() { }
		protected override OtherInBillConditionForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<OtherInBillConditionForm>("OtherInOutBill/OtherInBillCondition.gaml");
		}
	}
}
