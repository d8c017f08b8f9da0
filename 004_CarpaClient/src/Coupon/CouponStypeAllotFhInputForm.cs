/*
 * Binds a coupon query form laid out like the other input forms in this set: a scheme panel with
 * its grid and buttons, a start and end date, and two stype selectors, stypeOut and stypeIn, each
 * with its own HPanel field. Only the unnamed __button1 is wired, to doConfirm. The scheme buttons
 * get no subscription here.
 */
namespace CarpaClient.Coupon
{
	public class CouponStypeAllotFhInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		/// <summary>
		/// stypePanelout and stypePanelin are bound separately from the selectors stypeOut and
		/// stypeIn, so each panel and each selector is its own handle.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel stypePanelout;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeOut;
		internal Galbenia.Windows.Controls.HPanel stypePanelin;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeIn;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanelout = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanelout");
			this.stypeOut = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeOut");
			this.stypePanelin = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanelin");
			this.stypeIn = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeIn");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// __button1 is a local, so after this method its only link to the action is the Click
			// subscription to doConfirm.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			// The cast throws InvalidCastException if Action is not a
			// CouponStypeAllotFhInputAction, before the button is wired.
			CouponStypeAllotFhInputAction __action__ = (CouponStypeAllotFhInputAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action__.doConfirm);
		}
	}
}
