/*
 * Keeps the cash-item grid. A double-click on a row without a next layer and a click on the
 * unnamed button both run the same doBtnSelectClick handler.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class ACCashMoneyItemsSelectorForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            ACCashMoneyItemsSelectorAction action = (ACCashMoneyItemsSelectorAction)Action;
			grid.NonNextLayerDoubleClick += action.doBtnSelectClick;
			GetControl<Button>("__button1").Click += action.doBtnSelectClick;
        }
    }
}
