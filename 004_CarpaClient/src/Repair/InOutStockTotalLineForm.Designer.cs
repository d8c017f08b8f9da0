using SelneFen.Repair;
namespace CarpaClient.Repair
{
    public class  InOutStockTotalLineForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.HiddenField showsumInfo;

        internal Galbenia.Windows.Controls.HPanel HPanel;

        internal Galbenia.Windows.Controls.TextLabel startdate;

        internal Galbenia.Windows.Controls.TextLabel enddate;

        internal Galbenia.Windows.Controls.TextLabel kfullname;

        internal Galbenia.Windows.Controls.TextLabel selectPtype;

        internal Galbenia.Windows.Controls.TextLabel efullname;

        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.showsumInfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("showsumInfo");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("enddate");
            this.kfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("kfullname");
            this.selectPtype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("selectPtype");
            this.efullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("efullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
             InOutStockTotalLineAction __action = (InOutStockTotalLineAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(__action.doGridPagerRefresh);
            __button2.Click += new System.EventHandler(__action.doFilter);
            __button3.Click += new System.EventHandler(__action.doConfig);
            __button4.Click += new System.EventHandler(__action.doShowDetail);
        }
    }
}
