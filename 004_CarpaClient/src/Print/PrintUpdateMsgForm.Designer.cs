namespace CarpaClient.Print
{
    using System;
    using Carpa;
    using Galbenia.Web;
    using Galbenia.Windows.Controls;
    
    
    public class PrintUpdateMsgForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.CheckBox isShowAgain;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.isShowAgain = this.GetControl<Galbenia.Windows.Controls.CheckBox>("isShowAgain");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            PrintUpdateMsgAction action = (PrintUpdateMsgAction)this.Action;
            __button1.Click += new System.EventHandler(action.doUpdatePrint);
            __button2.Click += new System.EventHandler(action.doFormClose);
        }
    }
}
