namespace CarpaClient.Base
{
    ///<summary>
    ///[商业往来-单位-编辑往来单位辅助核算信息]
    ///</summary>
    public class EditAccountAssistItemsForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField hdHavaDefaultID;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOK;

        /// <summary>
        /// Editing assist accounting items for a partner; hdHavaDefaultID is a hidden field on this
        /// form.
        /// </summary>
        protected override void InitializeAction()
        {
            this.hdHavaDefaultID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdHavaDefaultID");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // Both grid columns are found by generated names inside the grid and wired directly.
            var selectorColumn = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            var rowDeleteColumn = this.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            var action = (EditAccountAssistItemsAction)this.Action;
            selectorColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAssistChange);
            // Row deletion goes through the column's Click with RowDeleteColumnClickEventArgs, so
            // onRowDelete receives the row being removed.
            rowDeleteColumn.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.onRowDelete);
            this.btnOK.Click += new System.EventHandler(action.doSave);
        }
    }
}
