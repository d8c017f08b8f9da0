/*
 * Looks up the title label of a coupon stock-in bill form and stores it in lblTitle. Unlike the
 * other forms here, it casts no Action and wires no events.
 */
namespace CarpaClient.Vch
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class CouponInStockBillForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
        }

        public CouponInStockBillForm()
        {
        }
    }
}
