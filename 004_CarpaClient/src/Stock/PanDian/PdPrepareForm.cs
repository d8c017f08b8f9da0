/*
 * Looks up the mKtype selector, the date range, the grid and one button by their layout names, and
 * keeps all but the button in fields. The button's click calls the action's ShowData.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock.PanDian
{
    #region PdPrepareForm
    /// <summary>
    ///  盘点准备 View
    /// </summary>
    public class PdPrepareForm : Form
    {
        internal XWSelectorEdit mKtype;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWGrid grid;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.mKtype = GetControl<XWSelectorEdit>("mKtype");
			this.startdate = GetControl<DateEdit>("startdate");
			this.enddate = GetControl<DateEdit>("enddate");
			this.grid = GetControl<XWGrid>("grid");
			Button __button1 = GetControl<Button>("__button1"); 
                var __action = (PdPrepareAction)Action;
                // ShowData is the only event link to the action; the grid and the editors get no
                // handlers.
                __button1.Click += __action.ShowData;
        }

    }
    #endregion
}
