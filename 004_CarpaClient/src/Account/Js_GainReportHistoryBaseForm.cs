/*
 * Connects a history grid form to Js_GainReportHistoryBaseAction: the label, grid, print button, a
 * ReportAction and two buttons are fetched by name, then the report's master-data event and the
 * two buttons' clicks are routed to the action. No grid event is subscribed here.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class Js_GainReportHistoryBaseForm : Form
    {
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnToggleZero;
        internal Galbenia.Windows.Controls.Button btnItemLevel;
        protected override void InitializeAction()
        {
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // This ReportAction lives only in a local because subscribing to its GetMasterData
            // event is its single use.
            Galbenia.Windows.Controls.ReportAction reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.btnToggleZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");
            this.btnItemLevel = this.GetControl<Galbenia.Windows.Controls.Button>("btnItemLevel");
            Js_GainReportHistoryBaseAction action=(Js_GainReportHistoryBaseAction) this.Action;
			reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// btnToggleZero and btnItemLevel each run exactly one action method per click.
			this.btnToggleZero.Click += new System.EventHandler(action.ToggleZeroClick);
			this.btnItemLevel.Click += new System.EventHandler(action.ItemLevelClick);
        }
    }
}
