namespace CarpaClient.Repair
{
    public class  WxStockStatusLineForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.HiddenField startdate;

        internal Galbenia.Windows.Controls.HiddenField enddate;

        internal Galbenia.Windows.Controls.HiddenField serialdate;

        internal Galbenia.Windows.Controls.HPanel HPanel;

        internal Galbenia.Windows.Controls.TextLabel strhint;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.Button shownozero;

        internal Galbenia.Windows.Controls.Button showzero;

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enddate");
            this.serialdate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("serialdate");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.strhint = this.GetControl<Galbenia.Windows.Controls.TextLabel>("strhint");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.shownozero = this.GetControl<Galbenia.Windows.Controls.Button>("shownozero");
            this.showzero = this.GetControl<Galbenia.Windows.Controls.Button>("showzero");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button __button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            Galbenia.Windows.Controls.Button __button7 = this.GetControl<Galbenia.Windows.Controls.Button>("__button7");
            Galbenia.Windows.Controls.Button __button8 = this.GetControl<Galbenia.Windows.Controls.Button>("__button8");
             WxStockStatusLineAction __action = (WxStockStatusLineAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            this.shownozero.Click += new System.EventHandler(__action.doShowNoZero);
            this.showzero.Click += new System.EventHandler(__action.doShowZero);
            __button1.Click += new System.EventHandler(__action.doSort);
            __button2.Click += new System.EventHandler(__action.doFilter);
            __button3.Click += new System.EventHandler(__action.doShowDetail);
            __button4.Click += new System.EventHandler(__action.doSelectStock);
            __button5.Click += new System.EventHandler(__action.doDistribute);
            __button6.Click += new System.EventHandler(__action.doPcMx);
            __button7.Click += new System.EventHandler(__action.doPtypeQuery);
            __button8.Click += new System.EventHandler(__action.doQuerySerial);
        }
    }
}
