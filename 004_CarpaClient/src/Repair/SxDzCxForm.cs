/*
 * Binds named controls to fields and routes grid and button events to handlers on the form's
 * SxDzCxAction. InitializeAction looks up three controls by name, casts the form's Action, then
 * subscribes the action's methods. The same doShowBill handler answers both a grid row
 * double-click and the second button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Repair;

namespace CarpaClient.Repair
{
    public class SxDzCxForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// startdate and enddate are Label controls that get no handler here; being internal, code
        /// in the same assembly can read them.
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // These three buttons are kept only in locals, so after this method the form holds no
            // reference to them.
            Galbenia.Windows.Controls.Button window6516button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button window6516button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button window6516button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast throws InvalidCastException if Action is another type, before any handler
            // is attached.
            SxDzCxAction action = ((SxDzCxAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            window6516button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            window6516button2.Click += new System.EventHandler(action.doShowBill);
            window6516button3.Click += new System.EventHandler(action.doJsGc);
        }

        #endregion
    }
}
