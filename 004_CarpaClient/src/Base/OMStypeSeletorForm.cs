/*
 * Wires a filterable selector grid to OMStypeSeletorAction. The filter box and __button1 both run
 * QueryClick. Enter on a row goes to EnterPress, a row double-click goes to DoubleClick, and
 * __button2 goes to SubOk.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
public class OMStypeSeletorForm : Galbenia.Windows.Controls.Form
{
	internal TextEdit filter;
	internal XWGrid grid;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		filter = GetControl<TextEdit>("filter");
		Button __button1 = GetControl<Button>("__button1");
		grid = GetControl<XWGrid>("grid");
		Button __button2 = GetControl<Button>("__button2");
		//wire action
		OMStypeSeletorAction action = (OMStypeSeletorAction)(this.Action);
		// QueryClick is bound both as EventHandler<EnterPressEventArgs> and as EventHandler. Its
		// second parameter must therefore accept EventArgs for both bindings to compile.
		filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.QueryClick);
		__button1.Click += new EventHandler(action.QueryClick);
		// RowEnterPress passes CancelEventArgs to EnterPress, which is separate from the
		// double-click handler.
		grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.EnterPress);
		grid.RowDoubleClick += new EventHandler(action.DoubleClick);
		__button2.Click += new EventHandler(action.SubOk);
	}
	public OMStypeSeletorForm() {
	}
}
}
