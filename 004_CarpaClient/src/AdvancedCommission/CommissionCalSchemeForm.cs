/*
 * Connects a commission scheme form to its CommissionCalSchemeAction. InitializeAction looks up
 * four selector edits and a panel by name, then sends a change of Scheme to action.doOnChange and
 * a button click to action.doCal. Every control is looked up before any handler is attached, so
 * the fields are already set when the wiring happens.
 */
namespace CarpaClient.AdvancedCommission
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class CommissionCalSchemeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Scheme;
		internal Galbenia.Windows.Controls.XWSelectorEdit SalePlan;
		internal Galbenia.Windows.Controls.HPanel StypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit SaleTime;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.Scheme = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scheme");
            this.SalePlan = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SalePlan");
            this.StypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("StypePanel");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.SaleTime = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SaleTime");
            // The button has a generated name, so it is kept as a local rather than a field; its
            // only use here is to have its Click wired to doCal.
            var calButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var action = (CommissionCalSchemeAction)this.Action;
			this.Scheme.Change += new EventHandler(action.doOnChange);
			calButton.Click += new EventHandler(action.doCal);
		}
	}
}
