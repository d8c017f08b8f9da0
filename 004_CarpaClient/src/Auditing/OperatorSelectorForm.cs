/*
 * Sets up an operator-selection form. Its hidden fields and grid are fetched by id, and then
 * events from the grid, a multi-select column and one unnamed button are sent to
 * OperatorSelectorAction. Rows are handled when Enter is pressed, after each data bind and on each
 * change of the selection column. Saving runs from the button.
 */
namespace CarpaClient.Auditing
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class OperatorSelectorForm : Form
    {
        internal HiddenField singleSelect;
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal HiddenField special;
        internal HiddenField auditor;
        internal HiddenField otherLevelAuditorID;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.singleSelect = base.GetControl<HiddenField>("singleSelect");
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.fullname = base.GetControl<HiddenField>("fullname");
            this.special = base.GetControl<HiddenField>("special");
            this.auditor = base.GetControl<HiddenField>("auditor");
            this.otherLevelAuditorID = base.GetControl<HiddenField>("otherLevelAuditorID");
            this.grid = base.GetControl<XWGrid>("grid");
            // The selection column and the button are kept in locals, not fields, so no other code
            // in this class holds a reference to them.
            MultiSelectColumn column = base.GetControl<MultiSelectColumn>("__\x5360grid\x5360multiSelectColumn1");
            Button button = base.GetControl<Button>("__button1");
            OperatorSelectorAction action = (OperatorSelectorAction) base.Action;
            // RowEnterPress passes CancelEventArgs, so doEnder can set Cancel on the key press.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doEnder);
            this.grid.AfterDataBind += new EventHandler(action.doAfter);
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.doSelected);
            button.Click += new EventHandler(action.save);
        }
    }
}
