/*
 * Binds the form's markup controls to code. InitializeAction looks each control up by its markup
 * name and keeps the ones other code reads in internal fields. It then attaches handlers from the
 * form's SelectTransportBillAction to the three buttons and the grid. The buttons stay in locals
 * because nothing outside their click wiring uses them.
 */
using System;
namespace CarpaClient.Stat
{
    /// <summary>
    /// All fields stay null until InitializeAction has run, because it is the only shown code that
    /// assigns them.
    /// </summary>
    public class SelectTransportBillForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        internal global::Galbenia.Windows.Controls.Label stype;
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        internal global::Galbenia.Windows.Controls.TextEdit txtBillCode;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code, so with Just My Code enabled the
        /// debugger steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            stypePanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            stype = base.GetControl<global::Galbenia.Windows.Controls.Label>("stype");
            startdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            txtBillCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("txtBillCode");
            btypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            dtypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            etypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            // If the form's Action is any other type, this cast throws InvalidCastException before
            // any handler is attached. The single ac instance receives every event wired below.
            SelectTransportBillAction ac = (SelectTransportBillAction)base.Action;
            __button1.Click += new System.EventHandler(ac.doQuery);
            // Double-clicking a grid row and clicking __button2 both go to doShowBill, so either
            // gesture runs the same handler.
            grid.RowDoubleClick += new System.EventHandler(ac.doShowBill);
            __button2.Click += new System.EventHandler(ac.doShowBill);
            __button3.Click += new System.EventHandler(ac.doConfirm);
        }
    }
}
