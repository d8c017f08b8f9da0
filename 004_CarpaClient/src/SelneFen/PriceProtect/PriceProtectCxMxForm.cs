/*
 * Wires a detail grid form to PriceProtectCxMxAction. A text label, the grid and a drop-down are
 * fetched into fields, then the grid's mouse-enter and double-click events, the drop-down's Change
 * and one button are routed to the action. doShowBill runs for both a row double-click and the
 * button.
 */
using CarpaClient.PriceProtect;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;



namespace SelneFen.PriceProtect
{
	public class PriceProtectCxMxForm : Form
	{
        internal Galbenia.Windows.Controls.TextLabel stype;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.DropDownEdit dw;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.dw = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dw");
            Galbenia.Windows.Controls.Button __button1;
            PriceProtectCxMxAction __act;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            __act = ((PriceProtectCxMxAction)(this.Action));
            // The mouse-enter handler here is named doMouseEnter, not doRowMouseEnter as on the
            // other grids in these forms.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__act.doMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(__act.doShowBill);
            // Each change of dw's value calls doChangeSort.
            this.dw.Change += new System.EventHandler(__act.doChangeSort);
            __button1.Click += new System.EventHandler(__act.doShowBill);
        }
    }
}
