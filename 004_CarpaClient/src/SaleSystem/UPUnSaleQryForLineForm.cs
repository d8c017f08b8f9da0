/*
 * Binds a statistics form with eight numbered sOtype selectors, eight numbered otypeParentId
 * hidden fields, date, sPtype, Branch, sKtype and sBtype filters, and a result grid.
 * InitializeAction fetches every control by name into its field in declaration order. It keeps the
 * stat button only as a local, casts Action to UQryUnSaleQryForLineAction's counterpart
 * UPUnSaleQryForLineAction, and attaches doStat to that button's click. None of the hidden fields,
 * selectors or the grid is wired to a handler here.
 */
using System;
namespace CarpaClient.SaleSystem {
    public class UPUnSaleQryForLineForm : Galbenia.Windows.Controls.Form {
        /// <summary>
        /// There are eight hidden fields numbered 1 to 8, like the sOtype selectors below. The code
        /// pairs them only by name and sets up no link between them here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        /// <summary>
        /// There are eight selectors. Adding a ninth would need a field here, a GetControl call
        /// below and a control of exactly that name on the form, because lookups use these literal
        /// strings.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            // Each string must equal the control's name on the form. A renamed control needs its
            // string changed here as well, or the field will not be bound to it.
            otypeParentId1 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            otypeParentId2 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            otypeParentId3 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            otypeParentId4 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            otypeParentId5 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            otypeParentId6 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            otypeParentId7 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            otypeParentId8 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            sOtype1 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            sOtype2 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            sOtype3 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            sOtype4 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            sOtype5 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            sOtype6 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            sOtype7 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            sOtype8 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            // The stat button is held only in this local and is not stored as a field.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This is an explicit cast: if Action is not a UPUnSaleQryForLineAction, it throws
            // InvalidCastException and doStat is never attached.
            UPUnSaleQryForLineAction action = (UPUnSaleQryForLineAction)Action;
            // doStat is the only handler set up here. Each repeated call to this method would add
            // another subscription.
            button1.Click += action.doStat;
        }

        public UPUnSaleQryForLineForm() {
        }
    }
}
