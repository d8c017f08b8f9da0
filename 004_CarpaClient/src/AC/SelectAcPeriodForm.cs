/*
 * Fetches a year drop-down, a grid, a checkbox and an unnamed button, then wires them to
 * SelectAcPeriodAction. A year change runs ddlChangeData. Both a grid double-click and the button
 * run OnSelect. The checkbox gets no handler here.
 */
namespace CarpaClient.AC {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
    
    
    public partial class SelectAcPeriodForm : Form {
        
        internal DropDownEdit ddlFyear;
        
        internal XWGrid grid;
        
        internal CheckBox ckAll;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.ddlFyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlFyear");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.ckAll = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ckAll");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SelectAcPeriodAction action = ((SelectAcPeriodAction)(this.Action));
            this.ddlFyear.Change += new System.EventHandler(action.ddlChangeData);
            // OnSelect serves two senders, the grid and the button, so it must not depend on which
            // one raised it.
            this.grid.RowDoubleClick += new System.EventHandler(action.OnSelect);
            button1.Click += new System.EventHandler(action.OnSelect);
        }
    }
}
