/*
 * Connects a daily report grid and its toolbar to a CashBankDayBaseAction. Two hidden fields, a
 * print button and two named buttons get fields, while three more buttons are looked up only as
 * locals for wiring. Showing a bill can be reached in two ways, by row double-click and by the
 * third unnamed button, and both call doShowBill.
 */
using System;
using System.Windows;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    /// <summary>
    /// 现销日报表-Form
    /// </summary>
    public class CashBankDayBaseForm : Form
    {
        internal HiddenField ToggleZero;
        internal HiddenField FormatHInput;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnConfig;
        internal Button btnToggleZero;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ToggleZero = GetControl<HiddenField>("ToggleZero");
            this.FormatHInput = GetControl<HiddenField>("FormatHInput");
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.btnConfig = GetControl<Button>("btnConfig");
            // The unnamed buttons are told apart only by their numbered lookup names, which fix
            // the handler each one reaches.
            Button button1 = GetControl<Button>("__button1");
            Button button2 = GetControl<Button>("__button2");
            this.btnToggleZero = GetControl<Button>("btnToggleZero");
            Button button3 = GetControl<Button>("__button3");
            CashBankDayBaseAction action = (CashBankDayBaseAction)this.Action;

            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.btnConfig.Click += new EventHandler(action.doInput);
            button1.Click += new EventHandler(action.doSort);
            button2.Click += new EventHandler(action.doFormat);
            // The toggle button calls ToggleReport. The ToggleZero hidden field has no handler of
            // its own.
            this.btnToggleZero.Click += new EventHandler(action.ToggleReport);
            // This is the second route to doShowBill, matching the grid double-click.
            button3.Click += new EventHandler(action.doShowBill);
        }
        #endregion
    }
}
