/*
 * Connects the product upload screen to UploadPtypeAction. Search runs btnSearchClick, and a
 * multi-select column in Grid reports selection changes to selChange. Two unnamed buttons call
 * SelectedAll and DeSelectedAll, and btnUpdate calls btnUpdate_Click.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop
{
    public class UploadPtypeForm : Form
    {
        internal XWSelectorEdit sPtype;
        internal Button Search;
        internal XWGrid Grid;
        internal Button btnUpdate;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Search = base.GetControl<Button>("Search");
            this.Grid = base.GetControl<XWGrid>("Grid");
            // The multi-select column and the two select buttons are kept only in local variables.
            // After initialization they are reached through their handlers, not through fields of
            // this form.
            MultiSelectColumn __卍Grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍Grid卍multiSelectColumn1");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            this.btnUpdate = base.GetControl<Button>("btnUpdate");
            CarpaClient.WebShop.UploadPtypeAction UploadPtypeAction = (CarpaClient.WebShop.UploadPtypeAction) this.Action;
            this.Search.Click += new EventHandler(UploadPtypeAction.btnSearchClick);
            // The column's Change event passes ColumnChangeEventArgs, which selChange must accept.
            __卍Grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(UploadPtypeAction.selChange);
            __button1.Click += new EventHandler(UploadPtypeAction.SelectedAll);
            __button2.Click += new EventHandler(UploadPtypeAction.DeSelectedAll);
            this.btnUpdate.Click += new EventHandler(UploadPtypeAction.btnUpdate_Click);
        }
    }
}
