/*
 * Looks up a filter text box, three check boxes, a search button, a grid and a second button by
 * name into internal fields, then casts the form's action to BusinessTypeSelectorAction; no event
 * handlers are attached here.
 */
namespace CarpaClient.ReportSelectorBase
{
    using Galbenia.Windows.Controls;

    public class BusinessTypeSelectorForm : Form
    {
        internal TextEdit filter;
        internal CheckBox StockIn;
        internal CheckBox StockOut;
        internal CheckBox Stock;
        internal Button search;
        internal XWGrid grid;
        internal Button btn;

        protected override void InitializeAction()
        {
            this.filter = base.GetControl<TextEdit>("filter");
            this.StockIn = base.GetControl<CheckBox>("StockIn");
            this.StockOut = base.GetControl<CheckBox>("StockOut");
            this.Stock = base.GetControl<CheckBox>("Stock");
            this.search = base.GetControl<Button>("search");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btn = base.GetControl<Button>("btn");
            // The direct cast throws InvalidCastException if Action holds another type, so this
            // form has to be paired with a BusinessTypeSelectorAction.
            BusinessTypeSelectorAction action = (BusinessTypeSelectorAction) base.Action;
        }
    }
}
