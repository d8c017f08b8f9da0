namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// Purchase ranking criteria screen for partners, with saved condition schemes.
    /// </summary>
    public class BtypeBuySortInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField pcid;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startDate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// Only the confirm button gets a handler here; the scheme, date and selector controls are
        /// stored in fields and get no events from this method.
        /// </summary>
        protected override void InitializeAction()
        {
            this.pcid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.selectptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // Casting to BtypeBuySortInputAction fails at once if the form is bound to another
            // action, before any handler is attached.
            var action = (BtypeBuySortInputAction)this.Action;
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
