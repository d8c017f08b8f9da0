/*
 * Binds the controls of MultFrTypeSelectorForm to its action object. InitializeAction fetches each
 * named control through the base GetControl, stores most of them in the internal fields declared
 * in the other partial part, then casts Action to MultFrTypeSelectorAction and subscribes that
 * action's handlers to control events. The fetch has to come first, since the subscription lines
 * use the fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public partial class MultFrTypeSelectorForm : Form
    {

        /// <summary>
        /// Fetching comes before subscribing because the subscription lines dereference filter and
        /// grid, which stay null until they are assigned here.
        /// </summary>
        protected override void InitializeAction()
        {

            this.userid = base.GetControl<HiddenField>("userid");
            this.sysInputCount = base.GetControl<HiddenField>("sysInputCount");
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.parid = base.GetControl<HiddenField>("parid");
            this.faultexplain = base.GetControl<HiddenField>("faultexplain");
            this.filter = base.GetControl<TextEdit>("filter");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The buttons and the grid's multi-select column are held only in locals, so no field
            // of the form refers to them after this method returns.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.FLExplain = base.GetControl<MemoEdit>("FLExplain");
            this.FLReason = base.GetControl<MemoEdit>("FLReason");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");

            // If Action holds any other type, this cast throws InvalidCastException before any
            // handler is attached.
            MultFrTypeSelectorAction _action = (MultFrTypeSelectorAction)this.Action;
            // Pressing Enter in the filter box and clicking the first button both run the same
            // doFilter handler.
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(_action.doFilter);
            __button1.Click += new EventHandler(_action.doFilter);
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(_action.doEnterPress);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_action.doMouseEnter);
            this.grid.SelectionChanged += new EventHandler(_action.doSelectionChanged);
            // Checkbox changes in the multi-select column go to doCheckBox, while row selection
            // changes on the grid go to doSelectionChanged.
            __卍grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(_action.doCheckBox);
            __button2.Click += new EventHandler(_action.doConfirm);
            __button3.Click += new EventHandler(_action.doConfirmAfter);
            __button4.Click += new EventHandler(_action.doAdd);

        }
    }
}
