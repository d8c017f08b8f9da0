/*
 * Fetches a radio button list and a Confirm button and subscribes the Confirm method of a
 * GetAutoAllotTypeAction to the button's Click; the list has no handler and is exposed through its
 * field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
	public class GetAutoAllotTypeForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.ListStyle = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("ListStyle");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			GetAutoAllotTypeAction action = (GetAutoAllotTypeAction)this.Action;
			this.Confirm.Click += new System.EventHandler(action.Confirm);
		}

		internal Galbenia.Windows.Controls.RadioButtonList ListStyle;
		internal GraspControls.GraspButton Confirm;
	}
}
