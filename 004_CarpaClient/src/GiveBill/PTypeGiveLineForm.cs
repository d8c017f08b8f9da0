/*
 * Connects a dated line grid form to PTypeGiveLineAction. Two date labels, the grid, a print
 * button, a spacer, hide-zero and show-zero buttons and one unnamed button are looked up by name.
 * Grid double-click and mouse enter, the two zero buttons and the unnamed button are then routed
 * to the action, with double-click and the unnamed button sharing doShowDetail.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SelneFen.GiveBill;
namespace CarpaClient.GiveBill
{
    public class PTypeGiveLineForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        /// <summary>
        /// These two buttons are distinct controls, each bound to its own action method below.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");            
            this.btnHiddenZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");            
            // The cast binds this form to PTypeGiveLineAction; a different action type throws
            // InvalidCastException before any handler is attached.
            PTypeGiveLineAction action=(PTypeGiveLineAction) this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// A click on either zero button runs only its own method, doHiddenZeroQty or
			// doShowZeroQty.
			this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
			this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
			button1.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
