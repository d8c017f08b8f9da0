/*
 * Connects four buttons to ShopExchangeLoginAction, in order: register, login, payment and setpwd.
 * None of the buttons is stored in a field, so after InitializeAction returns the action is
 * reachable from them only through these subscriptions.
 */
namespace CarpaClient.ShopExchange {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using SelneFen.ShopExchange;

    public class ShopExchangeLoginForm : Form {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");
            // The cast throws InvalidCastException for any other action type, and it runs before
            // any of the four subscriptions.
            ShopExchangeLoginAction action = ((ShopExchangeLoginAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.register);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.login);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(action.payment);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button4)).Click += new System.EventHandler(action.setpwd);
        }
    }
}
