/*
 * Binds the search form's named controls to fields. It sends the unit dropdown's change and the
 * query button's click to the form's PtypeItemSearchAction, so all behaviour lives in that action.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;

    public class PtypeItemSearchForm : Form
    {
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal HPanel freeitem;
        internal Button querycondition;
        internal CloseButton btnClose;

        public PtypeItemSearchForm()
        {
        }

        protected override void InitializeAction()
        {
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.freeitem = this.GetControl<HPanel>("freeitem");
            this.querycondition = this.GetControl<Button>("querycondition");
            this.btnClose = this.GetControl<CloseButton>("btnClose");

            // The explicit cast throws InvalidCastException if the form's Action is of some other
            // type.
            PtypeItemSearchAction action = (PtypeItemSearchAction)this.Action;
            this.unit.Change += action.doonchange;
            this.querycondition.Click += action.doselect;
        }
    }
}
