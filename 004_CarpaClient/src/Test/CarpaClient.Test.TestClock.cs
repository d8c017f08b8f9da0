/*
 * Binds two ClockControl instances and an unnamed button, wiring only the button's Click to the
 * action's xaml handler. The clocks themselves get no handlers here.
 */
namespace CarpaClient.Test {
    
    
    public class TestClockForm : Galbenia.Windows.Controls.Form {
        
        internal CarpaClient.Controls.ClockControl clock1;
        
        internal CarpaClient.Controls.ClockControl clock2;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.clock1 = base.GetControl<CarpaClient.Controls.ClockControl>("clock1");
            this.clock2 = base.GetControl<CarpaClient.Controls.ClockControl>("clock2");
            TestClockAction _action = ((TestClockAction)(this.Action));
            // The button is held only in a local, so this subscription is its only use after
            // setup.
            _ButtonButton.Click += new System.EventHandler(_action.xaml);
        }
    }
}
