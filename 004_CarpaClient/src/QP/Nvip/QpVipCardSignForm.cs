/*
 * Sets up a grid form for QpVipCardSignAction. The grid and the print controls are kept as fields,
 * while eighteen unnamed buttons are fetched into locals and each is bound to one action handler.
 * The grid's cell rendering goes to doCellRending and its row double-click goes to doMod, the same
 * handler as __button17. No Loading handler is attached.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.QP.Nvip
{
    public class QpVipCardSignForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The string passed to each GetControl call must match a control's name, so the
            // __buttonN locals are tied to that naming.
            grid = this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            Button __button6 = this.GetControl<Button>("__button6");
            Button __button7 = this.GetControl<Button>("__button7");
            Button __button8 = this.GetControl<Button>("__button8");
            Button __button9 = this.GetControl<Button>("__button9");
            Button __button10 = this.GetControl<Button>("__button10");
            Button __button11 = this.GetControl<Button>("__button11");
            Button __button12 = this.GetControl<Button>("__button12");
            Button __button13 = this.GetControl<Button>("__button13");
            // btnPrint, acReport and printPannel are stored as fields but receive no handlers
            // here.
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            acReport = this.GetControl<ReportAction>("acReport");
            printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button14 = this.GetControl<Button>("__button14");
            Button __button15 = this.GetControl<Button>("__button15");
            Button __button16 = this.GetControl<Button>("__button16");
            Button __button17 = this.GetControl<Button>("__button17");
            Button __button18 = this.GetControl<Button>("__button18");
            QpVipCardSignAction acm = (QpVipCardSignAction)base.Action;
            // doCellRending takes DataGridCellRenderingEventArgs, so its signature must match the
            // grid's per-cell rendering event.
            grid.CellRendering += new System.EventHandler<DataGridCellRenderingEventArgs>(acm.doCellRending);
            // doMod is attached to both the row double-click and __button17, so the grid and the
            // button share one handler.
            grid.RowDoubleClick += new System.EventHandler(acm.doMod);
            // Buttons 1 through 13 each map to a distinct handler, and because every button has a
            // single subscription, the order of these lines does not matter.
            __button1.Click += new System.EventHandler(acm.doCzPz);
            __button2.Click += new System.EventHandler(acm.doCz);
            __button3.Click += new System.EventHandler(acm.doModCardCode);
            __button4.Click += new System.EventHandler(acm.doModCardType);
            __button5.Click += new System.EventHandler(acm.doView);
            __button6.Click += new System.EventHandler(acm.doImportVipCard);
            __button7.Click += new System.EventHandler(acm.doModiPass);
            __button8.Click += new System.EventHandler(acm.doClearPass);
            __button9.Click += new System.EventHandler(acm.doDealLose);
            __button10.Click += new System.EventHandler(acm.doDealUnLose);
            __button11.Click += new System.EventHandler(acm.doDealStop);
            __button12.Click += new System.EventHandler(acm.doDealUse);
            __button13.Click += new System.EventHandler(acm.doBatchAdd);//批量发行
            // Buttons 14 to 18 are looked up after the print controls and go to doInput, doAdd,
            // doCopy, doMod and doDel.
            __button14.Click += new System.EventHandler(acm.doInput);
            __button15.Click += new System.EventHandler(acm.doAdd);
            __button16.Click += new System.EventHandler(acm.doCopy);
            __button17.Click += new System.EventHandler(acm.doMod);
            __button18.Click += new System.EventHandler(acm.doDel);
        }
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal HSpacer printPannel;
    }
}
