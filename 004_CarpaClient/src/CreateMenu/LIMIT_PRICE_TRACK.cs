/*
 * Menu entry that opens PriceTrackInputAction as a modal page over _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.PriceInfo;

namespace CarpaClient.CreateMenu
{
    internal class LIMIT_PRICE_TRACK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(new PriceTrackInputAction(), _Form);
        }
    }
}
