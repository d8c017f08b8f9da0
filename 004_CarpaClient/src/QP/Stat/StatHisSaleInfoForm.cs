/*
 * Looks up the history-sale query form's date range, three selectors, check box, grid and two
 * unnamed buttons by name into fields or locals, then routes the form's Loaded event, the query
 * button, grid double-click and row hover, and the second button to handlers on the cast
 * StatHisSaleInfoAction. The grid's row double-click and the second button share doShowBill, so
 * both run the same handler.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 历史销售查询
    /// </summary>
    public class StatHisSaleInfoForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField btypeid;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.CheckBox chk;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.btypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.chk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
            // The two unnamed buttons stay locals; once their Click handlers are attached below,
            // nothing else in this class refers to them.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The explicit cast throws InvalidCastException if the form's action is of another
            // type, so in that case no handler gets wired.
            StatHisSaleInfoAction action = ((StatHisSaleInfoAction)(this.Action));
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            __button1.Click += new System.EventHandler(action.doQuery);
            // Double-clicking a row and pressing __button2 both go to doShowBill.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
