/*
 * Connects a grid, a print button and four unnamed buttons to QpVipCardLxSetAction. The buttons
 * map in order to the add, copy-add, modify and delete handlers. The grid and btnPrint get no
 * handler in this method.
 */
namespace CarpaClient.QP.Nvip
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class QpVipCardLxSetForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            // The four buttons are held only as locals, so the ids __button1 to __button4 alone
            // decide which handler each button gets.
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            QpVipCardLxSetAction action = (QpVipCardLxSetAction) base.Action;
            button.Click += new EventHandler(action.doAdd);
            button2.Click += new EventHandler(action.doCopyAdd);
            button3.Click += new EventHandler(action.doMod);
            button4.Click += new EventHandler(action.doDel);
        }
    }
}
