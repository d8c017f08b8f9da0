/*
 * Binds a detail grid form to an FlHlCxMxAction. doLoading runs on Loading, the grid's
 * double-click and the copyBill button both go to doShowBill, and a change in the dw drop-down
 * calls doChangeSort.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Advantage
{
    public class FlHlCxMxForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.DropDownEdit dw;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.dw = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dw");
            Galbenia.Windows.Controls.Button copyBill = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            FlHlCxMxAction _action = ((FlHlCxMxAction)(this.Action));

            this.Loading += _action.doLoading;
            this.grid.RowDoubleClick += _action.doShowBill;
            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            // Here dw is a drop-down whose Change event re-sorts, unlike HkFxInputForm, where dw
            // is a radio button. The name alone does not tell the control type.
            this.dw.Change += _action.doChangeSort;
            copyBill.Click += _action.doShowBill;
        }
    }
}
