/*
 * Connects a detail view's named controls to the handlers of DepartCgTJDetailBaseAction.
 * InitializeAction looks up each control by its string name and keeps most of them in internal
 * fields, which other code in the same assembly can reach. It then subscribes the action's methods
 * to grid and button events. Row double-click and the unnamed button share doShowBill, so both
 * routes run the same handler.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class DepartCgTJDetailBaseForm : Form
    {
        internal Galbenia.Windows.Controls.Label dfullname;
        internal Galbenia.Windows.Controls.HPanel StypePanal;
        internal Galbenia.Windows.Controls.TextLabel sfullname;
        internal Galbenia.Windows.Controls.TextLabel dealbfullname;
        internal Galbenia.Windows.Controls.TextLabel pfullname;
        internal Galbenia.Windows.Controls.TextLabel efullname;
        internal Galbenia.Windows.Controls.TextLabel kfullname;
        internal Galbenia.Windows.Controls.Label Date;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.dfullname = this.GetControl<Galbenia.Windows.Controls.Label>("dfullname");
            this.StypePanal = this.GetControl<Galbenia.Windows.Controls.HPanel>("StypePanal");
            this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
            this.dealbfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("dealbfullname");
            this.pfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("pfullname");
            this.efullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("efullname");
            this.kfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("kfullname");
            this.Date = this.GetControl<Galbenia.Windows.Controls.Label>("Date");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // This button lives only in a local because its one use is the Click subscription
            // below; the string key is the control's name, so renaming the control means changing
            // this string too.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast runs before any handler is attached, so if Action holds another type an
            // InvalidCastException ends setup with no event subscribed.
            DepartCgTJDetailBaseAction action=(DepartCgTJDetailBaseAction) this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			// RowMouseEnter uses the generic EventHandler with DataGridRowMouseEnterEventArgs, so
			// doRowMouseEnter must accept that argument type.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			// This is the same handler as the grid's row double-click, so the button and a
			// double-click behave alike.
			button1.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
