/*
 * Fetches the grid and the confirm button. Enter on a row, the grid's NonNextLayerDoubleClick and
 * the button click are routed to the SInventoryTypeSelectorAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class SInventoryTypeSelectorForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            Button btnConfirm = GetControl<Button>("__button1");
            SInventoryTypeSelectorAction action = (SInventoryTypeSelectorAction)Action;
            grid.RowEnterPress += action.doEnterPress;
            grid.NonNextLayerDoubleClick += action.doRowDbClick;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
