/*
 * Wires a dialog of labels, a date editor, a selector, a title box and a content box to
 * SchedulerAction. Focus changes on the date, the selector's button and the confirm button each
 * reach a handler.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	public class SchedulerForm : Form
	{
		internal Label SchedulerId;
		internal DateEdit scheduletime;
		internal Label weekDay;
		internal Label createEtype;
		internal SelectorEdit toEtype;
		internal TextEdit title;
		internal MemoEdit content;
		internal Button doOk;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.SchedulerId = base.GetControl<Label>("SchedulerId");
			this.scheduletime = base.GetControl<DateEdit>("scheduletime");
			this.weekDay = base.GetControl<Label>("weekDay");
			this.createEtype = base.GetControl<Label>("createEtype");
			this.toEtype = base.GetControl<SelectorEdit>("toEtype");
			this.title = base.GetControl<TextEdit>("title");
			this.content = base.GetControl<MemoEdit>("content");
			this.doOk = base.GetControl<Button>("doOk");
			SchedulerAction action = (SchedulerAction)base.Action;
			// doDateChange is attached to both GotFocus and LostFocus, so a single visit to the
			// date editor runs it twice: once on entering and once on leaving.
			this.scheduletime.GotFocus += new System.EventHandler(action.doDateChange);
			this.scheduletime.LostFocus += new System.EventHandler(action.doDateChange);
			// toEtype uses ButtonClick, so doSeleClick runs when the editor's button is pressed,
			// not when its value changes.
			this.toEtype.ButtonClick += new System.EventHandler(action.doSeleClick);
			this.doOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
