namespace CarpaClient.PH {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class BCTypePHGroupAddOrEditForm : Form {
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal TextEdit comment;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.usercode = this.GetControl<TextEdit>("usercode");
            this.fullname = this.GetControl<TextEdit>("fullname");
            this.comment = this.GetControl<TextEdit>("comment");
            this.grid = this.GetControl<XWGrid>("grid");
            SelectorColumn item = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            SelectorColumn column2 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
            Button button = this.GetControl<Button>("__button1");
            BCTypePHGroupAddOrEditAction action = (BCTypePHGroupAddOrEditAction) this.Action;
            this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginCellEdit);
            item.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectClick);
            item.Change += new EventHandler<ColumnChangeEventArgs>(action.doChange);
            column2.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectClick);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.doChange);
            button.Click += new EventHandler(action.doSave);
        }
    }
}
