#pragma warning disable 1591
namespace CarpaClient.AC
{
    public class VoucherAssistForm : Galbenia.Windows.Controls.Form
    { 
        internal Galbenia.Windows.Controls.Label titleLab;
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Dtype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspXWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.HPanel TicketPan;
        internal GraspControls.GraspTextEdit Ticket;
        internal GraspControls.GraspDateEdit TicketDate;
        internal GraspControls.GraspOkButton Okbtn;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.titleLab = this.GetControl<Galbenia.Windows.Controls.Label>("titleLab");
            this.Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Stype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Stype");
            this.TicketPan = this.GetControl<Galbenia.Windows.Controls.HPanel>("TicketPan");
            this.Ticket = this.GetControl<GraspControls.GraspTextEdit>("Ticket");
            this.TicketDate = this.GetControl<GraspControls.GraspDateEdit>("TicketDate");
            this.Okbtn = this.GetControl<GraspControls.GraspOkButton>("Okbtn");

            VoucherAssistAction action = (VoucherAssistAction)this.Action;
            this.Okbtn.Click += new System.EventHandler(action.DoOK);
        }
    }
}
#pragma warning restore 1591
