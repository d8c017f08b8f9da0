/*
 * Binds a commission list form to NewB_Js_CommissionListBaseAction. Five hidden fields, a label,
 * the grid, a print button, a ReportAction and a spacer are kept in internal fields, and six
 * unnamed buttons are fetched as locals. The form's Loading event, two grid events and all six
 * button clicks are then routed to action methods. The grid's non-next-layer double-click and the
 * fourth unnamed button both call doShowDetail.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Commission
{
    public class NewB_Js_CommissionListBaseForm : Form
    {
        /// <summary>
        /// The hidden fields hold values without showing them; all five are internal, so code in
        /// the same assembly can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField TypeField;
        internal Galbenia.Windows.Controls.HiddenField ifLine;
        internal Galbenia.Windows.Controls.HiddenField StartDate;
        internal Galbenia.Windows.Controls.HiddenField EndDate;
        internal Galbenia.Windows.Controls.HiddenField IFall;
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        /// <summary>
        /// This ReportAction is kept in a field, unlike the local ReportActions in the report forms
        /// above, yet no event of it is subscribed in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        protected override void InitializeAction()
        {
            this.TypeField = this.GetControl<Galbenia.Windows.Controls.HiddenField>("TypeField");
            this.ifLine = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ifLine");
            this.StartDate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("StartDate");
            this.EndDate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("EndDate");
            this.IFall = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IFall");
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The six unnamed buttons use generated names __button1 to __button6; each is bound
            // below through its variable to one action method, so renaming a control means
            // changing its string key here.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            NewB_Js_CommissionListBaseAction action=(NewB_Js_CommissionListBaseAction) this.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			// The mouse-enter handler here is action.RowMouseEnter, without the do prefix the
			// other forms' handlers carry.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
			button1.Click += new System.EventHandler(action.doInput);
			button2.Click += new System.EventHandler(action.doShowDist);
			button3.Click += new System.EventHandler(action.doShowLine);
			button4.Click += new System.EventHandler(action.doShowDetail);
			// doShowDetail and doShowSumDetail are separate handlers on separate buttons.
			button5.Click += new System.EventHandler(action.doShowSumDetail);
			button6.Click += new System.EventHandler(action.doSerial);
        }
    }
}
