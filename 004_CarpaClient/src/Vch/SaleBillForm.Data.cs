using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售单 form state (written after what SaleBillAction.Promotion/.ValidateAndSave do with it): the bill's data and
    /// source values and the review handlers (the rows the production-model import loaded are
    /// GoodsBillUI.OriginalDetailData).
    /// </summary>
    public partial class SaleBillForm
    {
        private readonly BillFormData billData = new BillFormData();
        private readonly IHashObject source = new HashObject();
        private readonly BillEventInfo eventInfo = new BillEventInfo();

        public BillFormData BillData { get { return billData; } }

        public IHashObject Source { get { return source; } }

        public BillEventInfo EventInfo { get { return eventInfo; } }
    }
}
