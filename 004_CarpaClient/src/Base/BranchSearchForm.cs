/*
 * Binds the branch search screen's named controls to typed fields and sends their events to
 * BranchSearchAction, so the form itself holds no logic. InitializeAction fetches each control by
 * name, casts this.Action to BranchSearchAction, and then subscribes that action's methods. The
 * cast throws InvalidCastException if the form is paired with any other action type.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class BranchSearchForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal TextEdit usercode;
        internal TextEdit fullname;
        internal Label path;
        internal XWGrid grid;
        internal Button btnEdit;
        internal Button btnDel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.parid = base.GetControl<HiddenField>("parid");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            // The confirm button is kept only in a local variable, so after this method it is
            // reached through the handler bound below and not through a field of this form.
            Button __button1 = base.GetControl<Button>("__button1");
            this.path = base.GetControl<Label>("path");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnDel = base.GetControl<Button>("btnDel");
            // Every control lookup happens before this point because the subscriptions below read
            // the fields. Moving a lookup after its subscription would raise
            // NullReferenceException.
            CarpaClient.Base.BranchSearchAction BranchSearchAction = (CarpaClient.Base.BranchSearchAction) this.Action;
            __button1.Click += new EventHandler(BranchSearchAction.doConfirm);
            grid.SelectionChanged += new EventHandler(BranchSearchAction.doFzGetPath);
            // Row double-click and btnEdit both run doEdit, so a change to doEdit affects both
            // entry points.
            grid.RowDoubleClick += new EventHandler(BranchSearchAction.doEdit);
            grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(BranchSearchAction.doGetNoRows);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(BranchSearchAction.doRowMouseEnter);
            btnEdit.Click += new EventHandler(BranchSearchAction.doEdit);
            btnDel.Click += new EventHandler(BranchSearchAction.doDelete);
        }
    }
}
