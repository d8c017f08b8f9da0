/*
 * Binds eight named controls of a scheme input form to fields and routes its single unnamed button
 * to UpLoadSTypeInputAction.doConfirm. Only that button gets a handler here. The scheme grid, the
 * scheme buttons, the isrelation radio list and the StypeFullName selector are exposed as internal
 * fields, so code elsewhere in the assembly works with them directly.
 */
namespace CarpaClient.Belvovel
{
    
    
    /// <summary>
    /// UpLoadSTypeInputForm
    /// </summary>
    public class UpLoadSTypeInputForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// schemePanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        /// <summary>
        /// SchemeGrid
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        /// <summary>
        /// saveAsScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        /// <summary>
        /// delectScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        /// <summary>
        /// showScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// isrelation
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButtonList isrelation;
        
        /// <summary>
        /// StypeFullName
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit StypeFullName;
        
        /// <summary>
        /// defaultScheme
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. All field lookups run
        /// before the cast and the subscription, so the fields are already filled even if the cast
        /// then fails.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.isrelation = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isrelation");
            this.StypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeFullName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The button is kept in a local rather than a field, so nothing outside this method
            // can reach it through the form.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            global::CarpaClient.Belvovel.UpLoadSTypeInputAction rootAction = ((global::CarpaClient.Belvovel.UpLoadSTypeInputAction)(this.Action));
            // Each click invokes doConfirm on the form's own action instance, the same object
            // every other caller of this form's Action sees.
            button1.Click += new System.EventHandler(rootAction.doConfirm);
        }
    }
}
