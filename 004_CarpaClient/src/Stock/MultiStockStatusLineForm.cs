/*
 * Fetches hidden fields, a panel, a hint label, a grid, print controls, buttons, a popup menu with
 * two items and a further button. It then routes the form's Loading, two grid events, seven button
 * clicks and both menu clicks to MultiStockStatusLineAction. Several handlers are shared:
 * doShowDetail serves a row double-click and a button, and doDistribute serves both menu items.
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
    public class MultiStockStatusLineForm : Form
    {
        internal HiddenField startdate;
        internal HiddenField strStockList;
        /// <summary>
        /// The field has the same name as its type. In GetControl&lt;HPanel&gt; the type argument
        /// still resolves to the type, because only types are looked up in that position.
        /// </summary>
        internal HPanel HPanel;
        internal TextLabel strhint;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button shownozero;
        internal Button showzero;
        internal PopupMenu DISDropDown;
        internal Button pcmxBtn;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.startdate = this.GetControl<HiddenField>("startdate");
            this.strStockList = this.GetControl<HiddenField>("strStockList");
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.strhint = this.GetControl<TextLabel>("strhint");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.shownozero = this.GetControl<Button>("shownozero");
            this.showzero = this.GetControl<Button>("showzero");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            this.DISDropDown = this.GetControl<PopupMenu>("DISDropDown");
            MenuItem __menuItem1 = this.GetControl<MenuItem>("__menuItem1");
            MenuItem __menuItem2 = this.GetControl<MenuItem>("__menuItem2");
            this.pcmxBtn = this.GetControl<Button>("pcmxBtn");
            Button __button5 = this.GetControl<Button>("__button5");
            MultiStockStatusLineAction act = (MultiStockStatusLineAction)this.Action;
            // Loading is subscribed here, so DoFormLoading receives only Loading events raised
            // after this line has run.
            this.Loading += new EventHandler(act.DoFormLoading);
            // doShowDetail is also attached to __button3 below. A row double-click and that
            // button's click therefore run the same method, which receives the grid or the button
            // as sender.
            this.grid.RowDoubleClick += new EventHandler(act.doShowDetail);
            // RowMouseEnter carries DataGridRowMouseEnterEventArgs, so doRowMouseEnter must take
            // that args type.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            this.shownozero.Click += new EventHandler(act.doShowNoZero);
            this.showzero.Click += new EventHandler(act.doShowZero);
            __button1.Click += new EventHandler(act.doSort);
            __button2.Click += new EventHandler(act.doFilter);
            __button3.Click += new EventHandler(act.doShowDetail);
            __button4.Click += new EventHandler(act.doSelectStock);
            // Both menu items call doDistribute. Any difference between them has to come from the
            // sender argument, since the handler is otherwise identical.
            __menuItem1.Click += new EventHandler(act.doDistribute);
            __menuItem2.Click += new EventHandler(act.doDistribute);
            this.pcmxBtn.Click += new EventHandler(act.doPcMx);
            __button5.Click += new EventHandler(act.doPtypeQuery);
        }
        #endregion

    }
}
