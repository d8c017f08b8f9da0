/*
 * Looks up the selectors, four check boxes, the date range, a query button, the grid and a bill
 * button, and wires them to the action. The query button runs doStat and the grid's RowRendering
 * goes to doRowRendering. Both a row double-click and a click on the bill button call doShowBill.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UQueryRetailSaleForBillDetailForm
    public class UQueryRetailSaleForBillDetailForm : Form
    {
        internal XWSelectorEdit Branch;
        internal CheckBox ifshowred;
        internal CheckBox ifstop;
        internal CheckBox ifxiaopiao;
        internal CheckBox ifdraft;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;
        internal Button btnBill;

        protected override void InitializeAction()
        {
            this.Branch = GetControl<XWSelectorEdit>("Branch");
			this.ifshowred = GetControl<CheckBox>("ifshowred");
			this.ifstop = GetControl<CheckBox>("ifstop");
			this.ifxiaopiao = GetControl<CheckBox>("ifxiaopiao");
			this.ifdraft = GetControl<CheckBox>("ifdraft");
			this.startdate = GetControl<DateEdit>("startdate");
			this.enddate = GetControl<DateEdit>("enddate");
			this.sPtype = GetControl<XWSelectorEdit>("sPtype");
			this.sBtype = GetControl<XWSelectorEdit>("sBtype");
			Button __button1 = GetControl<Button>("__button1"); 
			this.grid = GetControl<XWGrid>("grid");
			this.btnBill = GetControl<Button>("btnBill");
            var __action = (UQueryRetailSaleForBillDetailAction)Action;
                __button1.Click += __action.doStat;
                this.grid.RowRendering += __action.doRowRendering;
                // One handler serves two events, so doShowBill's signature must fit both the
                // grid's RowDoubleClick delegate and the button's Click delegate. Changing its
                // parameters breaks one of the two subscriptions.
                this.grid.RowDoubleClick += __action.doShowBill;
                this.btnBill.Click += __action.doShowBill;
        }

    }
    #endregion
}
