/*
 * Joins a group-editing dialog to StockGroupEditAction. It resolves the hidden fields ptypeid and
 * groupid, the grid and the groupname text box. button1 and an Enter press in groupname both go to
 * doAdd, button2 goes to doDel and button3 goes to doOk.
 */
namespace CarpaClient.Service
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class StockGroupEditForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// ptypeid and groupid are HiddenField controls with no handlers here.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField ptypeid;
		internal Galbenia.Windows.Controls.HiddenField groupid;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.TextEdit groupname;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.ptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
			this.groupid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("groupid");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			// groupname is fetched between button2 and button3, following the order of the names,
			// not the order of use.
			this.groupname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("groupname");
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			StockGroupEditAction action = (StockGroupEditAction)base.Action;
			button1.Click += new System.EventHandler(action.doAdd);
			button2.Click += new System.EventHandler(action.doDel);
			// EnterPress is an EventHandler<EnterPressEventArgs>, so the doAdd bound here must
			// accept that argument type, either as its own overload or through a parameter of a
			// base type; button1's Click binds doAdd as a plain EventHandler.
			this.groupname.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doAdd);
			button3.Click += new System.EventHandler(action.doOk);
		}
	}
}
