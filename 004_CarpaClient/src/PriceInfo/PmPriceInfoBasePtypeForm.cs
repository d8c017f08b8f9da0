#region File metadata

// Generated from: PmPriceInfoBasePtypeForm
// Namespace:      CarpaClient.PriceInfo
// File name:      PmPriceInfoBasePtypeForm.cs

#endregion

namespace CarpaClient.PriceInfo
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class PmPriceInfoBasePtypeForm.
    /// </summary>
    public class PmPriceInfoBasePtypeForm : Form
    {
        /// <summary>
        /// Scategory is the only control kept as a field. No handler is attached to it here.
        /// </summary>
        internal XWSelectorEdit Scategory;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Scategory = base.GetControl<XWSelectorEdit>("Scategory");

            // Control click handlers
            // Carpa.Windows.Controls.Button
            Button _button1 = base.GetControl<Button>("__button1");

            // Actions
            PmPriceInfoBasePtypeAction _action1 = ((PmPriceInfoBasePtypeAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a
            // PmPriceInfoBasePtypeAction. The unnamed button's click goes to doConfirm.
            _button1.Click += new EventHandler(_action1.doConfirm);
        }
    }
}
