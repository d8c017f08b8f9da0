/*
 * Wires an edit form to a FixedDepartmentChangeAction. Its selectors come in pairs, one name with
 * an "old" prefix and one without: oldDepartment/Department, oldLocation/Location,
 * OldDisAType/DisAType. InitializeAction resolves hidden fields, selectors, a date, a print button
 * and four buttons by name. It then routes Loaded to doLoaded and Stype changes to doStypeChange.
 * The view, OK, voucher bill and voucher bill view buttons go to doView, doOk, doVoucherBill and
 * doVoucherBillView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Vch
{
    public class FixedDepartmentChangeForm : Form
    {
        /// <summary>
        /// These four HiddenField controls are resolved like the visible ones but have no events
        /// wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ID;
        internal Galbenia.Windows.Controls.HiddenField cardStypeId;
        internal Galbenia.Windows.Controls.HiddenField InitialBusinessDate;
        internal Galbenia.Windows.Controls.HiddenField voucherid;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.XWSelectorEdit CardUserCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit CardFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit oldDepartment;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit oldLocation;
        internal Galbenia.Windows.Controls.XWSelectorEdit Location;
        internal Galbenia.Windows.Controls.XWSelectorEdit OldDisAType;
        internal Galbenia.Windows.Controls.XWSelectorEdit DisAType;
        internal Galbenia.Windows.Controls.DateEdit BusinessDate;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.Button btnVoucherBill;
        internal Galbenia.Windows.Controls.Button btnVoucherBillView;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ID");
            cardStypeId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("cardStypeId");
            InitialBusinessDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("InitialBusinessDate");
            voucherid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("voucherid");
            Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            CardUserCode = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CardUserCode");
            CardFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CardFullName");
            oldDepartment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("oldDepartment");
            Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            oldLocation = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("oldLocation");
            Location = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Location");
            OldDisAType = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("OldDisAType");
            DisAType = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("DisAType");
            BusinessDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BusinessDate");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            btnVoucherBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnVoucherBill");
            btnVoucherBillView = base.GetControl<Galbenia.Windows.Controls.Button>("btnVoucherBillView");
            // The cast comes after every lookup, so all fields are set even if it throws
            // InvalidCastException for an action of another type.
            FixedDepartmentChangeAction action = (FixedDepartmentChangeAction)base.Action;
            base.Loaded += action.doLoaded;
            // Only Stype and the two card selectors report changes; none of the old/new
            // department, location or DisAType selectors is subscribed here.
            Stype.Change += action.doStypeChange;
            btnView.Click += action.doView;
            // CardUserCode and CardFullName both call doCardChange, so that handler runs when
            // either card selector changes. Any difference in how the two are treated has to be
            // made inside that handler.
            CardUserCode.Change += action.doCardChange;
            CardFullName.Change += action.doCardChange;
            btnOk.Click += action.doOk;
            btnVoucherBill.Click += action.doVoucherBill;
            btnVoucherBillView.Click += action.doVoucherBillView;
        }

        /// <summary>
        /// The constructor does nothing; all control lookup and event wiring happen in
        /// InitializeAction.
        /// </summary>
        public FixedDepartmentChangeForm()
        {
        }
    }
}
