using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Help
{
    // <summary>
    // 备忘录查询
    // </summary>
    public class NotePadInputForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.TextEdit Key;
        internal Galbenia.Windows.Controls.DateEdit createtime1;
        internal Galbenia.Windows.Controls.DateEdit createtime2;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.Key = GetControl<Galbenia.Windows.Controls.TextEdit>("Key");
            this.createtime1 = GetControl<Galbenia.Windows.Controls.DateEdit>("createtime1");
            this.createtime2 = GetControl<Galbenia.Windows.Controls.DateEdit>("createtime2");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
    
            // cast action
            NotePadInputAction realAction = (NotePadInputAction) this.Action;
            
            // attach events
            button1.Click += new System.EventHandler(realAction.doConfirm);
        }
        #endregion
    }

}
