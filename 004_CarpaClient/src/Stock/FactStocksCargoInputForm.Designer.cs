namespace CarpaClient.Stock
{

    public class FactStocksCargoInputForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.Label titleLb;

        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.CheckBox checkcargo;

        internal global::Galbenia.Windows.Controls.HPanel stypePanel;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeSelecotr;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit cargoptype;

        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        internal global::Galbenia.Windows.Controls.Button btnOk;
    
        /// <summary> 
        /// This method is required to works action. Do not Change it the contents with the code editor.
        /// </summary> 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.titleLb = this.GetControl<global::Galbenia.Windows.Controls.Label>("titleLb");
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.checkcargo = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("checkcargo");
            this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeSelecotr = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeSelecotr");
            this.ktypeSelector = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            this.cargoptype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("cargoptype");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            global::CarpaClient.Stock.FactStocksCargoInputAction action = (global::CarpaClient.Stock.FactStocksCargoInputAction)this.Action;
            this.checkcargo.Change += new global::System.EventHandler(action.oncheckcargo);
            this.checkcargo.DataBind += new global::System.EventHandler(action.ondatabind);
            this.btnOk.Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}
