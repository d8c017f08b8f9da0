/*
 * Resolves a grid and four unnamed buttons by key, then binds row hover, row double-click and the
 * button clicks to PoseRegisterMainAction. The buttons are not kept in fields, so their Click
 * subscriptions are their only link to the action.
 */
namespace CarpaClient.QP.Pose
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;

	public class PoseRegisterMainForm : Form
	{
		internal XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = this.GetControl<XWGrid>("grid");
			// The buttons are locals; the handlers keep working after this method returns because
			// the subscriptions stay attached.
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			Button __button3 = this.GetControl<Button>("__button3");
			Button __button4 = this.GetControl<Button>("__button4");

			var action = (PoseRegisterMainAction)this.Action;
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// OnDbClick handles row double-clicks; none of the buttons share this handler.
			this.grid.RowDoubleClick += new System.EventHandler(action.OnDbClick);
			__button1.Click += new System.EventHandler(action.doInput);
			__button2.Click += new System.EventHandler(action.doAdd);
			__button3.Click += new System.EventHandler(action.doModfly);
			__button4.Click += new System.EventHandler(action.doDelete);
		}
	}
}
