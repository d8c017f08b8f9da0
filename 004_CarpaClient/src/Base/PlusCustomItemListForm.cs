/*
 * Fetches this form's three buttons, for adding, updating and deleting, and its tab list into
 * internal fields, then casts the form's Action to PlusCustomItemListAction. No event is
 * subscribed in this method; the fields only give other code in the assembly access to the
 * controls.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    public class PlusCustomItemListForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Button btnAddPlusItem;
        
        internal Galbenia.Windows.Controls.Button btnUpdatePlusItem;
        
        internal Galbenia.Windows.Controls.Button btnDeletePlusItem;
        
        internal Galbenia.Windows.Controls.TabList tlMain;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.btnAddPlusItem = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddPlusItem");
            this.btnUpdatePlusItem = this.GetControl<Galbenia.Windows.Controls.Button>("btnUpdatePlusItem");
            this.btnDeletePlusItem = this.GetControl<Galbenia.Windows.Controls.Button>("btnDeletePlusItem");
            this.tlMain = this.GetControl<Galbenia.Windows.Controls.TabList>("tlMain");
            // The cast still checks the Action type, so an action of another type throws
            // InvalidCastException here.
            PlusCustomItemListAction __action = ((PlusCustomItemListAction)(this.Action));
        }
    }
}

#pragma warning restore 1591
