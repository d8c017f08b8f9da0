/*
 * Collects the SalePlanFinishCondition query conditions: a sale plan name with a select button,
 * five selector edits (Ptype, Btype, Rtype, Etype and Dtype) each inside its own HPanel, a date
 * range with SaveData, and eight bill check boxes. Only two events go to
 * SalePlanFinishConditionAction: BtnSelectSalePlan goes to DoSelectSalePlan and the OK button to
 * DoOK. All other inputs are internal fields with no handlers here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Report.SalePeriod
{
	public class SalePlanFinishConditionForm : Form
	{
		#region Constructors

		public SalePlanFinishConditionForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label TitleLable;
		internal VSpacer FirstSpace;
		internal VPanel SalePlanPanel;
		internal GraspTextEdit SalePlanName;
		internal GraspButton BtnSelectSalePlan;
		/// <summary>
		/// Each selector has a separate HPanel field, so code in the assembly can reach a
		/// selector's container apart from the selector itself.
		/// </summary>
		internal HPanel pnlPtype;
		internal GraspXWSelectorEdit Ptype;
		internal HPanel pnlBtype;
		internal GraspXWSelectorEdit Btype;
		internal HPanel pnlRtype;
		internal GraspXWSelectorEdit Rtype;
		internal HPanel pnlEtype;
		internal GraspXWSelectorEdit Etype;
		internal HPanel pnlDtype;
		internal GraspXWSelectorEdit Dtype;
		internal VPanel DataPanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal CheckBox SaveData;
		internal VPanel ChoseSaleBill;
		/// <summary>
		/// These eight bills are independent CheckBox controls rather than a RadioButtonList, and
		/// nothing here makes them exclusive, so any combination of them, including none, can be
		/// ticked.
		/// </summary>
		internal CheckBox BillSale;
		internal CheckBox BillSaleSale;
		internal CheckBox BillSaleSwitch;
		internal CheckBox BillBorrowSale;
		internal CheckBox BillEntrustedSale;
		internal CheckBox BillSuiteSale;
		internal CheckBox BillJMDSale;
        internal CheckBox BillJMDSaleTH;
        internal VSpacer SecondSpace;

		protected override void InitializeAction()
		{
			TitleLable	= GetControl<Label>("TitleLable");
			FirstSpace	= GetControl<VSpacer>("FirstSpace");
			SalePlanPanel	= GetControl<VPanel>("SalePlanPanel");
			SalePlanName	= GetControl<GraspTextEdit>("SalePlanName");
			BtnSelectSalePlan	= GetControl<GraspButton>("BtnSelectSalePlan");
			pnlPtype	= GetControl<HPanel>("pnlPtype");
			Ptype	= GetControl<GraspXWSelectorEdit>("Ptype");
			pnlBtype	= GetControl<HPanel>("pnlBtype");
			Btype	= GetControl<GraspXWSelectorEdit>("Btype");
			pnlRtype	= GetControl<HPanel>("pnlRtype");
			Rtype	= GetControl<GraspXWSelectorEdit>("Rtype");
			pnlEtype	= GetControl<HPanel>("pnlEtype");
			Etype	= GetControl<GraspXWSelectorEdit>("Etype");
			pnlDtype	= GetControl<HPanel>("pnlDtype");
			Dtype	= GetControl<GraspXWSelectorEdit>("Dtype");
			DataPanel	= GetControl<VPanel>("DataPanel");
			BeginDate	= GetControl<GraspDateEdit>("BeginDate");
			EndDate	= GetControl<GraspDateEdit>("EndDate");
			SaveData	= GetControl<CheckBox>("SaveData");
			ChoseSaleBill	= GetControl<VPanel>("ChoseSaleBill");
			BillSale	= GetControl<CheckBox>("BillSale");
			BillSaleSale	= GetControl<CheckBox>("BillSaleSale");
			BillSaleSwitch	= GetControl<CheckBox>("BillSaleSwitch");
			BillBorrowSale	= GetControl<CheckBox>("BillBorrowSale");
			BillEntrustedSale	= GetControl<CheckBox>("BillEntrustedSale");
			BillSuiteSale	= GetControl<CheckBox>("BillSuiteSale");
			BillJMDSale	= GetControl<CheckBox>("BillJMDSale");
            BillJMDSaleTH	= GetControl<CheckBox>("BillJMDSaleTH");
            SecondSpace	= GetControl<VSpacer>("SecondSpace");

			// The OK button lives only in this local, and its Click subscription is its sole link
			// to the action.
			var __graspOkButton1 = GetControl<GraspOkButton>("__graspOkButton1");

			// The cast throws InvalidCastException unless Action is a
			// SalePlanFinishConditionAction.
			var _action = (SalePlanFinishConditionAction) Action;

			this.BtnSelectSalePlan.Click += _action.DoSelectSalePlan;
			__graspOkButton1.Click += _action.DoOK;
		}
		#endregion
	}
}
