using SelneFen.NewOA;
namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    
    
    public class BBS_InviteViewForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label isReadMsg;
        
        internal Galbenia.Windows.Controls.CheckBox marker;
        
        internal Galbenia.Windows.Controls.Button msgbtn;
        
        internal Galbenia.Windows.Controls.Button reMsg;
        
        internal Galbenia.Windows.Controls.Button nextBtn;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.isReadMsg = this.GetControl<Galbenia.Windows.Controls.Label>("isReadMsg");
            this.marker = this.GetControl<Galbenia.Windows.Controls.CheckBox>("marker");
            this.msgbtn = this.GetControl<Galbenia.Windows.Controls.Button>("msgbtn");
            this.reMsg = this.GetControl<Galbenia.Windows.Controls.Button>("reMsg");
            this.nextBtn = this.GetControl<Galbenia.Windows.Controls.Button>("nextBtn");
            BBS_InviteViewAction action = ((BBS_InviteViewAction)(this.Action));
            this.isReadMsg.Click += new System.EventHandler(action.DoReadInfo_Click);
            this.marker.Change += new System.EventHandler(action.DoMarker_Change);
            msgbtn.Click += new System.EventHandler(action.DoMsgList_Click);
            reMsg.Click += new System.EventHandler(action.DoReMsg_Click);
            nextBtn.Click += new System.EventHandler(action.DoNextMsg_Click);
        }
    }
}
