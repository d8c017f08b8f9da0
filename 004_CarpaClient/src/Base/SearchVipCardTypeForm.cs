/*
 * Fetches a search panel, a search text edit, a grid and two unnamed buttons, then wires them to
 * SearchVipCardTypeAction. The first button runs doSelect, while grid double-click, grid Enter and
 * the second button all run doOK. The text edit gets no Enter handler here, so searching runs only
 * from the button.
 */
namespace CarpaClient.Base {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    public partial class SearchVipCardTypeForm : Form {
        
        internal HPanel SearchPnl;
        
        internal TextEdit txtSearch;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.SearchPnl = this.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
            this.txtSearch = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SearchVipCardTypeAction action = ((SearchVipCardTypeAction)(this.Action));
            // The two unnamed buttons run different methods: button1 runs doSelect here, and
            // button2 runs doOK below.
            button1.Click += new System.EventHandler(action.doSelect);
            this.grid.RowDoubleClick += new System.EventHandler(action.doOK);
            // doOK is bound here as EventHandler<CancelEventArgs> and elsewhere as plain
            // EventHandler, so it must fit both delegate types.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doOK);
            button2.Click += new System.EventHandler(action.doOK);
        }
    }
}
