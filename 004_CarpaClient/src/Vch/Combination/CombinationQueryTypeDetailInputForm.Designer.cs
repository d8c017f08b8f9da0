namespace CarpaClient.Vch.Combination
{

    /// <summary>
    /// 单据类型组合查询
    /// </summary>
    public class CombinationQueryTypeDetailInputForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.HiddenField flag;

        internal global::Galbenia.Windows.Controls.Label lblReport;

        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.DateEdit tstartData;

        internal global::Galbenia.Windows.Controls.DateEdit tendData;

        internal global::Galbenia.Windows.Controls.HPanel Hstype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit btype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit dealbtype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit etype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit ktype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit atype;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit dtype;

        internal global::Galbenia.Windows.Controls.SelectorEdit sbillType;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit Tel;

        internal global::Galbenia.Windows.Controls.Label txt;

        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        internal global::Galbenia.Windows.Controls.Button btnOk;
    
        /// <summary> 
        /// This method is required to works action. Do not Change it the contents with the code editor.
        /// </summary> 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.flag = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("flag");
            this.lblReport = this.GetControl<global::Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.tstartData = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tstartData");
            this.tendData = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("tendData");
            this.Hstype = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("Hstype");
            this.stype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ptype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.btype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.dealbtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
            this.etype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.ktype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktype");
            this.atype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("atype");
            this.dtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
            this.sbillType = this.GetControl<global::Galbenia.Windows.Controls.SelectorEdit>("sbillType");
            this.Tel = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Tel");
            this.txt = this.GetControl<global::Galbenia.Windows.Controls.Label>("txt");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            global::CarpaClient.Vch.Combination.CombinationQueryTypeDetailInputAction action = (global::CarpaClient.Vch.Combination.CombinationQueryTypeDetailInputAction)this.Action;
            this.sbillType.ButtonClick += new global::System.EventHandler(action.doBillSelect);
            this.sbillType.SelectorSelected += new global::System.EventHandler<global::Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
            this.btnOk.Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}
