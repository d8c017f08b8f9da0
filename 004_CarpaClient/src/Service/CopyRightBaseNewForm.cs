using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	/// <summary>
	/// Screen with a grid, a filter button and a save button.
	/// </summary>
	public class CopyRightBaseNewForm:Form
	{
		internal HiddenField etypeid;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			// Hidden value the paired action reads; its contents are not set here.
			this.etypeid = this.GetControl<HiddenField>("etypeid");
			this.grid = this.GetControl<XWGrid>("grid");
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			CopyRightBaseNewAction action = (CopyRightBaseNewAction)this.Action;
            // The first button opens the filter and the second one saves.
            __button1.Click += new System.EventHandler(action.showFilter);
            __button2.Click += new System.EventHandler(action.save);
		}
	}
}
