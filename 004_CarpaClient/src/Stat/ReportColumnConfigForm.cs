/*
 * Fetches a hidden menuname field and a Column check-box list. It then sends the OK button's click
 * to ReportColumnConfigAction.doOK; the check-box list gets no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	public class ReportColumnConfigForm:Form
	{
		internal HiddenField menuname;
		internal CheckBoxList Column;

		protected override void InitializeAction()
		{
			this.menuname = this.GetControl<HiddenField>("menuname");
			this.Column = this.GetControl<CheckBoxList>("Column");
			// The OK control is an OkButton local, fetched only so doOK can be attached.
			OkButton __okButton1 = this.GetControl<OkButton>("__okButton1");
			ReportColumnConfigAction action = (ReportColumnConfigAction)this.Action;
            __okButton1.Click += new System.EventHandler(action.doOK);
		}
	}
}
