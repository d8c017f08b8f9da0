using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The generic arguments pair this page with its form type and its server proxy; both must
    /// match the coupon stock-in bill.
    /// </summary>
    public class CouponInStockBillAction : PageAction<CouponInStockBillForm, CouponInStockBillServiceProxy>
    {
        /// <summary>
        /// Overrides PageAction.Initialize.
        /// </summary>
        public override void Initialize()
        {
            // Keep the base call so the inherited page setup still runs.
            base.Initialize();
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="form">
        /// The form this action works with.
        /// </param>
        public CouponInStockBillAction(CouponInStockBillForm form) : base(form) { }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public CouponInStockBillAction() { }

        /// <summary>
        /// Creates a form.
        /// </summary>
        /// <returns>
        /// A CouponInStockBillForm object.
        /// </returns>
        protected override CouponInStockBillForm CreateForm()
        {
            // The form layout is read from this relative path at run time, so renaming or moving
            // the gaml file breaks form creation without a compile error.
            return GamlReader.LoadForm<CouponInStockBillForm>("Vch/CouponInStockBill.gaml");
        }

    }
}
