/*
 * Sets up a grid with an editable number column, a BarcodePrint control and five buttons, and
 * connects them to a MultiFixedBarcodePrintAction.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class MultiFixedBarcodePrintForm : Form
    {
        #region 设计器生成的代码
        /// <summary>
        /// barcodePrint gets no handler in this method and is kept as a field so that other code in
        /// the assembly can reach it.
        /// </summary>
        internal BarcodePrint barcodePrint;

        internal XWGrid grid;

        internal VPanel btnVpanel;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.barcodePrint = this.GetControl<BarcodePrint>("barcodePrint");

            this.grid = this.GetControl<XWGrid>("grid");
            XWNumberColumn __卍grid卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");

            this.btnVpanel = this.GetControl<VPanel>("btnVpanel");

            Button __button1 = this.GetControl<Button>("__button1");

            Button __button2 = this.GetControl<Button>("__button2");

            Button __button3 = this.GetControl<Button>("__button3");

            Button __button4 = this.GetControl<Button>("__button4");

            Button __button5 = this.GetControl<Button>("__button5");

            var action = (MultiFixedBarcodePrintAction)this.Action;



            // Each edit in the number column raises Change and reaches DoQtyChanged, the only grid
            // handler attached here.
            __卍grid卍xWNumberColumn1.Change += action.DoQtyChanged;
            // __button1 to __button5 map in order to doSelectFixed, doDelete, doRefresh,
            // doPrintSet and doPrint, and because the buttons are locals, this mapping is set only
            // here.
            __button1.Click += action.doSelectFixed;
            __button2.Click += action.doDelete;
            __button3.Click += action.doRefresh;
            __button4.Click += action.doPrintSet;
            __button5.Click += action.doPrint;


        }
        #endregion
    }
}
