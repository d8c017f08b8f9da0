/*
 * Sets up the online shop navigation form. It stores a tab page control and five step runs in
 * fields, and hands the form's Loaded event to EshopNavigationAction.doLoaded.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.ShopExchange
{
    public class EshopNavigationForm:Form
    {
        /// <summary>
        /// tabStep and the runs step1 through step5 are stored without handlers.
        /// </summary>
        internal PageControl tabStep;
        internal Run step1;
        internal Run step2;
        internal Run step3;
        internal Run step4;
        internal Run step5;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.tabStep = this.GetControl<PageControl>("tabStep");
            this.step1 = this.GetControl<Run>("step1");
            this.step2 = this.GetControl<Run>("step2");
            this.step3 = this.GetControl<Run>("step3");
            this.step4 = this.GetControl<Run>("step4");
            this.step5 = this.GetControl<Run>("step5");
            EshopNavigationAction action = (EshopNavigationAction)this.Action;
            // doLoaded runs only after InitializeAction has filled the step fields.
            this.Loaded += new EventHandler(action.doLoaded);
        }
    }
}
