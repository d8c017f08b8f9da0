/*
 * Resolves ten named controls into internal fields and binds only the confirm button's Click to
 * WxBxInputAction.doConfirm. The scheme panel, scheme grid, scheme buttons, and the date, selector
 * and text editors get no handlers here. For them, this method only stores the looked-up
 * instances.
 */
using CarpaClient.Repair;
using System;
namespace SelneFen.Repair
{
	public class WxBxInputForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.VPanel schemePanel;
	    internal  Galbenia.Windows.Controls.DataGrid SchemeGrid;
	    internal  Galbenia.Windows.Controls.Button saveAsScheme;
	    internal  Galbenia.Windows.Controls.Button delectScheme;
	    internal  Galbenia.Windows.Controls.SpeedButton showScheme;
	    internal  Galbenia.Windows.Controls.DateEdit startdate;
	    internal  Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
	    internal  Galbenia.Windows.Controls.TextEdit serial;
	    internal  Galbenia.Windows.Controls.Button defaultScheme;
	    internal  Galbenia.Windows.Controls.Button confirm;
	/// <summary>
	/// Each field stays null until this method runs, because this is the only place in this form
	/// that assigns them.
	/// </summary>
	protected override void InitializeAction()
	{
		this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
		this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
		this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
		this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
		this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
		this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
		this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
		this.serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
		this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
		this.confirm = base.GetControl<Galbenia.Windows.Controls.Button>("confirm");
		
		WxBxInputAction action = (WxBxInputAction)this.Action;
		// confirm is set above, and the lookup has to come first because subscribing through a
		// null field throws NullReferenceException.
		confirm.Click += action.doConfirm;
	}
	}
}
