/*
 * Wires a message record screen to IMRecordsAction. The date range, content text and read state
 * filters plus a query button feed a query handler. An operators grid reports selection changes,
 * and a messages grid gets per-row rendering and double-click handling.
 */
namespace CarpaClient.IM {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// IMRecordsForm
    /// </summary>	
    public class IMRecordsForm : Form {
        internal DateEdit BeginDate;
        internal DateEdit EndDate;
        internal TextEdit txtContent;
        internal DropDownEdit ReadState;
        internal XWGrid gridOperators;
        internal XWGrid gridMessages;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.BeginDate = this.GetControl<DateEdit>("BeginDate");
            this.EndDate = this.GetControl<DateEdit>("EndDate");
            this.txtContent = this.GetControl<TextEdit>("txtContent");
            this.ReadState = this.GetControl<DropDownEdit>("ReadState");
            Button button1 = this.GetControl<Button>("__button1");
            this.gridOperators = this.GetControl<XWGrid>("gridOperators");
            this.gridMessages = this.GetControl<XWGrid>("gridMessages");
            IMRecordsAction action = (IMRecordsAction)this.Action;
            // Both date edits share one handler, so a change to either end of the range runs the
            // same code.
            this.BeginDate.Change += new EventHandler(action.doDateChange);
            this.EndDate.Change += new EventHandler(action.doDateChange);
            button1.Click += new EventHandler(action.doQuery);
            this.gridOperators.SelectionChanged += new EventHandler(action.doSelected);
            // RowRendering supplies DataGridRowRenderingEventArgs for each row, so the action
            // handles rows one at a time.
            this.gridMessages.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRendering);
            this.gridMessages.RowDoubleClick += new EventHandler(action.RowClick);
        }
    }
    
}
