/*
 * Fetches a scheme panel and scheme grid with their buttons, a subsite selector, two
 * promotion-style drop-downs, two groups of three state checkboxes and five pairs of date editors
 * into fields. Only a few of them are then wired to the SelectSalesPromotionAction taken from the
 * base Form: the two drop-downs, the second state checkbox and the OK button. Every other control
 * is held as a field with no handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Vch{public  class SelectSalesPromotionForm : Form{
	internal Galbenia.Windows.Controls.VPanel schemePanel; 
	/// <summary>
	/// SchemeGrid is a plain DataGrid, not the XWGrid type that the other forms here use.
	/// </summary>
	internal Galbenia.Windows.Controls.DataGrid SchemeGrid; 
	internal Galbenia.Windows.Controls.Button saveAsScheme; 
	internal Galbenia.Windows.Controls.Button delectScheme; 
	internal Galbenia.Windows.Controls.SpeedButton showScheme; 
	internal Galbenia.Windows.Controls.XWSelectorEdit Subsite; 
	internal Galbenia.Windows.Controls.DropDownEdit PromoStylePtype; 
	internal Galbenia.Windows.Controls.DropDownEdit PromoStyleDiscount; 
	internal Galbenia.Windows.Controls.CheckBox State1; 
	internal Galbenia.Windows.Controls.CheckBox State2; 
	internal Galbenia.Windows.Controls.CheckBox State3; 
	internal Galbenia.Windows.Controls.HPanel zstatepanel; 
	internal Galbenia.Windows.Controls.CheckBox ZState1; 
	internal Galbenia.Windows.Controls.CheckBox ZState2; 
	internal Galbenia.Windows.Controls.CheckBox ZState3; 
	internal Galbenia.Windows.Controls.DateEdit StartDateB; 
	internal Galbenia.Windows.Controls.DateEdit StartDateE; 
	internal Galbenia.Windows.Controls.DateEdit EndDateB; 
	internal Galbenia.Windows.Controls.DateEdit EndDateE; 
	internal Galbenia.Windows.Controls.DateEdit CheckStart; 
	internal Galbenia.Windows.Controls.DateEdit CheckEnd; 
	internal Galbenia.Windows.Controls.DateEdit CheckerStart; 
	internal Galbenia.Windows.Controls.DateEdit CheckerEnddate; 
	internal Galbenia.Windows.Controls.DateEdit DeletedrStart; 
	internal Galbenia.Windows.Controls.DateEdit DeletedrEnd; 
	internal Galbenia.Windows.Controls.Button defaultScheme; 
	internal Galbenia.Windows.Controls.Button btnOk; 
	protected override void InitializeAction() 
	{
	    // These lookups must run before the subscriptions at the end, which all go through the
	    // fields set here.
	    this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
	    this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
	    this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
	    this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
	    // showScheme is a SpeedButton, unlike the Button controls next to it.
	    this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
	    this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
	    this.PromoStylePtype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PromoStylePtype");
	    this.PromoStyleDiscount = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PromoStyleDiscount");
	    this.State1 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("State1");
	    this.State2 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("State2");
	    this.State3 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("State3");
	    this.zstatepanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("zstatepanel");
	    this.ZState1 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ZState1");
	    this.ZState2 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ZState2");
	    this.ZState3 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ZState3");
	    this.StartDateB = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDateB");
	    this.StartDateE = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDateE");
	    this.EndDateB = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDateB");
	    this.EndDateE = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDateE");
	    this.CheckStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckStart");
	    this.CheckEnd = base.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckEnd");
	    this.CheckerStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerStart");
	    this.CheckerEnddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("CheckerEnddate");
	    this.DeletedrStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrStart");
	    this.DeletedrEnd = base.GetControl<Galbenia.Windows.Controls.DateEdit>("DeletedrEnd");
	    this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
	    this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
	    SelectSalesPromotionAction action = (SelectSalesPromotionAction)this.Action;
	    // Both promotion-style drop-downs share doPromotConfigChange, so a change in either runs
	    // the same code; telling them apart needs the sender argument.
	    this.PromoStylePtype.Change += new EventHandler(action.doPromotConfigChange);
	    this.PromoStyleDiscount.Change += new EventHandler(action.doPromotConfigChange);
	    // State2 is the only one of the six state checkboxes to get handlers here: one for Change
	    // and one for DataBind.
	    this.State2.Change += new EventHandler(action.doCheckChange);
	    ((EditControl)this.State2).DataBind += new EventHandler(action.onBind);
	    // The OK button confirms through doConfirm, while saveAsScheme, delectScheme, showScheme
	    // and defaultScheme have no handler in this method.
	    this.btnOk.Click += new EventHandler(action.doConfirm);
	}
}
}
