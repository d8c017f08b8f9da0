/*
 * Fetches a radio list and a confirm button by name and routes the button's Click to the action's
 * Confirm method. The radio list gets no handler here.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Report.ReportPage {
    public class TGetListStyleFrmForm : Form {
		internal RadioButtonList CheckWitch;
		internal GraspButton Confirm;
		protected override void InitializeAction() {
			this.CheckWitch = base.GetControl<RadioButtonList>("CheckWitch");
			this.Confirm = base.GetControl<GraspButton>("Confirm");
			TGetListStyleFrmAction action = (TGetListStyleFrmAction)this.Action;
			this.Confirm.Click += new EventHandler(action.Confirm);
		}
	}
}
