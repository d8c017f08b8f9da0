/*
 * Resolves a list form's controls by key, then connects the form's Loading event, the grid and
 * four unnamed buttons to DepEmployeeArApListAction. Only controls that the action may need later
 * are kept in fields; the buttons exist only for the duration of the wiring.
 */
namespace CarpaClient.Account
{
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Galbenia.Windows.Controls;

	public class DepEmployeeArApListForm : Form
	{
		internal HiddenField strHint;
		internal Label hint;
		internal XWGrid grid;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.strHint = this.GetControl<HiddenField>("strHint");
			this.hint = this.GetControl<Label>("hint");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
			// The four buttons are held only as locals, so once this method returns their Click
			// subscriptions are their only link to the action.
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			Button __button3 = this.GetControl<Button>("__button3");
			Button __button4 = this.GetControl<Button>("__button4");

			var action = (DepEmployeeArApListAction)this.Action;
			// Loading is subscribed only here, so doFormLoading sees only Loading raises that come
			// after InitializeAction.
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// doShowDetail is shared by the grid's non-next-layer double-click and __button2.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			__button1.Click += new System.EventHandler(action.doFilter);
			__button2.Click += new System.EventHandler(action.doShowDetail);
			__button3.Click += new System.EventHandler(action.doHistory);
			__button4.Click += new System.EventHandler(action.doShowLine);
		}
	}
}
