/*
 * Binds a list form to StatTypeDraftListBaseAction. InitializeAction resolves three hidden fields,
 * two labels, an HPanel, a unit drop-down, an XWGrid, the print controls and five buttons, and
 * keeps all of them except __button1 in fields. It subscribes eleven events: the form's Loading
 * event, the unit drop-down's Change event, four grid events and five button clicks.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows.Controls;

namespace CarpaClient.Stat
{
    public class StatTypeDraftListBaseForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            // billType, DisplayZero and Displaydopreferencemoney are looked up as HiddenField
            // controls, and none of them gets an event handler here.
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.DisplayZero = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
            this.Displaydopreferencemoney = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaydopreferencemoney");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.SaleH = base.GetControl<Galbenia.Windows.Controls.HPanel>("SaleH");
            this.lbldata = base.GetControl<Galbenia.Windows.Controls.Label>("lbldata");
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            StatTypeDraftListBaseAction action = (StatTypeDraftListBaseAction)this.Action;
            // Loading is subscribed inside InitializeAction, so doFormLoading runs only if the
            // framework raises Loading after this method has executed.
            this.Loading += new System.EventHandler(action.doFormLoading);
            // The unit drop-down is the only control here whose Change event is subscribed; the
            // action's doonchange handles it.
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // doShowDetail is attached twice, to the grid's NonNextLayerDoubleClick and to
            // btnMx.Click, so one handler serves both a grid gesture and a button.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            // __button1 calls doGridPagerRefresh and, unlike the other buttons, is held only in a
            // local.
            button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            this.btnBillType.Click += new System.EventHandler(action.doBillType);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
            // btnShowZero is the only zero-related button wired here, and its handler is
            // doShowZero.
            this.btnShowZero.Click += new System.EventHandler(action.doShowZero);
        }

        internal Galbenia.Windows.Controls.HiddenField billType;

        internal Galbenia.Windows.Controls.HiddenField DisplayZero;

        internal Galbenia.Windows.Controls.HiddenField Displaydopreferencemoney;

        internal Galbenia.Windows.Controls.Label lblReport;

        internal Galbenia.Windows.Controls.HPanel SaleH;

        internal Galbenia.Windows.Controls.Label lbldata;

        internal Galbenia.Windows.Controls.DropDownEdit unit;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction tReport;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnBillType;

        internal Galbenia.Windows.Controls.Button btnLine;

        internal Galbenia.Windows.Controls.Button btnMx;

        internal Galbenia.Windows.Controls.Button btnShowZero;
    }
}
