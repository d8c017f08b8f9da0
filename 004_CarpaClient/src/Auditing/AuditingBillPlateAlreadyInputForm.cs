/*
 * Fetches the scheme panel and grid, the scheme buttons, the date, bill-type and selector editors,
 * and an OK button, then wires just one event: the OK button's click to doConfirm on
 * AuditingBillPlateAlreadyInputAction. None of the scheme buttons or editors get a handler here,
 * so clicking them does nothing unless a handler is attached elsewhere.
 */
namespace CarpaClient.Auditing {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
    
    
    public partial class AuditingBillPlateAlreadyInputForm : Form {
        
        internal VPanel schemePanel;
        
        internal DataGrid SchemeGrid;
        
        internal Button saveAsScheme;
        
        internal Button delectScheme;
        
        internal SpeedButton showScheme;
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DropDownEdit billtype;
        
        internal HPanel stypePanel;
        
        internal XWSelectorEdit stypeFullName;
        
        internal Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.billtype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // An OkButton, not a plain Button, held only in a local because its click subscription
            // is its only use here.
            Galbenia.Windows.Controls.OkButton okButton1 = this.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
            AuditingBillPlateAlreadyInputAction action = ((AuditingBillPlateAlreadyInputAction)(this.Action));
            // The only subscription in this method; the three scheme buttons and defaultScheme
            // stay without handlers here.
            okButton1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
