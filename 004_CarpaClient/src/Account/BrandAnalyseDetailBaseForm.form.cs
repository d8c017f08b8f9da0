/*
 * Binds the named controls of a detail form to fields and routes their events to a
 * BrandAnalyseDetailBaseAction instance. Two events lead to the same handler: double-clicking a
 * grid row and clicking the unnamed button both call doShowBill.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Account
{
    public class BrandAnalyseDetailBaseForm : Form
    {
        internal HiddenField sorttype;
        internal CarpaClient.Controls.RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.sorttype = GetControl<HiddenField>("sorttype");
            this.grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.printPannel = GetControl<HSpacer>("printPannel");
            // __button1 is kept as a local, not a field, so after this method returns the form
            // holds no reference to it.
            Button __button1 = GetControl<Button>("__button1");





           // The cast throws InvalidCastException if Action is any other type. It comes after the
           // lookups because the subscriptions below dereference grid and __button1.
           BrandAnalyseDetailBaseAction theAction = (BrandAnalyseDetailBaseAction)this.Action;


            this.grid.RowDoubleClick += theAction.doShowBill;
            this.grid.RowMouseEnter += theAction.doRowMouseEnter;
            this.grid.AfterDataBind += theAction.doAfterDataBind;
            __button1.Click += theAction.doShowBill;
        }
    }
}
