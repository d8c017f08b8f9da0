/*
 * Sets the priority order of price rules for a stype shown in a grid. Four buttons are bound to
 * doTopLevel, doUpLevel, doDownLevel and doLowLevel, and three more load rules, load prices and
 * save. ChangeStype switches the stype, and a ReportAction supplies report data through two
 * events. The Closing handler receives CancelEventArgs, so it can keep the form open.
 */
using System;

namespace CarpaClient
{
    public class PriceRulePrioritySetForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Stypeid is a HiddenField that holds a value without an editor; nothing in this method
        /// reads it.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Stypeid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button ChangeStype;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Stypeid");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The buttons "__button1" to "__button7" live only in locals. The bindings below are
            // the only place in this code that gives each one its role.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.ChangeStype = this.GetControl<Galbenia.Windows.Controls.Button>("ChangeStype");
            Galbenia.Windows.Controls.Button button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            Galbenia.Windows.Controls.Button button7 = this.GetControl<Galbenia.Windows.Controls.Button>("__button7");

            PriceRulePrioritySetAction act = (PriceRulePrioritySetAction)this.Action;
            // Closing passes CancelEventArgs, so doClosing can set Cancel to stop the form from
            // closing.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doClosing);
            // doLoadRule is reached in two ways: by a grid double-click raised through
            // NonNextLayerDoubleClick, and by the "__button5" click.
            this.grid.NonNextLayerDoubleClick += new EventHandler(act.doLoadRule);
            button1.Click += new EventHandler(act.doTopLevel);
            button2.Click += new EventHandler(act.doUpLevel);
            button3.Click += new EventHandler(act.doDownLevel);
            button4.Click += new EventHandler(act.doLowLevel);
            // The ReportAction's InitDetailList and GetMasterData events route the report's
            // detail-list setup and master-data requests to the action.
            this.acReport.InitDetailList += new EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(act.doInitReportDetailList);
            this.acReport.GetMasterData += new EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(act.doGetReportMasterData);
            this.ChangeStype.Click += new EventHandler(act.doChangeStype);
            button5.Click += new EventHandler(act.doLoadRule);
            // Loading prices through "__button6" and saving through "__button7" use handlers
            // separate from doLoadRule.
            button6.Click += new EventHandler(act.doLoadPrice);
            button7.Click += new EventHandler(act.doSave);
        }
    }
}
