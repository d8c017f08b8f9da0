/*
 * Connects an amount-edit form to IniArApEditAction. Edits to total and total1 raise doChange, and
 * __button1 runs doOk.
 */
namespace CarpaClient.Ini {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class IniArApEditForm : Form {
        
        internal NumberEdit total;
        
        internal NumberEdit total1;
        
        /// <summary>
        /// total2 is stored but no handler is attached to it, so changing it does not call
        /// doChange.
        /// </summary>
        internal NumberEdit total2;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.total = base.GetControl<NumberEdit>("total");
            this.total1 = base.GetControl<NumberEdit>("total1");
            this.total2 = base.GetControl<NumberEdit>("total2");
            Button __button1 = base.GetControl<Button>("__button1");
            IniArApEditAction action = ((IniArApEditAction)(this.Action));
            // total and total1 share one doChange handler, so that handler serves both fields.
            this.total.@Change += new System.EventHandler(action.doChange);
            this.total1.@Change += new System.EventHandler(action.doChange);
            __button1.@Click += new System.EventHandler(action.doOk);
        }
    }
}
