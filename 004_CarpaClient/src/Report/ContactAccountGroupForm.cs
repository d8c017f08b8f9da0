/*
 * Fetches a caption label, a number edit, a panel, a radio button and one button, and ties the
 * button's Click to DoOk on a ContactAccountGroupAction. The other controls have no handlers and
 * are exposed through internal fields.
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
	public class ContactAccountGroupForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.Caption = this.GetControl<Galbenia.Windows.Controls.Label>("Caption");
			this.GroupId = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("GroupId");
			this.RadioPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("RadioPanel");
			this.GroupRadio = this.GetControl<Galbenia.Windows.Controls.RadioButton>("GroupRadio");
			// This button is not stored, so after this method the action sees it only as the
			// sender passed to DoOk.
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			ContactAccountGroupAction action = (ContactAccountGroupAction)this.Action;
			__graspButton1.Click += new System.EventHandler(action.DoOk);
		}

		/// <summary>
		/// These fields stay null until InitializeAction assigns them.
		/// </summary>
		internal Galbenia.Windows.Controls.Label Caption;
		internal Galbenia.Windows.Controls.NumberEdit GroupId;
		internal Galbenia.Windows.Controls.VPanel RadioPanel;
		internal Galbenia.Windows.Controls.RadioButton GroupRadio;
	}
}
