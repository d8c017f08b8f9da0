// Written after the controls beside it (GoodsBillUI.cs): the sale forms' controls (SaleBillForm, SendPtypeBillForm)
// that the handlers shared in GoodsBillAction.SaleForms use, and the detail rows the production-model import
// loaded (moved here from SaleBillForm.Data).
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public partial class GoodsBillUI
    {
        public MenuItem FyBill { get { return Find<MenuItem>("FyBill"); } }
        public MenuItem QueryOrder { get { return Find<MenuItem>("QueryOrder"); } }
        public MenuItem ProduceModel { get { return Find<MenuItem>("ProduceModel"); } }
        public TextLabel PtypeCostPrice { get { return Find<TextLabel>("PtypeCostPrice"); } }
        public TextEdit edAddress { get { return Find<TextEdit>("edAddress"); } }
        public HiddenField UseExchangeCoupon { get { return Find<HiddenField>("UseExchangeCoupon"); } }

        /// <summary>按生产模板导入后的明细(序列化)</summary>
        public string OriginalDetailData { get; set; }
    }
}
