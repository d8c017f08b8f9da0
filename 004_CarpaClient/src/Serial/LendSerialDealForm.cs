/*
 * Fetches a grid, a print button, a spacer and five buttons from the form by name, and keeps the
 * first three in internal fields. It then casts the form's Action to LendSerialDealAction and
 * routes the grid's cell rendering and each button's click to one of its methods.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Serial
{
    public class LendSerialDealForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            // The five buttons stay in locals, not fields; subscribing their clicks below is the
            // only use made of them here.
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            // The cast binds this form to LendSerialDealAction: an Action of any other type throws
            // InvalidCastException here, before any handler is attached.
            LendSerialDealAction act = (LendSerialDealAction)this.Action;
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(act.doCellRendering);
            __button1.Click += new EventHandler(act.doInput);
            __button2.Click += new EventHandler(act.doTrace);
            __button3.Click += new EventHandler(act.doFilter);
            __button4.Click += new EventHandler(act.doAddSerial);
            __button5.Click += new EventHandler(act.doDelSerial);
        }
        #endregion

    }
}
