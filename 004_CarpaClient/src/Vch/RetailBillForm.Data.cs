using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 零售单 form state (written after what RetailBillAction's promotion roll-back does with it,
    /// as SaleBillForm's): the bill's data and source values and the review handlers.
    /// </summary>
    public partial class RetailBillForm
    {
        private readonly BillFormData billData = new BillFormData();
        private readonly IHashObject source = new HashObject();
        private readonly BillEventInfo eventInfo = new BillEventInfo();

        public BillFormData BillData { get { return billData; } }

        public IHashObject Source { get { return source; } }

        public BillEventInfo EventInfo { get { return eventInfo; } }
    }
}
