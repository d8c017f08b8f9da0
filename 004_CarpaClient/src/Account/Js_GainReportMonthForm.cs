/*
 * Binds this form's named controls to typed fields and hands all of its behaviour to the
 * Js_GainReportMonthAction held in this.Action. InitializeAction fetches each control by its
 * string key first and then subscribes handlers. Three buttons send their Click to separate action
 * methods, and the report action sends GetMasterData to doGetReportMasterData. The order matters
 * because every += reads the field or local filled just above it.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    /// <summary>
    /// Js_GainReportMonthForm
    /// </summary>
    public partial class Js_GainReportMonthForm : global::Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnStype;
        
        internal Galbenia.Windows.Controls.Button btnToggleZero;
        
        internal Galbenia.Windows.Controls.Button btnItemLevel;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The report action is held only in this local, so after this method its GetMasterData
            // subscription is the form's only link to it; nothing can reach it through a field.
            Galbenia.Windows.Controls.ReportAction __reportAction = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
            this.btnToggleZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");
            this.btnItemLevel = this.GetControl<Galbenia.Windows.Controls.Button>("btnItemLevel");
            // The cast needs this.Action to already be a Js_GainReportMonthAction. Any other type
            // throws InvalidCastException here, and a null action makes the handler creation below
            // fail.
            Js_GainReportMonthAction __action = ((Js_GainReportMonthAction)(this.Action));
            __reportAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(__action.doGetReportMasterData);
            this.btnStype.Click += new System.EventHandler(__action.doShowStypeSelect);
            this.btnToggleZero.Click += new System.EventHandler(__action.ToggleZeroClick);
            this.btnItemLevel.Click += new System.EventHandler(__action.ItemLevelClick);
        }
    }
}

#pragma warning restore 1591
