/*
 * Fetches a scheme panel, a scheme DataGrid, three scheme buttons, a panel, two radio buttons, a
 * number editor and a default button by name into internal fields. Only one unnamed button is
 * wired, to PTypeBzqInputAction.doConfirm. None of the other controls gets a handler here, so
 * their values reach the action only through these internal fields.
 */
namespace CarpaClient.Stock
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class PTypeBzqInputForm : Form
    {
        
        internal VPanel schemePanel;
        
        /// <summary>
        /// A plain DataGrid rather than the XWGrid used elsewhere, and its name starts with a
        /// capital letter; the lookup string must keep that exact case.
        /// </summary>
        internal DataGrid SchemeGrid;
        
        internal Button saveAsScheme;
        
        internal Button delectScheme;
        
        internal SpeedButton showScheme;
        
        internal HPanel stypePanel;
        
        internal RadioButton sxsp;
        
        internal RadioButton bjts;
        
        internal NumberEdit ts;
        
        internal Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.sxsp = base.GetControl<Galbenia.Windows.Controls.RadioButton>("sxsp");
            this.bjts = base.GetControl<Galbenia.Windows.Controls.RadioButton>("bjts");
            this.ts = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ts");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is held only in a local, and its click is the only event wired in
            // this form.
            Galbenia.Windows.Controls.Button __BUTTON1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            PTypeBzqInputAction userAction = ((PTypeBzqInputAction)(this.Action));
            __BUTTON1.Click += new System.EventHandler(userAction.doConfirm);
        }
    }
}
