using System;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows;
using Carpa.Silverlight;
using CarpaClient.Controls;

namespace CarpaClient.Stat {
    public class StatPtypeSellBackLineForm : Form {
        internal HPanel HPanel;
        internal Label startdate;
        internal Label enddate;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.HPanel = base.GetControl<HPanel>("HPanel");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.unit = base.GetControl<DropDownEdit>("unit");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            Button __button1 = base.GetControl<Button>("__button1");
            StatPtypeSellBackLineAction _action = ((StatPtypeSellBackLineAction)(Action));
            ((Galbenia.Windows.Controls.EditBase)(this.unit)).Change += new System.EventHandler(_action.doonchange);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(_action.doShowDetail);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(_action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(_action.doShowDetail);
        }
    }
}
