/*
 * Stores the sale list grid in a field and casts the form's Action to UQrySaleListPBAction. No
 * event handlers are attached.
 */
namespace CarpaClient.SaleSystem
{
    using Galbenia.Windows.Controls;
    
    
    public class UQrySaleListPBForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The grid is the only control this form exposes as a field.
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UQrySaleListPBAction action = ((UQrySaleListPBAction)(this.Action));
        }
#endregion
    }
}
