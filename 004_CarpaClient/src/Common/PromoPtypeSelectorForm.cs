/*
 * Binds a promotion item selector's filter box, grid and layer navigation buttons to
 * PromoPtypeSelectorAction. Enter in the filter and __button1 both run doFilter. The grid's Enter,
 * mouse-enter and double-click events each have their own handler, and __button2 runs
 * doBtnSelectClick. btnPre and btnNext get no handler here.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common 
{
public class PromoPtypeSelectorForm : Galbenia.Windows.Controls.Form
{
	internal TextEdit filter;
	internal XWGrid grid;
	internal XWPrevLayerButton btnPre;
	internal XWNextLayerButton btnNext;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		filter = GetControl<TextEdit>("filter");
		Button __button1 = GetControl<Button>("__button1");
		grid = GetControl<XWGrid>("grid");
		btnPre = GetControl<XWPrevLayerButton>("btnPre");
		btnNext = GetControl<XWNextLayerButton>("btnNext");
		Button __button2 = GetControl<Button>("__button2");
		//wire action
		PromoPtypeSelectorAction action = (PromoPtypeSelectorAction)(this.Action);
		// doFilter is bound as both EventHandler<EnterPressEventArgs> and EventHandler. Its second
		// parameter must therefore accept EventArgs.
		filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
		__button1.Click += new EventHandler(action.doFilter);
		// Enter on a row calls doRowDbClick, while a row double-click calls the separately named
		// doRowDbl_Click (below). Changing one does not change the other.
		grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
		grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
		grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
		__button2.Click += new EventHandler(action.doBtnSelectClick);
	}
	public PromoPtypeSelectorForm() {
	}
}
}
