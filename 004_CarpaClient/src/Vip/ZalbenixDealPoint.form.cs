/*
 * Sets up the deal point screen: a hidden branchid, a vipno selector with a load button, five
 * NumberEdits for integral figures, a text field for edHandID, the Gridptype grid, a Memo1 text
 * field and a confirm button, all as internal fields. Three events reach ZalbenixDealPointAction:
 * btnLoad's click goes to btnLoadClick, Change on the grid's selector column goes to dochange, and
 * btnOk's click goes to doConfirm. The number edits and the vipno selector get no handlers here,
 * so loading starts only when btnLoad is clicked.
 */
namespace CarpaClient.Vip
{
    using Galbenia.Windows.Controls;
    
    
    public class ZalbenixDealPointForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.HiddenField branchid;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit vipno;
        
        /// <summary>
        /// btnLoad and btnOk are kept in fields, not as locals, so other code in the assembly can
        /// reach them through the form.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnLoad;
        
        /// <summary>
        /// Like the other four NumberEdits, edallItegral gets no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit edallItegral;
        
        internal Galbenia.Windows.Controls.NumberEdit spareItegral;
        
        internal Galbenia.Windows.Controls.TextEdit edHandID;
        
        internal Galbenia.Windows.Controls.NumberEdit edBaseIntgeral;
        
        internal Galbenia.Windows.Controls.NumberEdit edCurTegral;
        
        internal Galbenia.Windows.Controls.NumberEdit edUndoIntegral;
        
        internal Galbenia.Windows.Controls.XWGrid Gridptype;
        
        internal Galbenia.Windows.Controls.TextEdit Memo1;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.branchid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("branchid");
            this.vipno = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipno");
            this.btnLoad = this.GetControl<Galbenia.Windows.Controls.Button>("btnLoad");
            this.edallItegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edallItegral");
            this.spareItegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("spareItegral");
            this.edHandID = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edHandID");
            this.edBaseIntgeral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edBaseIntgeral");
            this.edCurTegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edCurTegral");
            this.edUndoIntegral = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edUndoIntegral");
            this.Gridptype = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Gridptype");
            // The selector column stays a local; its Change event passes ColumnChangeEventArgs to
            // dochange.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Gridptype卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Gridptype卍xWSelectorColumn1");
            this.Memo1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Memo1");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast requires ZalbenixDealPointAction; any other pairing throws at startup.
            ZalbenixDealPointAction action = ((ZalbenixDealPointAction)(this.Action));
            // btnLoadClick is attached before the grid and confirm handlers, but since each one
            // listens to a different event, this order does not change when any of them runs.
            this.btnLoad.Click += new System.EventHandler(action.btnLoadClick);
            __卍Gridptype卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
            // doConfirm is the last subscription.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
#endregion
    }
}
