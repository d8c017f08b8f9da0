/*
 * Looks up the branch panel, the date range, the selector editors, a check box, two drop-downs,
 * the grid and five buttons by their layout names, and keeps all but the buttons in fields. A
 * change of OpTypeID goes to the action's doOpTypeChange and the first button runs doStat. The
 * other four buttons call ShowList, ShowCSDetail, ShowDetail and ShowCustomer. The check box, the
 * grid and the other editors get no handlers here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region USaleAnalyseForm
    /// <summary>
    ///  USaleAnalyse View
    /// </summary>
    public class USaleAnalyseForm : Form
    {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Dtype;
        internal XWSelectorEdit sVtype;
        /// <summary>
        /// ifstop is a check box with no handler, so its state can only be reached through this
        /// internal field.
        /// </summary>
        internal CheckBox ifstop;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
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
            this.sKtype = GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = GetControl<XWSelectorEdit>("sBtype");
            this.Employee = GetControl<XWSelectorEdit>("Employee");
            this.Dtype = GetControl<XWSelectorEdit>("Dtype");
            this.sVtype = GetControl<XWSelectorEdit>("sVtype");
            this.ifstop = GetControl<CheckBox>("ifstop");
            this.sOParenttype = GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = GetControl<XWSelectorEdit>("sOChildtype");
            this.OpTypeID = GetControl<DropDownEdit>("OpTypeID");
            this.OpID = GetControl<DropDownEdit>("OpID");
            Button __button1 = GetControl<Button>("__button1"); 
            this.grid = GetControl<XWGrid>("grid");
            // These buttons map differently from the sale status form: here __button4 calls
            // ShowDetail and __button5 calls ShowCustomer.
            Button __button2 = GetControl<Button>("__button2"); 
            Button __button3 = GetControl<Button>("__button3"); 
            Button __button4 = GetControl<Button>("__button4"); 
            Button __button5 = GetControl<Button>("__button5"); 
            // Throws InvalidCastException if Action is another type.
            var __action = (USaleAnalyseAction)Action;
                // Of the OpTypeID and OpID pair, only OpTypeID is subscribed; OpID has no handler.
                this.OpTypeID.Change += __action.doOpTypeChange;
                __button1.Click += __action.doStat;
                __button2.Click += __action.ShowList;
                __button3.Click += __action.ShowCSDetail;
                __button4.Click += __action.ShowDetail;
                __button5.Click += __action.ShowCustomer;   
        }

    }
    #endregion
}
