/*
 * Gets the grid and close button of a cargo distribution screen by name and casts the form's
 * Action to CargoDistributionAction. This setup links no control event to the action.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaClient;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class CargoDistributionForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // The cast throws InvalidCastException if Action is any other type.
            CargoDistributionAction action = (CargoDistributionAction)this.Action;
        }

        public CargoDistributionForm()
        {
        }
    }
}
