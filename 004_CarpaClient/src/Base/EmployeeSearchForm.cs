/*
 * Wires the employee search screen: named controls are fetched into fields, this.Action is cast to
 * EmployeeSearchAction, and grid and button events are routed to its methods. Compared with the
 * branch search layout, it also fetches the mode, type and jmtype hidden fields and the Branch
 * selector. These are stored in fields but get no event binding here, so any use of them lies with
 * code that reads those fields.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class EmployeeSearchForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField mode;
        internal HiddenField type;
        internal HiddenField jmtype;
        internal XWSelectorEdit Branch;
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
            this.mode = base.GetControl<HiddenField>("mode");
            this.type = base.GetControl<HiddenField>("type");
            this.jmtype = base.GetControl<HiddenField>("jmtype");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            // __button1 lives only in this local variable. Its Click subscription below is the
            // only place it is referenced afterwards.
            Button __button1 = base.GetControl<Button>("__button1");
            this.path = base.GetControl<Label>("path");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnDel = base.GetControl<Button>("btnDel");
            // The cast throws InvalidCastException if the form is paired with another action type.
            // It must follow the lookups because the subscriptions below read the assigned fields.
            CarpaClient.Base.EmployeeSearchAction EmployeeSearchAction = (CarpaClient.Base.EmployeeSearchAction) this.Action;
            __button1.Click += new EventHandler(EmployeeSearchAction.doConfirm);
            // GetRowNo and RowMouseEnter carry typed event args, so their handlers must accept
            // DataGridGetRowNoEventArgs and DataGridRowMouseEnterEventArgs respectively.
            grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(EmployeeSearchAction.doGetNoRows);
            grid.SelectionChanged += new EventHandler(EmployeeSearchAction.doFzGetPath);
            // Row double-click and btnEdit share doEdit, so a change to doEdit affects both the
            // grid gesture and the button.
            grid.RowDoubleClick += new EventHandler(EmployeeSearchAction.doEdit);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(EmployeeSearchAction.doRowMouseEnter);
            btnEdit.Click += new EventHandler(EmployeeSearchAction.doEdit);
            btnDel.Click += new EventHandler(EmployeeSearchAction.doDelete);
        }
    }
}
