/*
 * Binds an input form to PriceProtectInputAction. The form has a scheme panel and grid, date range
 * editors, four selector editors, a checkbox and two radio buttons. The only hooks are the form's
 * Loaded event, each radio button's Click and DataBind, and an unnamed button's Click. The scheme
 * buttons and SchemeGrid are kept as fields but get no handler here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceProtect
{
	public class PriceProtectInputForm : Form
	{
		internal HiddenField btypeall1;
		internal HiddenField btypeall2;
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		/// <summary>
		/// saveAsScheme, delectScheme, showScheme and defaultScheme are all stored as fields with
		/// no handler attached in this method.
		/// </summary>
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal XWSelectorEdit stypeFullName;
		internal XWSelectorEdit kbtype;
		internal XWSelectorEdit gbtype;
		internal XWSelectorEdit etypeFullName;
		internal CheckBox zt;
		internal RadioButton getProtect;
		internal RadioButton queryProtect;
		internal Button defaultScheme;
		protected override void InitializeAction()
		{
			this.btypeall1 = (base.GetControl<HiddenField>("btypeall1"));
			this.btypeall2 = (base.GetControl<HiddenField>("btypeall2"));
			this.schemePanel = (base.GetControl<VPanel>("schemePanel"));
			this.SchemeGrid = (base.GetControl<DataGrid>("SchemeGrid"));
			this.saveAsScheme = (base.GetControl<Button>("saveAsScheme"));
			this.delectScheme = (base.GetControl<Button>("delectScheme"));
			this.showScheme = (base.GetControl<SpeedButton>("showScheme"));
			this.startdate = (base.GetControl<DateEdit>("startdate"));
			this.enddate = (base.GetControl<DateEdit>("enddate"));
			this.stypeFullName = (base.GetControl<XWSelectorEdit>("stypeFullName"));
			this.kbtype = (base.GetControl<XWSelectorEdit>("kbtype"));
			this.gbtype = (base.GetControl<XWSelectorEdit>("gbtype"));
			this.etypeFullName = (base.GetControl<XWSelectorEdit>("etypeFullName"));
			this.zt = (base.GetControl<CheckBox>("zt"));
			this.getProtect = (base.GetControl<RadioButton>("getProtect"));
			this.queryProtect = (base.GetControl<RadioButton>("queryProtect"));
			this.defaultScheme = (base.GetControl<Button>("defaultScheme"));
			Button button = base.GetControl<Button>("__button1");
			PriceProtectInputAction action = (PriceProtectInputAction)base.Action;
			this.Loaded += new System.EventHandler(action.doLoaded);
			this.getProtect.Click += new System.EventHandler(action.dogetProtect);
			// Both radio buttons send DataBind to the same doDataBind handler, while their clicks
			// go to separate methods, dogetProtect and doqueryProtect.
			this.getProtect.DataBind += new System.EventHandler(action.doDataBind);
			this.queryProtect.Click += new System.EventHandler(action.doqueryProtect);
			this.queryProtect.DataBind += new System.EventHandler(action.doDataBind);
			button.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
