/*
 * Fetches a filter box, a grid with a multi-select column and a confirm button, and wires all of
 * them to the PtypeCombinSelectorAction.
 */
using Galbenia.Windows.Controls;
using SelneFen.ReportSelectorBase;

namespace CarpaClient.ReportSelectorBase
{
    public class PtypeCombinSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            filter = GetControl<TextEdit>("filter");
            Button btnFilter = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            // The multi-select column is fetched by its own name and kept only as a local, used
            // for its Change event.
            MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Button btnConfirm = GetControl<Button>("__button2");
            PtypeCombinSelectorAction action = (PtypeCombinSelectorAction)Action;
            // Pressing Enter in the filter box and clicking the filter button both run doFilter.
            filter.EnterPress += action.doFilter;
            btnFilter.Click += action.doFilter;
            grid.RowEnterPress += action.doEnterPress;
            // doRowDbClick is bound to NonNextLayerDoubleClick, not to RowDoubleClick.
            grid.NonNextLayerDoubleClick += action.doRowDbClick;
            grid.RowRendering += action.doRowRendering;
            selectColumn.Change += action.doCheckBox;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
