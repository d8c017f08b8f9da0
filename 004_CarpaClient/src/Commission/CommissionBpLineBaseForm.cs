/*
 * Fetches the controls of a commission line report by name and connects them to
 * CommissionBpLineBaseAction. Loading runs doLoading, and a row double-click and __button2 both
 * run doShowDetail. __button1 runs doInput, and row hover reaches the action's RowMouseEnter.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Commission
{
    public class CommissionBpLineBaseForm : Form
    {
        internal HiddenField TypeField;
        internal Label lblReport;
        /// <summary>
        /// The field HPanel shares its name with its type, and in the GetControl&lt;HPanel&gt; call
        /// below the type argument still resolves to the type.
        /// </summary>
        internal HPanel HPanel;
        internal Label lblData;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;

        public CommissionBpLineBaseForm()
        {
        }

        protected override void InitializeAction()
        {
            this.TypeField = this.GetControl<HiddenField>("TypeField");
            this.lblReport = this.GetControl<Label>("lblReport");
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.lblData = this.GetControl<Label>("lblData");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<ReportAction>("tReport");
            this.printPannel = this.GetControl<HSpacer>("printPannel");

            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");

            CommissionBpLineBaseAction action = (CommissionBpLineBaseAction)this.Action;
            this.Loading += new EventHandler(action.doLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            __button1.Click += new EventHandler(action.doInput);
            __button2.Click += new EventHandler(action.doShowDetail);
        }
    }
}
