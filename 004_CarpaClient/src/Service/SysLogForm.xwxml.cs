/*
 * Connects a log form to SysLogAction. It stores the operators drop-down, the grid and two named
 * buttons. __button1 runs doConfirm, btnDel runs doDelete and btnEdit runs doClear.
 */
namespace CarpaClient.Service {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class SysLogForm : Form {
        
        internal DropDownEdit operators;
        
        internal XWGrid grid;
        
        internal Button btnDel;
        
        internal Button btnEdit;
        
        /// <summary>
        /// The operators drop-down gets no handler in this method and is only stored in its field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.operators = base.GetControl<DropDownEdit>("operators");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnDel = base.GetControl<Button>("btnDel");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            SysLogAction action = ((SysLogAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.doConfirm);
            this.btnDel.@Click += new System.EventHandler(action.doDelete);
            this.btnEdit.@Click += new System.EventHandler(action.doClear);
        }
    }
}
