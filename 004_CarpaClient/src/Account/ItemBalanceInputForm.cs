/*
 * Binds the item balance query form by layout name: a scheme panel with its grid and buttons, the
 * selection inputs and the confirm button. User changes to the type selector and the
 * classification drop-down, the item selector's entry events, a click on the all box and the OK
 * click are all routed to one ItemBalanceInputAction. That action instance comes from base.Action.
 * A non-null action of any other type makes the cast throw InvalidCastException before any handler
 * is attached.
 */
namespace CarpaClient.Account {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class ItemBalanceInputForm : Form {
		
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal Galbenia.Windows.Controls.Button delectScheme;
		
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		
		internal Galbenia.Windows.Controls.DropDownEdit itemclassify;
		
		internal Galbenia.Windows.Controls.SelectorEdit item;
		
		internal Galbenia.Windows.Controls.SpinEdit level;
		
		internal Galbenia.Windows.Controls.CheckBox all;
		
		internal Galbenia.Windows.Controls.CheckBox noshow;
		
		internal Galbenia.Windows.Controls.Button defaultScheme;
		
		internal Galbenia.Windows.Controls.Button btnOK;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			this.itemclassify = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("itemclassify");
			this.item = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("item");
			this.level = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("level");
			this.all = this.GetControl<Galbenia.Windows.Controls.CheckBox>("all");
			this.noshow = this.GetControl<Galbenia.Windows.Controls.CheckBox>("noshow");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
			ItemBalanceInputAction action = ((ItemBalanceInputAction)(base.Action));
			// Type and classification each report their own Change to a separate handler, so the
			// action can react to either one before the user confirms.
			this.Stype.Change += new System.EventHandler(action.OnChangeStype);
			this.itemclassify.Change += new System.EventHandler(action.DoChangeClass);
			// The item selector can be filled three ways: typing and pressing Enter (doEnter), its
			// button (doSelect) and data binding (doBind). A change to how an item is chosen may
			// need all three handlers kept in step.
			this.item.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEnter);
			this.item.ButtonClick += new System.EventHandler(action.doSelect);
			this.item.DataBind += new System.EventHandler(action.doBind);
			// The all box is hooked on Click rather than a Change event, so DoCheckAll runs when
			// the user clicks it.
			this.all.Click += new System.EventHandler(action.DoCheckAll);
			this.btnOK.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
