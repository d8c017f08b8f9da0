/*
 * Binds the controls of a search form to typed fields and routes their events to a SerialGzAction.
 * InitializeAction looks up each control by its name string, stores most of them in internal
 * fields, then casts the form's Action and subscribes that action's handlers to the load, search,
 * grid and button events. The behaviour lives in the action, and this class only connects the two.
 * A control renamed in the form layout must therefore also be renamed in the string passed to
 * GetControl.
 */
namespace CarpaClient.Serial
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class SerialGzForm : Form
    {
        /// <summary>
        /// These fields stay null until InitializeAction assigns them. They are internal, so code
        /// in the same assembly can read the controls afterwards.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hModal;
        internal Galbenia.Windows.Controls.TextEdit serial;
        internal Galbenia.Windows.Controls.CheckBox chk;
        internal Galbenia.Windows.Controls.Button btnSearch;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.Label iniLabel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        /// <summary>
        /// DebuggerNonUserCode makes a debugger that uses Just My Code step over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.hModal = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hModal");
            this.serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
            this.chk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
            this.btnSearch = base.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.iniLabel = base.GetControl<Galbenia.Windows.Controls.Label>("iniLabel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // __button1 is kept only in a local, so after this method the only link to it is the
            // Click subscription below.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is not a SerialGzAction, and then no
            // handler below is attached.
            SerialGzAction action = ((SerialGzAction)(this.Action));
            // doFormLoaded only sees a Loaded event raised after this subscription is made.
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.btnSearch.Click += new EventHandler(action.doSearch);
            // A grid row double-click and __button1 both go to doShowBill, so that handler gets
            // either the grid or the button as sender and has to cope with both.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doShowBill);
        }
    }
}
