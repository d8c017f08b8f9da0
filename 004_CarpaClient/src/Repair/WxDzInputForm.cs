/*
 * Looks up the repair-grade input form's controls by name: a scheme panel with its grid and save,
 * delete, show and default buttons, a date range, a selector with its own panel, and three check
 * boxes. Only the unnamed __button1 gets a handler here, sending its click to doConfirm on the
 * cast WxDzInputAction; the other controls are exposed as internal fields with no event wired in
 * this class.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    
    
    /// <summary>
    /// 维修档次录入
    /// </summary>
    public class WxDzInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.CheckBox xs;
        internal Galbenia.Windows.Controls.CheckBox xt;
        internal Galbenia.Windows.Controls.CheckBox xh;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
			// Each field is filled from the control whose name string equals the field name,
			// including the spelling delectScheme.
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.xs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xs");
			this.xt = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xt");
			this.xh = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xh");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
 			// __button1 is only a local, so after this method it can't be reached through a field;
 			// its Click handler is its sole link to the action.
 			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            WxDzInputAction action = ((WxDzInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
