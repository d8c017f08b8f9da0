/*
 * Builds a query form from its named controls and stores each one in a field. The filters include
 * two date ranges, a branch and several type selectors, a Filter drop-down, and eight numbered
 * selectors with eight numbered hidden fields. Two pieces of behaviour go to
 * QueryOrderBtypeTotalListAction: the search button calls ShowData, and the grid calls
 * doBeforeDataBind before it binds. The fields are internal, so other types in the same assembly
 * can reach them. All lookups run before the handlers are attached.
 */
#pragma warning disable 1591

namespace CarpaClient.BillCenter
{
    
    
    /// <summary>
    /// QueryOrderBtypeTotalListForm
    /// </summary>
    public class QueryOrderBtypeTotalListForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// These are eight hidden fields numbered 1 to 8, the same numbering as sOtype1 to sOtype8
        /// below. No handler is attached to any of them here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId1;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId2;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId3;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId4;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId5;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId6;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId7;
        
        internal global::Galbenia.Windows.Controls.HiddenField otypeParentId8;
        
        /// <summary>
        /// There are two separate date ranges, startdate/enddate and Tostartdate/Toenddate. Nothing
        /// in this form compares a start with its end.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.DateEdit Tostartdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit Toenddate;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        
        /// <summary>
        /// Filter is the only DropDownEdit on this form; every other pick-list here is an
        /// XWSelectorEdit.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit Filter;
        
        /// <summary>
        /// sOParenttype and sOChildtype are held as two independent fields. No handler links them
        /// in this form.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype8;

        /// <summary>
        /// InitializeAction subscribes to this grid's BeforeDataBind event, so the field must be
        /// assigned before that subscription line runs.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// Marked as non-user code, so the debugger steps over it. It runs every GetControl lookup
        /// first and attaches events last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The string literal, not the field name, decides which control is fetched. Renaming
            // the field leaves the lookup working, but the string must keep matching the control's
            // registered name.
            this.otypeParentId1 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            this.otypeParentId5 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            this.otypeParentId6 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            this.otypeParentId7 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            this.otypeParentId8 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Tostartdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("Tostartdate");
            this.Toenddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("Toenddate");
            this.Branch = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sBtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Employee = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.sVtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            this.Filter = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.sOParenttype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            this.sPtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sOtype1 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            this.sOtype5 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            this.sOtype6 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            this.sOtype7 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            this.sOtype8 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            // The search button stays a local, so after this method it is reachable only through
            // the handler attached to its Click.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // This is a direct cast, so an Action of another type throws InvalidCastException
            // here, before either handler is attached.
            QueryOrderBtypeTotalListAction __action = ((QueryOrderBtypeTotalListAction)(this.Action));
            __button1.Click += __action.ShowData;
            // This handler is driven by the grid itself rather than by a click: doBeforeDataBind
            // runs each time the grid is about to bind data. If the grid field were still null
            // here, accessing its event would throw NullReferenceException.
            this.grid.BeforeDataBind += __action.doBeforeDataBind;
        }
    }
}

#pragma warning restore 1591
