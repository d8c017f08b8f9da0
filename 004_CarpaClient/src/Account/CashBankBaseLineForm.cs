/*
 * Looks up the grid, the print controls and a type label by name. It then hands grid and button
 * events to a CashBankBaseLineAction, so that double-clicking a row and clicking the unnamed
 * button both reach doShowDetail.
 */
using System;
using System.Windows;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Account
{
    /// <summary>
    /// 流水帐日报表-Form
    /// </summary>
    public class CashBankBaseLineForm : Form
    {
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stype = GetControl<TextLabel>("stype");
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.printPannel = GetControl<HSpacer>("printPannel");
            // This button is held only as a local, so once wiring is done the form keeps no
            // reference to it.
            Button button1 = GetControl<Button>("__button1");
            CashBankBaseLineAction action = (CashBankBaseLineAction)this.Action;

            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // This is the same handler as the row double-click, which gives a button route to the
            // same action.
            button1.Click += new EventHandler(action.doShowDetail);
        }
        #endregion
    }
}
