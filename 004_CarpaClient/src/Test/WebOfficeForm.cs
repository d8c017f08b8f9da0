/*
 * Binds a form with a WebBrowser and one button to WebOfficeAction. The button's Click runs
 * action.test, and the browser is stored in a field without any handler.
 */
namespace CarpaClient.Test {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class WebOfficeForm : Form {
        
        internal WebBrowser wb;
        internal Button test;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.wb = base.GetControl<WebBrowser>("wb");
            this.test = base.GetControl<Button>("test");
            // The cast fails with InvalidCastException for any other action type.
            WebOfficeAction action = ((WebOfficeAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.test)).Click += new System.EventHandler(action.test);
        }
    }
}
