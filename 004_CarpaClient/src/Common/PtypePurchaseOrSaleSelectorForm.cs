/*
 * Sets up a purchase-or-sale product selector whose grid, multi-select column and two buttons feed
 * PtypePurchaseOrSaleSelectorAction. A row double-click runs doSelectRowData, and ticking the
 * column runs doCheckSelect. The two buttons run doDateSearch and doDataSelect.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class PtypePurchaseOrSaleSelectorForm : Form
    {
        internal XWGrid grid;
        internal Button btnDateSearch;
        internal Button btnSelect;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // This is fetched by its generated name and held only locally, since only its Change
            // event is needed.
            MultiSelectColumn grdColumn_multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnDateSearch = GetControl<Button>("btnDateSearch");
            btnSelect = GetControl<Button>("btnSelect");

            PtypePurchaseOrSaleSelectorAction action = (PtypePurchaseOrSaleSelectorAction)Action;
			grid.RowDoubleClick += action.doSelectRowData;
			grdColumn_multiSelectColumn1.Change += action.doCheckSelect;
			btnDateSearch.Click += action.doDateSearch;
			btnSelect.Click += action.doDataSelect;
        }
    }
}
