/*
 * Looks up the grid control by name and stores it in an internal field, then casts the form's
 * Action to Wx_StockDistributeAction; no events are wired here.
 */
namespace CarpaClient.Repair
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class Wx_StockDistributeForm : Form
    {
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Wx_StockDistributeAction userAction = ((Wx_StockDistributeAction)(this.Action));
        }
    }
}
