/*
 * Wires two unnamed buttons to DataImportDemoAction, the first to DoClick and the second to
 * DoBaseClick. It also stores the control named ra in a field typed ReportAction, but attaches no
 * event to ra here.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Demo {
    public class DataImportDemoForm : Form {
        internal ReportAction ra;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            Button b = this.GetControl<Button>("__button1");
            Button btn = this.GetControl<Button>("__button2");
            this.ra = this.GetControl<ReportAction>("ra");
            DataImportDemoAction Action = (DataImportDemoAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(b)).Click += new System.EventHandler(Action.DoClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btn)).Click += new System.EventHandler(Action.DoBaseClick);
        }
    }
}
