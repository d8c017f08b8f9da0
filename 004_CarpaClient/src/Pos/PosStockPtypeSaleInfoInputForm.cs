/*
 * Binds a POS stock and sale query form. It has a scheme panel with its grid and buttons, a start
 * and end date, and seven selector edits (stypeFullName, ktypeFullName, posFullName,
 * ptypeFullName, ptypecategory, dealFullName, etypeFullName). It also has a ph drop-down, a count
 * number editor and five radio buttons. Only the unnamed __button1 is wired, to doConfirm, so
 * every other control here is only bound to a field.
 */
namespace CarpaClient.Pos
{
	public class PosStockPtypeSaleInfoInputForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The scheme controls (schemePanel, SchemeGrid, saveAsScheme, delectScheme, showScheme,
		/// defaultScheme) repeat the set on the other input forms, but this method attaches no
		/// handler to them.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		/// <summary>
		/// stypePanel is the only HPanel field, so the other six selectors are bound without a
		/// panel handle.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit posFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
		internal Galbenia.Windows.Controls.XWSelectorEdit dealFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.DropDownEdit ph;
		internal Galbenia.Windows.Controls.NumberEdit count;
		/// <summary>
		/// The five radio buttons are looked up by their exact names rad1, rad0, radlx3, radlx0 and
		/// radlx1. Nothing in this method groups them or sets a default choice.
		/// </summary>
		internal Galbenia.Windows.Controls.RadioButton rad1;
		internal Galbenia.Windows.Controls.RadioButton rad0;
		internal Galbenia.Windows.Controls.RadioButton radlx3;
		internal Galbenia.Windows.Controls.RadioButton radlx0;
		internal Galbenia.Windows.Controls.RadioButton radlx1;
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
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			this.posFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("posFullName");
			this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
			this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
			this.dealFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealFullName");
			this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			this.ph = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ph");
			this.count = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("count");
			this.rad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad0");
			this.radlx3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radlx3");
			this.radlx0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radlx0");
			this.radlx1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radlx1");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// __button1 is kept in a local, so the Click subscription to doConfirm below is its
			// only link to the action.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			// If Action is not a PosStockPtypeSaleInfoInputAction, the cast throws
			// InvalidCastException and no handler is attached.
			PosStockPtypeSaleInfoInputAction __action__ = (PosStockPtypeSaleInfoInputAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action__.doConfirm);
		}
	}
}
