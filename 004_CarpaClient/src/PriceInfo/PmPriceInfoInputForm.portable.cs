using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceInfo
{
    // <summary>
    // 价格策略资料录入
    // </summary>
    public class PmPriceInfoInputForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.VPanel schemevp;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.XWSelectorEdit Sname;
        internal Galbenia.Windows.Controls.XWSelectorEdit Scategory;
        internal Galbenia.Windows.Controls.DropDownEdit Currency1;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.repLabel = GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.schemevp = GetControl<Galbenia.Windows.Controls.VPanel>("schemevp");
            this.showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.Sname = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Sname");
            this.Scategory = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scategory");
            this.Currency1 = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency1");
            this.defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
    
            // cast action
            PmPriceInfoInputAction realAction = (PmPriceInfoInputAction) this.Action;
            
            // attach events
            button1.Click += new System.EventHandler(realAction.doConfirm);
        }
        #endregion
    }

}
