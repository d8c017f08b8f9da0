/*
 * Binds a form's controls to fields and sends their events to a NewCargoDistributeLineAction, so
 * the form itself holds no logic. InitializeAction finds each control by its string key through
 * GetControl, then casts base.Action and subscribes that action's handlers. Every field is
 * assigned before the subscriptions that use it.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.Stock
{
    public class NewCargoDistributeLineForm:Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button Selbtn;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        
        /// <summary>
        /// Every subscription here goes to the single action instance taken from base.Action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.Selbtn = base.GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            // The unnamed button is kept only in a local, so the Click wiring below is the only
            // place this class reaches it.
            Galbenia.Windows.Controls.Button o_button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException when base.Action is of another type, and that
            // happens before any handler is attached.
            NewCargoDistributeLineAction action = ((NewCargoDistributeLineAction)(base.Action));

            // The unit drop-down's Change goes to doonchange, and each button below maps to a
            // handler of its own.
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            this.Selbtn.Click += new System.EventHandler(action.DoSelect);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            o_button1.Click += new System.EventHandler(action.doQuery);
        }
    }
}
