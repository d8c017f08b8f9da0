/*
 * Fetches the purchase-search controls by name and wires them to a PtypeItemBuySearchAction.
 * Detail viewing has two entry points, which both run doShowDetail: a double-click on a grid row
 * that has no next layer, and the third unnamed button. Changing the unit drop-down runs
 * onChangeSelected, and the other two buttons run doQueryCond and doGridPagerRefresh.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;


namespace CarpaClient.Buy
{
    public class PtypeItemBuySearchForm : Form
    {
        internal HiddenField billtypeid;
        internal HiddenField dtypeid;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal DropDownEdit unit;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            billtypeid = GetControl<HiddenField>("billtypeid");
            dtypeid = GetControl<HiddenField>("dtypeid");
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            stype = GetControl<TextLabel>("stype");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            PtypeItemBuySearchAction action = (PtypeItemBuySearchAction)Action;
			unit.Change += action.onChangeSelected;
			grid.NonNextLayerDoubleClick += action.doShowDetail;
			grid.RowMouseEnter += action.doRowMouseEnter;
			GetControl<Button>("__button1").Click += action.doQueryCond;
			GetControl<Button>("__button2").Click += action.doGridPagerRefresh;
			GetControl<Button>("__button3").Click += action.doShowDetail;
        }
    }
}
