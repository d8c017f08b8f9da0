/*
 * Hooks a searchable selector to AssetBusinessTypeSelectorAction. Enter in the search box or a
 * click on the first button filters through doFilter. Enter on a row, a row double-click or the
 * second button confirms through doConfirm.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class AssetBusinessTypeSelectorForm : Form
    {
        internal TextEdit search;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            search = GetControl<TextEdit>("search");
            GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            GetControl<Button>("__button2");
            AssetBusinessTypeSelectorAction action = (AssetBusinessTypeSelectorAction)Action;
			search.EnterPress += action.doFilter;
			GetControl<Button>("__button1").Click += action.doFilter;
			grid.RowEnterPress += action.doConfirm;
			grid.RowDoubleClick += action.doConfirm;
			GetControl<Button>("__button2").Click += action.doConfirm;
        }
    }
}
