/*
 * Looks up one number editor and one button by name and attaches the button's Click to
 * brokerageInputAction.DoClick; the Brokerage field is stored with no handler.
 */
namespace CarpaClient.QP.Vch
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class brokerageInputForm : Form
	{
		internal NumberEdit Brokerage;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Brokerage = this.GetControl<NumberEdit>("Brokerage");
			Button __button1 = this.GetControl<Button>("__button1");
			brokerageInputAction action = ((brokerageInputAction)(this.Action));
			__button1.Click += action.DoClick;
		}
	}
}
