/*
 * Looks up the title label, the grid and three unnamed buttons by name, then hands every event to
 * one SalePriceOrderInfoAction instance. Grid edits raise doDataChange, and the three buttons call
 * doUpLevel, doDownLevel and doOk in that order. doFormClose receives the form's Closing event
 * with a CancelEventArgs, so it can set Cancel to keep the form open.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.PriceInfo;

using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo
{
	public class SalePriceOrderInfoForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// These buttons stay local; after their Click subscriptions nothing in this class
			// refers to them again.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");

			SalePriceOrderInfoAction action = ((SalePriceOrderInfoAction)(this.Action));
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			this.grid.Change += new System.EventHandler(action.doDataChange);
			__button1.Click += new System.EventHandler(action.doUpLevel);
			__button2.Click += new System.EventHandler(action.doDownLevel);
			__button3.Click += new System.EventHandler(action.doOk);
		}
	}
}
