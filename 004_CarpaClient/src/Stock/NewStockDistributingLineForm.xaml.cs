/*
 * Connects a stock distribution route form to its action. When the framework calls
 * InitializeAction, it looks up each named control in the loaded markup and keeps five of them in
 * fields. It then casts the form's Action to NewStockDistributingLineAction and subscribes that
 * action's handlers to the controls' events, so user input reaches the action rather than this
 * class.
 */
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using System.Net.NetworkInformation;
using Carpa.Silverlight.Framework;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    /// <summary>
    /// The attribute registers this form under its display title and binds it to the XAML markup
    /// path, so the path must match the file's location. Its controls are found by name and wired
    /// to NewStockDistributingLineAction as StockDistributingLineForm's are.
    /// </summary>
    [FormAction("新终端配送路线图", "./Codes/NewStockDistributingLineForm.xaml", typeof(NewStockDistributingLineForm))]
    public class NewStockDistributingLineForm : Form
    {
        /// <summary>
        /// Internal fields hold the controls that stay reachable after setup; the print button and
        /// the two unnamed buttons are locals, referenced only by their event subscriptions.
        /// </summary>
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        internal Galbenia.Windows.Controls.Button btnorderby;

        protected override void InitializeAction()
        {
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            XWPrintButton btnPrintAll = GetControl<XWPrintButton>("btnPrintAll");
            btnHiddenZero = GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            btnShowZero = GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button _Button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnorderby = GetControl<Galbenia.Windows.Controls.Button>("btnorderby");
            Galbenia.Windows.Controls.Button _Button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // This is a direct cast, so an Action of any other type throws InvalidCastException
            // here before any handler is attached.
            NewStockDistributingLineAction action = (NewStockDistributingLineAction)this.Action;
            this.unit.Change += new System.EventHandler(action.doonchange);
            btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            // The unnamed buttons are matched by their markup names: __button1 runs doQuery and
            // __button2 runs DoSelect.
            _Button1.Click += new System.EventHandler(action.doQuery);
            this.btnorderby.Click += new System.EventHandler(action.doorderyby);
            _Button2.Click += new System.EventHandler(action.DoSelect);
        }
    }
}
