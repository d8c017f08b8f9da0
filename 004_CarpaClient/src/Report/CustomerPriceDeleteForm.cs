/*
 * Ties a form with a radio button list and a Confirm button to a CustomerPriceDeleteAction, whose
 * Confirm method runs when the button is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report
{
	public class CustomerPriceDeleteForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.DeleteStyle = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("DeleteStyle");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			// The cast throws if Action holds another type, so Confirm would stay unwired.
			CustomerPriceDeleteAction action = (CustomerPriceDeleteAction)this.Action;
			this.Confirm.Click += new System.EventHandler(action.Confirm);
		}

		/// <summary>
		/// DeleteStyle has no handler and is exposed to the action through this internal field.
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButtonList DeleteStyle;
		internal GraspControls.GraspButton Confirm;
	}
}
