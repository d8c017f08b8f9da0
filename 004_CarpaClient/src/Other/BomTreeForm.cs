/*
 * Fetches the title label, the main panel and the confirm panel, then subscribes the
 * BomTreeAction's DoLoaded to the form's Loaded event.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class BomTreeForm : Form
    {
        internal Label PageTitle;
        internal VPanel Panel;
        internal HPanel ConfirmPanel;

        protected override void InitializeAction()
        {
            PageTitle = GetControl<Label>("PageTitle");
            Panel = GetControl<VPanel>("Panel");
            ConfirmPanel = GetControl<HPanel>("ConfirmPanel");
            BomTreeAction action = (BomTreeAction)Action;
            Loaded += action.DoLoaded;
        }

        public BomTreeForm()
        {

        }
    }
}
