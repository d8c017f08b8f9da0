/*
 * Wires a settings form with four text inputs, CorpID, AppID, CorpSecrect and ServerIP, to
 * DDInfoConfigAction; its doSave runs when the single unnamed button is clicked, and the inputs
 * themselves raise no handlers here.
 */
namespace CarpaClient.Tray
{
    
    
    /// <summary>
    /// DDInfoConfigForm
    /// </summary>
    public class DDInfoConfigForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// CorpID
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit CorpID;
        
        /// <summary>
        /// AppID
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit AppID;
        
        /// <summary>
        /// CorpSecrect
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit CorpSecrect;
        
        /// <summary>
        /// ServerIP
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit ServerIP;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.CorpID = this.GetControl<Galbenia.Windows.Controls.TextEdit>("CorpID");
            this.AppID = this.GetControl<Galbenia.Windows.Controls.TextEdit>("AppID");
            this.CorpSecrect = this.GetControl<Galbenia.Windows.Controls.TextEdit>("CorpSecrect");
            this.ServerIP = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ServerIP");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is of another type; the four fields
            // are already set by then.
            global::CarpaClient.Tray.DDInfoConfigAction rootAction = ((global::CarpaClient.Tray.DDInfoConfigAction)(this.Action));
            // No change handlers are attached, so through this wiring the action is invoked only
            // by this click.
            button1.Click += new System.EventHandler(rootAction.doSave);
        }
    }
}
