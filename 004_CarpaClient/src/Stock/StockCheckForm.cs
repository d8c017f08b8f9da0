/*
 * Fetches two date labels, a hidden field, an RFGrid, print controls, seven numbered buttons, a
 * summary button and a popup menu with four items. It casts the Action to StockCheckAction and
 * attaches handlers: two grid events, eight button clicks and four menu clicks. Each numbered
 * button and menu item lives only in a local, so its handler subscription is the only link this
 * method leaves to it.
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

namespace CarpaClient.Stock
{
    public class StockCheckForm : Form
    {
        internal HiddenField costing;
        internal Label sd;
        internal Label ed;
        /// <summary>
        /// This grid is fetched as RFGrid, unlike the XWGrid of the sibling forms. The type
        /// argument must match the control actually on the form, or the lookup yields the wrong
        /// type.
        /// </summary>
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button summarybtn;
        internal PopupMenu pmDropDown;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.costing = this.GetControl<HiddenField>("costing");
            this.sd = this.GetControl<Label>("sd");
            this.ed = this.GetControl<Label>("ed");
            this.grid = this.GetControl<RFGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            Button __button6 = this.GetControl<Button>("__button6");
            Button __button7 = this.GetControl<Button>("__button7");
            this.summarybtn = this.GetControl<Button>("summarybtn");
            this.pmDropDown = this.GetControl<PopupMenu>("pmDropDown");
            MenuItem __menuItem1 = this.GetControl<MenuItem>("__menuItem1");
            MenuItem __menuItem2 = this.GetControl<MenuItem>("__menuItem2");
            MenuItem __menuItem3 = this.GetControl<MenuItem>("__menuItem3");
            MenuItem __menuItem4 = this.GetControl<MenuItem>("__menuItem4");
            StockCheckAction act = (StockCheckAction)this.Action;
            // doShowBill handles both the row double-click and __button5's click below. Changing
            // its behaviour affects both.
            this.grid.RowDoubleClick += new EventHandler(act.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            __button1.Click += new EventHandler(act.doGridPagerRefresh);
            __button2.Click += new EventHandler(act.doQueryWpd);
            __button3.Click += new EventHandler(act.doAdd);
            __button4.Click += new EventHandler(act.doBatchPd);
            __button5.Click += new EventHandler(act.doShowBill);
            __button6.Click += new EventHandler(act.doDelBill);
            __button7.Click += new EventHandler(act.doClBill);
            // summarybtn is the only button kept in a field, so it is the only one the action
            // could reach through the form afterwards.
            this.summarybtn.Click += new EventHandler(act.doHzBill);
            // The four menu items each get a different handler, in the order __menuItem1 to
            // __menuItem4.
            __menuItem1.Click += new EventHandler(act.doModiBillPass);
            __menuItem2.Click += new EventHandler(act.doPdJk);
            __menuItem3.Click += new EventHandler(act.doFilter);
            __menuItem4.Click += new EventHandler(act.doDelPassBill);
        }
        #endregion

    }
}
