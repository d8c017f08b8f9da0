/*
 * Wires an order selection dialog: it looks up the Merchant selector and an unnamed confirm button
 * from the form's controls, and sends the button's clicks to OrderSelectAction.doConfirm.
 */
namespace CarpaClient.Belvovel
{
    
    
    /// <summary>
    /// OrderSelectForm
    /// </summary>
    public class OrderSelectForm : global::Galbenia.Windows.Controls.Form
    {

        /// <summary>
        /// Merchant
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Merchant;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.Merchant = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Merchant");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The explicit cast throws InvalidCastException if the form's Action is of another
            // type.
            global::CarpaClient.Belvovel.OrderSelectAction rootAction = ((global::CarpaClient.Belvovel.OrderSelectAction)(this.Action));
            button1.Click += new System.EventHandler(rootAction.doConfirm);
        }
    }
}
