using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceProtect
{
    // <summary>
    // 价格保护规则录入
    // </summary>
    public class PriceRuleInputForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit PriceTalbe;
        internal Galbenia.Windows.Controls.RadioButtonList State;
        internal Galbenia.Windows.Controls.DateEdit CheckStart;
        internal Galbenia.Windows.Controls.DateEdit CheckEnd;
        internal Galbenia.Windows.Controls.DateEdit CheckerStart;
        internal Galbenia.Windows.Controls.DateEdit CheckerEnddate;
        internal Galbenia.Windows.Controls.DateEdit DeletedrStart;
        internal Galbenia.Windows.Controls.DateEdit DeletedrEnd;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.PriceTalbe = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("PriceTalbe");
            this.State = GetControl<Galbenia.Windows.Controls.RadioButtonList>("State");
            this.CheckStart = GetControl<Galbenia.Windows.Controls.DateEdit>("CheckStart");
            this.CheckEnd = GetControl<Galbenia.Windows.Controls.DateEdit>("CheckEnd");
            this.CheckerStart = GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerStart");
            this.CheckerEnddate = GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerEnddate");
            this.DeletedrStart = GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrStart");
            this.DeletedrEnd = GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrEnd");
            this.defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
    
            // cast action
            PriceRuleInputAction realAction = (PriceRuleInputAction) this.Action;
            
            // attach events
            button1.Click += new System.EventHandler(realAction.doConfirm);
        }
        #endregion
    }

}
