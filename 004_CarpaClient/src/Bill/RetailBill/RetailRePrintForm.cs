/*
 * Hooks a reprint form to a RetailRePrintAction through two radio buttons, a text field named Lsh,
 * a reprint button and a hotkey. Both radio buttons report changes to DoRadioChange, and Enter in
 * Lsh goes to DoLshEnterPress. The button and the hotkey both call DoRePrint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.RetailBill
{
	public class RetailRePrintForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
			this.selLsh = this.GetControl<Galbenia.Windows.Controls.RadioButton>("selLsh");
			this.Lsh = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Lsh");
			this.selLast = this.GetControl<Galbenia.Windows.Controls.RadioButton>("selLast");
			this.BtnRePrint = this.GetControl<GraspControls.GraspButton>("BtnRePrint");
			// The hotkey is kept only as a local, so its one effect is the DoRePrint subscription
			// below.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			RetailRePrintAction action = (RetailRePrintAction)this.Action;
			// Both radio buttons share one change handler, which therefore runs for either of
			// them.
			this.selLsh.Change += new System.EventHandler(action.DoRadioChange);
			this.Lsh.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoLshEnterPress);
			this.selLast.Change += new System.EventHandler(action.DoRadioChange);
			this.BtnRePrint.Click += new System.EventHandler(action.DoRePrint);
			__hotkey1.Execute += new System.EventHandler(action.DoRePrint);
		}

		/// <summary>
		/// These are internal so the action can reach the radio buttons and the text in Lsh.
		/// </summary>
		internal Galbenia.Windows.Controls.Label Title;
		internal Galbenia.Windows.Controls.RadioButton selLsh;
		internal Galbenia.Windows.Controls.TextEdit Lsh;
		internal Galbenia.Windows.Controls.RadioButton selLast;
		internal GraspControls.GraspButton BtnRePrint;
	}
}
