namespace CarpaClient.Nvip
{
    using System;
    using Carpa;
    using Galbenia.Web;
    using Galbenia.Windows.Controls;
    using System.ComponentModel;
    
    
    public class ChooseCardTypeForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField fullname;
        
        internal Galbenia.Windows.Controls.HiddenField typeid;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            ChooseCardTypeAction action = (ChooseCardTypeAction)this.Action;

            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterClick);
            __button1.Click += new System.EventHandler(action.doAdd);
            __button2.Click += new System.EventHandler(action.doOK);
        }
    }
}
