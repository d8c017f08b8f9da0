/*
 * Wires a detail form with a title label, a text label, an RFGrid and print controls to
 * DisassemBleDeatilAction. The grid's AfterDataBind runs doAfterDataBind, and doShowBill is
 * reached both by double-clicking a row and by clicking btnShowBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class DisassemBleDeatilForm : Form
    {
        protected override void InitializeAction()
        {
            this.lblTitle = (global::Galbenia.Windows.Controls.Label)base.GetControl("lblTitle");
            this.selectptype = (global::Galbenia.Windows.Controls.TextLabel)base.GetControl("selectptype");
            // grid is typed as RFGrid, so the control under that name must be an RFGrid or a
            // subclass, otherwise the cast throws.
            this.grid = (global::CarpaClient.Controls.RFGrid)base.GetControl("grid");
            this.btnPrint = (global::Galbenia.Windows.Controls.XWPrintButton)base.GetControl("btnPrint");
            this.printPannel = (global::Galbenia.Windows.Controls.HSpacer)base.GetControl("printPannel");
            this.btnShowBill = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnShowBill");
            DisassemBleDeatilAction action = ((DisassemBleDeatilAction)(this.Action));
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            // The row double-click and the btnShowBill click share doShowBill, so any change to
            // that handler affects both paths; both events use the plain EventHandler signature.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.btnShowBill.Click += new System.EventHandler(action.doShowBill);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.Label lblTitle;

        internal global::Galbenia.Windows.Controls.TextLabel selectptype;

        internal global::CarpaClient.Controls.RFGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        internal global::Galbenia.Windows.Controls.Button btnShowBill;

        #endregion
    }
}
