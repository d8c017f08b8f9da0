/*
 * Connects a type selector to CTypeSelectorAction. Two hidden fields, a filter edit, an FXGrid and
 * the previous and next layer buttons are kept in fields. A filter button and a select button with
 * generated names are kept as locals. Filtering runs from Enter in the filter edit or from the
 * filter button, and picking a row runs from a double-click or Enter on the grid.
 */
namespace CarpaClient.Common
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class CTypeSelectorForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField BTypeLx;
		internal Galbenia.Windows.Controls.HiddenField GbtypeLimit;
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal CarpaClient.Controls.FXGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.BTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BTypeLx");
            this.GbtypeLimit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GbtypeLimit");
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            var filterButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.FXGrid>("grid");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            var selectButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var action = (CTypeSelectorAction)this.Action;
			// doFilter is bound both as EventHandler<EnterPressEventArgs> and as a plain
			// EventHandler. The action therefore has to offer a doFilter that fits each delegate,
			// either as overloads or as one method whose EventArgs parameter accepts both.
			this.filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			filterButton.Click += new EventHandler(action.doFilter);
			this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
			// The same pattern applies here: doRowDbl_Click handles a grid Enter press with
			// CancelEventArgs as well as the plain row double-click.
			this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbl_Click);
			selectButton.Click += new EventHandler(action.doBtnSelectClick);
		}
	}
}
