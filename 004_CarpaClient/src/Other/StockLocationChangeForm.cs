/*
 * Binds a selector, a grid and several buttons of a stock location change dialog to fields. It
 * then routes the form's Loading event and five button clicks to a StockLocationChangeAction. Each
 * wired button has its own handler, so no handler is shared between controls.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class StockLocationChangeForm:Form
    {
        internal GraspControls.GraspXWSelectorEdit ChangeType;
        internal GraspButton Change;
        internal GraspControls.GraspGrid MainGrid;
        internal GraspButton SelectAll;
        internal GraspButton NoSelect;
        internal GraspButton Help;
        internal GraspButton Confirm;
        internal GraspControls.GraspCancelButton Close;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ChangeType = this.GetControl<GraspControls.GraspXWSelectorEdit>("ChangeType");
            Change = this.GetControl<GraspButton>("Change");
            MainGrid = this.GetControl<GraspControls.GraspGrid>("MainGrid");
            SelectAll = this.GetControl<GraspButton>("SelectAll");
            NoSelect = this.GetControl<GraspButton>("NoSelect");
            Help = this.GetControl<GraspButton>("Help");
            Confirm = this.GetControl<GraspButton>("Confirm");
            Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            // If Action is not a StockLocationChangeAction, this cast throws after the fields are
            // set and before any event is subscribed.
            StockLocationChangeAction act = (StockLocationChangeAction)this.Action;
            this.Loading += new System.EventHandler(act.DoFormLoading);
            Change.Click += new System.EventHandler(act.DoChangeClick);
            // SelectAll and NoSelect get separate handlers, DoSelectAllClick and DoNoSelectClick,
            // rather than one handler for both.
            SelectAll.Click += new System.EventHandler(act.DoSelectAllClick);
            NoSelect.Click += new System.EventHandler(act.DoNoSelectClick);
            Help.Click += new System.EventHandler(act.DoHelp);
            Confirm.Click += new System.EventHandler(act.DoConfirmClick);
        }
        #endregion
    }
}
