/*
 * Connects the labels, grid, print controls and buttons of a report form to a
 * Js_BassetReportBaseAction. InitializeAction fetches each control by name, then subscribes action
 * methods: the report action raises GetMasterData to doGetReportMasterData, and the grid
 * double-click and buttons call detail, history, help, date search, zero toggle and selection
 * handlers.
 */
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    #region Js_BassetReportBaseForm
    public class Js_BassetReportBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextLabel sfullname;

        internal Galbenia.Windows.Controls.TextLabel txtDate;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnStype;

        internal Galbenia.Windows.Controls.Button btnSearchDate;

        internal Galbenia.Windows.Controls.Button btnToggleZero;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.txtDate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("txtDate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The report action is kept only in this local, so after this method its sole link to
            // the action is the GetMasterData subscription below.
            Galbenia.Windows.Controls.ReportAction ___reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
            this.btnSearchDate = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearchDate");
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button ___button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnToggleZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");

            // The explicit cast throws InvalidCastException unless Action is a
            // Js_BassetReportBaseAction, so that type must already be in place.
            CarpaClient.Account.Js_BassetReportBaseAction thisAction = ((CarpaClient.Account.Js_BassetReportBaseAction)(this.Action));
            // A row double-click and ___button2 both call doShowDetail, so the same handler
            // receives different senders.
            this.grid.RowDoubleClick += new System.EventHandler(thisAction.doShowDetail);
            ___reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(thisAction.doGetReportMasterData);
            this.btnStype.Click += new System.EventHandler(thisAction.doShowStypeSelect);
            this.btnSearchDate.Click += new System.EventHandler(thisAction.SearchDateClick);
            ___button1.Click += new System.EventHandler(thisAction.doHelp);
            ___button2.Click += new System.EventHandler(thisAction.doShowDetail);
            ___button3.Click += new System.EventHandler(thisAction.doShowHistory);
            this.btnToggleZero.Click += new System.EventHandler(thisAction.ToggleZeroClick);
        }

        /// <summary>
        /// Construction does nothing; every control field is null until InitializeAction assigns
        /// it.
        /// </summary>
        public Js_BassetReportBaseForm()
        {
        }
    }
    #endregion
}
