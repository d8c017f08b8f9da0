/*
 * Binds the BuyMakeInvoiceCond condition controls to fields: Btype, a BeginDate/EndDate range,
 * SaveData and the ChoseBill radio list. It connects two events to BuyMakeInvoiceCondAction: the
 * form's Loaded event goes to DoOnLoaded and the OK button to DoOK. No input gets its own change
 * handler here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Report
{
	public class BuyMakeInvoiceCondForm : Form
	{
		#region Constructors

		public BuyMakeInvoiceCondForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label Lable;
		internal VPanel BaseTypePanel;
		internal GraspXWSelectorEdit Btype;
		internal VPanel DataPanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal CheckBox SaveData;
		internal VPanel ChoseStr;
        internal RadioButtonList ChoseBill;

		protected override void InitializeAction()
		{
			Lable	= GetControl<Label>("Lable");
			BaseTypePanel	= GetControl<VPanel>("BaseTypePanel");
			Btype	= GetControl<GraspXWSelectorEdit>("Btype");
			DataPanel	= GetControl<VPanel>("DataPanel");
			BeginDate	= GetControl<GraspDateEdit>("BeginDate");
			EndDate	= GetControl<GraspDateEdit>("EndDate");
			SaveData	= GetControl<CheckBox>("SaveData");
			ChoseStr	= GetControl<VPanel>("ChoseStr");
			ChoseBill	= GetControl<RadioButtonList>("ChoseBill");

			// The OK button is held in a local, because nothing in this class needs it after
			// wiring.
			var __graspOkButton1 = GetControl<GraspOkButton>("__graspOkButton1");

			var _action = (BuyMakeInvoiceCondAction) Action;

			this.Loaded += _action.DoOnLoaded;
			__graspOkButton1.Click += _action.DoOK;
		}
		#endregion
	}
}
