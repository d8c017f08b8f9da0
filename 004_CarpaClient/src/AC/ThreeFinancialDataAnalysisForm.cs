/*
 * Wires the analysis form's controls to its action object. InitializeAction looks up the VP panel
 * and the btnOk button by name, then sends the form's Loaded event to doFormLoaded and btnOk
 * clicks to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;
using Visifire.Charts;

namespace CarpaClient.AC
{
    public class ThreeFinancialDataAnalysisForm : Form
    {
        internal VPanel VP;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            VP = this.GetControl<VPanel>("VP");
            btnOk = this.GetControl<Button>("btnOk");
            ThreeFinancialDataAnalysisAction action = (ThreeFinancialDataAnalysisAction)Action;

            this.Loaded += action.doFormLoaded;
            this.btnOk.Click += action.doConfirm;

        }
    }

}
