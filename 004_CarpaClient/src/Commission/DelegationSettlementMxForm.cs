/*
 * Wires a delegation-settlement detail form to its DelegationSettlementMxAction. The form's
 * Loading event goes to its own handler. So do the grid's data-bind, row-number, hover and
 * non-next-layer double-click events. Two unnamed buttons refresh the pager or show details.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System;


namespace CarpaClient.Commission
{
    public class DelegationSettlementMxForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal RFGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            stype = GetControl<TextLabel>("stype");
            grid = GetControl<RFGrid>("grid");
            DelegationSettlementMxAction action = (DelegationSettlementMxAction)Action;
			// Loading belongs to the form itself rather than to a named control, so it is
			// subscribed directly without a lookup.
			Loading += action.doFormLoading;
			grid.NonNextLayerDoubleClick += action.doShowDetail;
			grid.RowMouseEnter += action.doRowMouseEnter;
			grid.AfterDataBind += action.doAfterDataBind;
			grid.GetRowNo += action.doGetRowNo;
			GetControl<Button>("__button1").Click += action.doGridPagerRefresh;
			GetControl<Button>("__button2").Click += action.doShowDetail;
        }
    }
}
