/*
 * Binds a printable grid and five buttons to a FactSerialDealAction. Grid hover, cell rendering
 * and row double click, plus input, trace, filter, modify and delete buttons, each route to one
 * action method. Modify can be reached from both the grid and a button.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Common;
using CarpaClient.Utils;


namespace CarpaClient.Serial
{
    public class FactSerialDealForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            // The five buttons are held only as locals; each is used just to attach its Click
            // handler below.
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            FactSerialDealAction action_ = (FactSerialDealAction)this.Action;
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action_.doRowMouseEnter);
			this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action_.doCellRendering);
			// doModify is also bound to __button4 below, so a row double click and that button run
			// the same edit path.
			this.grid.RowDoubleClick += new System.EventHandler(action_.doModify);
			__button1.Click += new System.EventHandler(action_.doInput);
			__button2.Click += new System.EventHandler(action_.doTrace);
			__button3.Click += new System.EventHandler(action_.doFilter);
			__button4.Click += new System.EventHandler(action_.doModify);
			// __button5 deletes through doDelSerial; the grid's current row is whatever the action
			// reads at that time.
			__button5.Click += new System.EventHandler(action_.doDelSerial);
		}
        #endregion
    }
}
