/*
 * Fetches the form's labels, text label, grid and print button into fields, and connects the grid
 * and an unnamed button to handlers on an OtherInOutlineAction.
 */
namespace CarpaClient.OtherInOutBill
{
    using Galbenia.Windows.Controls;
    using CarpaClient.OtherInOutBill;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;

    public class OtherInOutlineForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton print;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.stype = base.GetControl<TextLabel>("stype");
            this.grid = base.GetControl<XWGrid>("grid");
            this.print = base.GetControl<XWPrintButton>("print");
            // __button1 stays a local, so after this method the form holds no field for it; its
            // Click subscription still works because the handler is attached to the control
            // itself.
            Button __button1 = base.GetControl<Button>("__button1");
            OtherInOutlineAction action = (OtherInOutlineAction)this.Action;
            // Row double-click and __button1 share doShowDetail, so that handler receives either
            // the grid or the button as sender.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
