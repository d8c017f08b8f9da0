/*
 * Fetches the exchange-deal form's selectors and check boxes by name for the ExchangeDealAction to
 * read. The only event hooked is the confirm click on the unnamed button, which runs doConfirm.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.Account {
public class ExchangeDealForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal VPanel StypePanel;
	internal XWSelectorEdit Stype;
	internal XWSelectorEdit Etype;
	internal CheckBox YingS;
	internal CheckBox YuS;
	internal CheckBox Currency;
	internal CheckBox IsZero;
	internal CheckBox IsNoZero;
	#endregion
	protected override void InitializeAction()
	{
		this.StypePanel = base.GetControl<VPanel>("StypePanel");
		this.Stype = base.GetControl<XWSelectorEdit>("Stype");
		this.Etype = base.GetControl<XWSelectorEdit>("Etype");
		this.YingS = base.GetControl<CheckBox>("YingS");
		this.YuS = base.GetControl<CheckBox>("YuS");
		this.Currency = base.GetControl<CheckBox>("Currency");
		this.IsZero = base.GetControl<CheckBox>("IsZero");
		this.IsNoZero = base.GetControl<CheckBox>("IsNoZero");
		// The confirm button is the only control with a handler here; the checkboxes and selectors
		// have none, so any reading of their state happens inside doConfirm.
		Button cButton1 = base.GetControl<Button>("__button1");
		ExchangeDealAction action = (ExchangeDealAction)Action; 
		cButton1.Click += new EventHandler(action.doConfirm);
	}
	#endregion
}
}
