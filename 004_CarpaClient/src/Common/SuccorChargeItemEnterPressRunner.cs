using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// Enter in a bill's succor charge item column (SuccorChargeItemColumnSelector), as the code
    /// columns' runners begin: unchanged text keeps the item already there; changed text is left
    /// to the selector, which opens SuccorChargeItemSelector on it (no lookup of these items by
    /// code stands beside the selector's page service).
    /// </summary>
    public class SuccorChargeItemEnterPressRunner
    {
        public static void Run(Column sender, ref MockSelectorEnterPressEventArgs e, DataGrid grid, GoodsBillUI Pack)
        {
            SelectorEdit edit = e.Edit;
            if (edit != null && edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
        }
    }
}
