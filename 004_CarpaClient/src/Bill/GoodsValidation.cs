using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A check that a goods bill runs before it is saved (GoodsBill.Validator lists them): it
    /// reads the bill, its page's form and action, and, for a row check, one detail row. The
    /// checks implement IExecuteInvoker: BeginInvoke gives the step the save chain runs.
    /// </summary>
    public abstract class GoodsValidation
    {
        protected GoodsValidation(GoodsBill bill)
        {
            GoodsBill = bill;
        }

        protected GoodsValidation(GoodsBill bill, IBillDetailModel detailModel)
            : this(bill)
        {
            BillDetailModel = detailModel;
        }

        /// <summary>The bill being checked.</summary>
        public GoodsBill GoodsBill { get; private set; }

        /// <summary>The detail row a row check is about (null for a check of the whole bill).</summary>
        public IBillDetailModel BillDetailModel { get; private set; }

        /// <summary>The form of the bill's page.</summary>
        protected GoodsBasePageForm Form
        {
            get { return GoodsBill.Form; }
        }

        /// <summary>The action of the bill's page (its state, service and form).</summary>
        protected GoodsBasePageAction Action
        {
            get { return GoodsBill.Action; }
        }

        /// <summary>The page service of the bill's form (the action's).</summary>
        protected CarpaServer.Bill.Proxy.GoodsBasePageServiceProxy Service
        {
            get { return Action.Service; }
        }
    }
}
