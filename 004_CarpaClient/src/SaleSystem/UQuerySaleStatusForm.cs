/*
 * Looks up the branch panel, the date range, the selector editors, the drop-downs, the grid and
 * five buttons by their layout names, and keeps all but the buttons in fields. A change of
 * OpTypeID calls the action's doOpTypeChange and the first button runs doStat. The other four
 * buttons call ShowList, ShowCSDetail, ShowQtyDetail and ShowDetail. The grid and the other
 * editors get no handlers here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UQuerySaleStatusForm
    /// <summary>
    ///  UQuerySaleStatus View
    /// </summary>
    public class UQuerySaleStatusForm : Form
    {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sDtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sEtype;
        internal DropDownEdit iPriceType;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal DropDownEdit qtytype;
        /// <summary>
        /// Of this pair, only OpTypeID gets a handler below; OpID gets none.
        /// </summary>
        internal DropDownEdit OpTypeID;
        internal DropDownEdit OpID;
        internal XWGrid grid;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.BranchGroup = GetControl<HPanel>("BranchGroup");
            this.startdate = GetControl<DateEdit>("startdate");
            this.enddate = GetControl<DateEdit>("enddate");
            this.sPtype = GetControl<XWSelectorEdit>("sPtype");
            this.sKtype = GetControl<XWSelectorEdit>("sKtype");
            this.sDtype = GetControl<XWSelectorEdit>("sDtype");
            this.sBtype = GetControl<XWSelectorEdit>("sBtype");
            this.sEtype = GetControl<XWSelectorEdit>("sEtype");
            this.iPriceType = GetControl<DropDownEdit>("iPriceType");
            this.sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
            this.qtytype = GetControl<DropDownEdit>("qtytype");
            this.OpTypeID = GetControl<DropDownEdit>("OpTypeID");
            this.OpID = GetControl<DropDownEdit>("OpID");
            // The buttons are held only as locals, so nothing outside this method can reach them
            // once their Click handlers are attached.
            Button __button1 = GetControl<Button>("__button1"); 
            this.grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2"); 
            Button __button3 = GetControl<Button>("__button3"); 
            Button __button4 = GetControl<Button>("__button4"); 
            Button __button5 = GetControl<Button>("__button5"); 
            // Throws InvalidCastException if Action is of another type.
            var __action = (UQuerySaleStatusAction)Action;
                this.OpTypeID.Change += __action.doOpTypeChange;
                __button1.Click += __action.doStat;
                __button2.Click += __action.ShowList;
                // Button numbers follow the layout, not the handler names: __button4 goes to
                // ShowQtyDetail and __button5 goes to ShowDetail.
                __button3.Click += __action.ShowCSDetail;
                __button4.Click += __action.ShowQtyDetail;
                __button5.Click += __action.ShowDetail;
        }

    }
    #endregion
}
