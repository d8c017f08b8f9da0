// Written after the controls beside it (GoodsBillUI.cs): the sale form's control that the order load shared in GoodsBillAction.LoadSaleOrder sets (SaleBillForm.ncustomertotal).
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public partial class GoodsBillUI
    {
        public NumberEdit ncustomertotal { get { return Find<NumberEdit>("ncustomertotal"); } }
    }
}
