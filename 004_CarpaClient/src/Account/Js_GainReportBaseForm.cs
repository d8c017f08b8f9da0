/*
 * Binds a report form's controls to Js_GainReportBaseAction. Labels, the grid, a print button, a
 * ReportAction and several buttons are fetched by name; the ReportAction and two unnamed buttons
 * stay local because they are used only for subscribing. Grid double-click and the first unnamed
 * button both call doShowDetail, while the ReportAction's GetMasterData event is handled by
 * doGetReportMasterData.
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
    public class Js_GainReportBaseForm : Form
    {
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.TextLabel txtDate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnStype;
        internal Galbenia.Windows.Controls.Button btnSearchDate;
        internal Galbenia.Windows.Controls.Button btnToggleZero;
        protected override void InitializeAction()
        {
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.txtDate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("txtDate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The ReportAction is found by its generated name and kept only in a local; its
            // GetMasterData event is the only part of it used here.
            Galbenia.Windows.Controls.ReportAction reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
            this.btnSearchDate = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearchDate");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnToggleZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnToggleZero");
            Js_GainReportBaseAction action=(Js_GainReportBaseAction) this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
			// GetMasterData is a generic event with ReportGetMasterDataEventArgs, so the handler's
			// second parameter must accept that type.
			reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			// Each named button gets exactly one Click handler here; btnPrint and printPannel get
			// none in this method.
			this.btnStype.Click += new System.EventHandler(action.doShowStypeSelect);
			this.btnSearchDate.Click += new System.EventHandler(action.SearchDateClick);
			button1.Click += new System.EventHandler(action.doShowDetail);
			button2.Click += new System.EventHandler(action.doShowHistory);
			this.btnToggleZero.Click += new System.EventHandler(action.ToggleZeroClick);
        }
    }
}
