/*
 * Wires a chart screen: the Chart is kept in a field, while the radio button list and the button
 * stay local. They only forward Change to doRadioButtonListChange and Click to DoSaveAs on
 * UBuyAnalyseCharPictureAction.
 */
namespace CarpaClient.Buy {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class UBuyAnalyseCharPictureForm : Form {
        internal Chart chart;

        protected override void InitializeAction() {
            this.chart = base.GetControl<Chart>("chart");
            RadioButtonList list = base.GetControl<RadioButtonList>("__radioButtonList1");
            Button button = base.GetControl<Button>("__button1");
            UBuyAnalyseCharPictureAction action = (UBuyAnalyseCharPictureAction) base.Action;
            list.Change += new EventHandler(action.doRadioButtonListChange);
            button.Click += new EventHandler(action.DoSaveAs);
        }
    }
}
