/*
 * Looks up the in/out stock total input form's controls by name: a check box, a scheme panel with
 * its grid and save, delete, show and default buttons, a date range, an HPanel, four selectors and
 * two radio buttons. Only __button1 gets a handler, passing its click to doConfirm on the cast
 * InOutStockTotalInputAction. The other controls are exposed as internal fields with no event
 * wired here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
    public class InOutStockTotalInputForm : Form
    {
        internal Galbenia.Windows.Controls.CheckBox chk;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		/// <summary>
		/// The lookup string is stypePanl, spelled as the field; the string, not the field name,
		/// selects the control.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel stypePanl;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
		internal Galbenia.Windows.Controls.XWSelectorEdit pfullname;
		internal Galbenia.Windows.Controls.XWSelectorEdit kfullname;
		internal Galbenia.Windows.Controls.XWSelectorEdit efullname;
		internal Galbenia.Windows.Controls.RadioButton dl;
		internal Galbenia.Windows.Controls.RadioButton jt;
		internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
			this.chk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanl = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanl");
			this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
			this.pfullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("pfullname");
			this.kfullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("kfullname");
			this.efullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("efullname");
			this.dl = base.GetControl<Galbenia.Windows.Controls.RadioButton>("dl");
			this.jt = base.GetControl<Galbenia.Windows.Controls.RadioButton>("jt");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is fetched last and kept only as a local, reachable afterwards only
            // through the Click handler attached below.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException if the action is of another type, so no handler
            // is wired in that case.
            InOutStockTotalInputAction action = ((InOutStockTotalInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
