/*
 * Connects a detail screen to its ArApAnsiDetailAction. InitializeAction looks up named labels, a
 * grid and four buttons, then attaches grid row events and button clicks to action methods. The
 * date, name and total labels are only stored in fields and get no handlers here. Two of the
 * buttons are fetched as locals because they are needed only for wiring.
 */
using System;

using System.Windows;

using System.Windows.Controls;


using Galbenia.Windows.Controls;



namespace CarpaClient.Account

{
    public class ArApAnsiDetailForm : Form

    {

        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.Label cfullname;
        internal Galbenia.Windows.Controls.Label artotal;
        internal Galbenia.Windows.Controls.Label nartotal;
        internal Galbenia.Windows.Controls.Label aptotal;
        internal Galbenia.Windows.Controls.Label naptotal;
        internal Galbenia.Windows.Controls.Label pretotal;
        internal Galbenia.Windows.Controls.Label npretotal;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;



        protected override void InitializeAction()

        {

            /// 通过GetControl方法获取窗体元素

            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            cfullname = GetControl<Galbenia.Windows.Controls.Label>("cfullname");
            artotal = GetControl<Galbenia.Windows.Controls.Label>("artotal");
            nartotal = GetControl<Galbenia.Windows.Controls.Label>("nartotal");
            aptotal = GetControl<Galbenia.Windows.Controls.Label>("aptotal");
            naptotal = GetControl<Galbenia.Windows.Controls.Label>("naptotal");
            pretotal = GetControl<Galbenia.Windows.Controls.Label>("pretotal");
            npretotal = GetControl<Galbenia.Windows.Controls.Label>("npretotal");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // button1 and button2 have no fields. Their lookup names must match the control names
            // exactly for the lookup to find them.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnHiddenZero = GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            btnShowZero = GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException unless the attached Action is an
            // ArApAnsiDetailAction.
            ArApAnsiDetailAction action = (ArApAnsiDetailAction)this.Action;
            // doShowBill is attached twice, here to row double-click and below to button2's Click,
            // so it can receive either the grid or that button as its sender.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            button1.Click += new EventHandler(action.doQuery);
            // btnHiddenZero runs doHiddenZeroQty and btnShowZero runs doShowZeroQty, one handler
            // each for the two display modes.
            btnHiddenZero.Click += new EventHandler(action.doHiddenZeroQty);
            btnShowZero.Click += new EventHandler(action.doShowZeroQty);
            button2.Click += new EventHandler(action.doShowBill);
        }



        public ArApAnsiDetailForm()

        {

        }



    }

}
