/*
 * Fetches twenty-two controls and wires form, selector and grid events, along with three buttons,
 * to a ProdFBListAction. These include two HiddenField values, a selector edit, a grid, twelve
 * TextLabel readouts and a ReportAction. Loading runs DoLoading, and a form-wide KeyPress runs
 * DoKeyPress. The grid sends SelectionChanged, RowDoubleClick, AfterDataBind and SummaryLoaded to
 * separate handlers. Those handlers can update the TextLabel readouts through these fields after
 * binding or when the selection moves. The FullnameName selector's Change and the ClassPath button
 * give two more ways in. HelpBtn, PrintBtn and CloseBtn run DoHelp, DoPrint and DoCloseClick.
 */
using System;

namespace CarpaClient.Report {
    
    
    public class ProdFBListForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// limit and limittype are HiddenField controls, fetched by name like visible controls, so
        /// their values can be read from within the handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.Label Label;
        
        internal GraspControls.GraspButton ClassPath;
        
        internal Galbenia.Windows.Controls.Label PathLabel;
        
        internal GraspControls.GraspXWSelectorEdit FullnameName;
        
        internal GraspControls.GraspGrid FbGrid;
        
        /// <summary>
        /// The twelve TextLabel fields from here to TlTotal get no handlers, so whatever they
        /// display comes from code that writes to the fields.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel TlWeekSaleQty;
        
        internal Galbenia.Windows.Controls.TextLabel TlWeekSaleTotal;
        
        internal Galbenia.Windows.Controls.TextLabel TlMonthSaleQty;
        
        internal Galbenia.Windows.Controls.TextLabel TlMonthSaleTotal;
        
        internal Galbenia.Windows.Controls.TextLabel TlYearSaleQty;
        
        internal Galbenia.Windows.Controls.TextLabel TlYearSaleTotal;
        
        internal Galbenia.Windows.Controls.TextLabel TlRecBuyPrice;
        
        internal Galbenia.Windows.Controls.TextLabel TlRecSalePrice;
        
        internal Galbenia.Windows.Controls.TextLabel TlQty;
        
        internal Galbenia.Windows.Controls.TextLabel TlTotal;
        
        internal Galbenia.Windows.Controls.HPanel btnPanel;
        
        internal GraspControls.GraspButton HelpBtn;
        
        internal GraspControls.GraspXWPrintButton PrintBtn;
        
        /// <summary>
        /// PrintReport is a ReportAction fetched through GetControl like the controls around it. No
        /// event of its own is subscribed here.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspCancelButton CloseBtn;
        
        /// <summary>
        /// All fields are assigned before the cast, because every subscription below reads one of
        /// them and would throw NullReferenceException on a null field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.Label = this.GetControl<Galbenia.Windows.Controls.Label>("Label");
            this.ClassPath = this.GetControl<GraspControls.GraspButton>("ClassPath");
            this.PathLabel = this.GetControl<Galbenia.Windows.Controls.Label>("PathLabel");
            this.FullnameName = this.GetControl<GraspControls.GraspXWSelectorEdit>("FullnameName");
            this.FbGrid = this.GetControl<GraspControls.GraspGrid>("FbGrid");
            this.TlWeekSaleQty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlWeekSaleQty");
            this.TlWeekSaleTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlWeekSaleTotal");
            this.TlMonthSaleQty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlMonthSaleQty");
            this.TlMonthSaleTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlMonthSaleTotal");
            this.TlYearSaleQty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlYearSaleQty");
            this.TlYearSaleTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlYearSaleTotal");
            this.TlRecBuyPrice = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlRecBuyPrice");
            this.TlRecSalePrice = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlRecSalePrice");
            this.TlQty = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlQty");
            this.TlTotal = this.GetControl<Galbenia.Windows.Controls.TextLabel>("TlTotal");
            this.btnPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
            this.HelpBtn = this.GetControl<GraspControls.GraspButton>("HelpBtn");
            this.PrintBtn = this.GetControl<GraspControls.GraspXWPrintButton>("PrintBtn");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.CloseBtn = this.GetControl<GraspControls.GraspCancelButton>("CloseBtn");
            // The cast throws InvalidCastException unless Action is a ProdFBListAction.
            CarpaClient.Report.ProdFBListAction attachedAction = ((CarpaClient.Report.ProdFBListAction)(this.Action));
            this.Loading += new System.EventHandler(attachedAction.DoLoading);
            // KeyPress is subscribed on the form itself using the Galbenia.Windows.Controls
            // KeyPressEventArgs, not the System.Windows.Input KeyEventArgs, so DoKeyPress needs
            // that argument type.
            this.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(attachedAction.DoKeyPress);
            this.ClassPath.Click += new System.EventHandler(attachedAction.DoPath);
            this.FullnameName.Change += new System.EventHandler(attachedAction.DoSelectorChange);
            // Selection changes and row double-clicks go to separate handlers, so a double-click
            // can trigger both if it also moves the selection.
            this.FbGrid.SelectionChanged += new System.EventHandler(attachedAction.DoSelectionChanged);
            this.FbGrid.RowDoubleClick += new System.EventHandler(attachedAction.DoGridDoubleClick);
            // AfterDataBind and SummaryLoaded are distinct grid events with their own handlers.
            // Anything that reads summary values belongs with DoSummaryLoaded rather than
            // DoAfterDataBind.
            this.FbGrid.AfterDataBind += new System.EventHandler(attachedAction.DoAfterDataBind);
            this.FbGrid.SummaryLoaded += new System.EventHandler(attachedAction.DoSummaryLoaded);
            this.HelpBtn.Click += new System.EventHandler(attachedAction.DoHelp);
            // PrintBtn is a GraspXWPrintButton, yet it is subscribed like an ordinary button
            // through Click to DoPrint.
            this.PrintBtn.Click += new System.EventHandler(attachedAction.DoPrint);
            this.CloseBtn.Click += new System.EventHandler(attachedAction.DoCloseClick);
        }
    }
}
