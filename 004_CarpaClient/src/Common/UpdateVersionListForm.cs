/*
 * Looks up the form's single grid by name and, once InitializeAction runs, sends its row
 * mouse-enter events to doRowMouseEnter on the form's UpdateVersionListAction.
 */
namespace CarpaClient.Common
{
    using System;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    public class UpdateVersionListForm : Form
    {
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            // Throws InvalidCastException if Action is another type.
            UpdateVersionListAction action = ((UpdateVersionListAction)(this.Action));
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
        }
    }
}
