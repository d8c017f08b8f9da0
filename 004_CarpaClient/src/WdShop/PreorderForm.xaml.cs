/*
 * Only casts Action to PreorderAction; no control is fetched and no event is wired.
 */
namespace CarpaClient.WdShop
{
    using Galbenia.Windows.Controls;

    public class PreorderForm : Form
    {
        protected override void InitializeAction()
        {
            PreorderAction action = (PreorderAction) base.Action;
        }
    }
}
