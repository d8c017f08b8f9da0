/*
 * Casts the form's Action to QueryHistoryAction and binds no controls or events.
 */
namespace CarpaClient.Stock.PanDian
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class QueryHistoryForm : Form
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The cast's only effect here is its type check, so any other Action type throws
            // InvalidCastException.
            QueryHistoryAction action = ((QueryHistoryAction)(this.Action));
        }
    }
}
