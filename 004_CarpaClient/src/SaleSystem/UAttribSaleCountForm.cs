/*
 * Looks up the two date editors, four selector editors, the button and the grid by their layout
 * names, and keeps all but the button in fields. It then subscribes the action's doStat to the
 * button's click; the grid gets no handlers here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UAttribSaleCountForm
    public class UAttribSaleCountForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.startdate = GetControl<DateEdit>("startdate");
			this.enddate = GetControl<DateEdit>("enddate");
			this.sPtype = GetControl<XWSelectorEdit>("sPtype");
			this.sBtype = GetControl<XWSelectorEdit>("sBtype");
			this.Branch = GetControl<XWSelectorEdit>("Branch");
			this.sKtype = GetControl<XWSelectorEdit>("sKtype");
			Button __button1 = GetControl<Button>("__button1"); 
			this.grid = GetControl<XWGrid>("grid");
            var __action = (UAttribSaleCountAction)Action;
                // No editor event is subscribed, so doStat is the form's only link to the action.
                __button1.Click += __action.doStat;
        }

    }
    #endregion
}
