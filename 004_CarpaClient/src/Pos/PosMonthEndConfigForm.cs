/*
 * Wires a config grid whose two columns report edits to the action. The date column raises Change
 * and GetDisplayText, and the time column raises Change. An unnamed button confirms through
 * OnConfirm.
 */
namespace CarpaClient.Pos
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class PosMonthEndConfigForm : Form
    {
        internal XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Grid = this.GetControl<XWGrid>("Grid");
            // The columns are fetched by their key strings and kept only as locals, because the
            // action is reached through the handlers attached below.
            DateColumn _endDateColumn = this.GetControl<DateColumn>("__卍Grid卍dateColumn1");
            TextColumn _endTimeColumn = this.GetControl<TextColumn>("__卍Grid卍textColumn1");
            Button _button1 = this.GetControl<Button>("__button1");
            PosMonthEndConfigAction action = ((PosMonthEndConfigAction)(this.Action));
            _endDateColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(action.OnEndDateChange);
            // Through GetDisplayText, OnEndDateDisplay gets the chance to set the text the date
            // column shows for a cell.
            _endDateColumn.GetDisplayText += new System.EventHandler<ColumnGetDisplayTextEventArgs>(action.OnEndDateDisplay);
            _endTimeColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(action.OnEndTimeChange);
            _button1.Click += new System.EventHandler(action.OnConfirm);
        }
    }
}
