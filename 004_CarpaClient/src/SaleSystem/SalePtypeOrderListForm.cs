/*
 * Connects a form's filter inputs and result grid to a SalePtypeOrderListAction and routes its two
 * buttons to that action. InitializeAction looks up each control by its string name, stores the
 * inputs and the grid in internal fields, then casts the form's Action and subscribes doStat and
 * ShowBtypeOrder to the two button Click events. The lookups must run before the subscriptions,
 * because each handler is attached to an object that GetControl has just returned.
 */
#pragma warning disable 1591

namespace CarpaClient.SaleSystem {
    
    
    /// <summary>
    /// SalePtypeOrderListForm
    /// </summary>
    public class SalePtypeOrderListForm : Galbenia.Windows.Controls.Form {
        
        #region 自动生成的代码

        
        /// <summary>
        /// Each of these fields is null until InitializeAction runs, because nothing else in this
        /// class assigns them. Being internal, they can be read by other code in the same assembly.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        
        /// <summary>
        /// The form has two separate date pairs, startdate/enddate and jhstartdate/jhenddate. Each
        /// pair is fetched independently and none of the four has a handler attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.DateEdit jhstartdate;
        
        internal Galbenia.Windows.Controls.DateEdit jhenddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit OpID1;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// The debugger steps over this method because of this attribute, so breakpoints belong in
        /// the action handlers rather than in this binding code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.jhstartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("jhenddate");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.OpID1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OpID1");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            // This button is held only in a local variable, so once the method returns it cannot
            // be reached through this class. Its Click subscription is its only link to the
            // action.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // If the form's Action is not a SalePtypeOrderListAction, the cast throws
            // InvalidCastException before any handler is attached, so the form must always be
            // paired with that action type.
            SalePtypeOrderListAction Action = ((SalePtypeOrderListAction)(this.Action));
            // Both handlers receive the clicked button as sender. doStat runs once per click of
            // __button1, and ShowBtypeOrder runs once per click of __button2.
            __button1.Click += new System.EventHandler(Action.doStat);
            __button2.Click += new System.EventHandler(Action.ShowBtypeOrder);
        }

        #endregion
    }
}
