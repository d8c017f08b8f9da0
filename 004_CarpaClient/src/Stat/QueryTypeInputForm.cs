/*
 * Binds thirty-five named controls of a query input form to fields and connects three events to
 * the form's QueryTypeInputAction. The controls include three hidden fields, six scheme controls,
 * two date editors, many selector editors, a drop-down, check boxes, labels and panels. The
 * sbillType selector's button click goes to doBillSelect, and its SelectorSelected event goes to
 * doBillSelectSelected. btnOk's Click goes to doConfirm. The same pair of bill-select handler
 * names is wired to SaleCostCxInputForm's test selector, but there on a different action type.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Stat
{
	public class QueryTypeInputForm : Form
	{
		/// <summary>
		/// InitializeAction assigns every field below from the control whose lookup string equals
		/// the field's name, including the capitalised Explain and Comment. Renaming a field alone
		/// keeps the lookup working.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField bTypeLx;
		internal Galbenia.Windows.Controls.HiddenField flag;
		internal Galbenia.Windows.Controls.HiddenField inputType;
		internal Galbenia.Windows.Controls.Label lblReport;
		/// <summary>
		/// The six scheme controls here, schemePanel, SchemeGrid, saveAsScheme, delectScheme,
		/// showScheme and defaultScheme, use the same names in InOutStockTotalInputForm and
		/// SaleCostCxInputForm. None of the three forms attaches a handler to them in
		/// InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit tstartData;
		internal Galbenia.Windows.Controls.DateEdit tendData;
		internal Galbenia.Windows.Controls.HPanel Hstype;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
		internal Galbenia.Windows.Controls.DropDownEdit ptypeproperty;
		internal Galbenia.Windows.Controls.HPanel btypeHPanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit etype;
		internal Galbenia.Windows.Controls.HPanel salesManHPanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit salesMan;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktype;
		internal Galbenia.Windows.Controls.XWSelectorEdit atype;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtype;
		/// <summary>
		/// sbillType is the only plain SelectorEdit among these fields; the other selectors are
		/// XWSelectorEdit. Apart from btnOk, it is the only field with events wired below.
		/// </summary>
		internal Galbenia.Windows.Controls.SelectorEdit sbillType;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.Label txt;
		internal Galbenia.Windows.Controls.CheckBox chkBoxpt;
		internal Galbenia.Windows.Controls.HPanel Hchkpf;
		internal Galbenia.Windows.Controls.CheckBox chkBoxpf;
		internal Galbenia.Windows.Controls.HPanel smpanel;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
			this.flag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("flag");
			this.inputType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inputType");
			this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.tstartData = this.GetControl<Galbenia.Windows.Controls.DateEdit>("tstartData");
			this.tendData = this.GetControl<Galbenia.Windows.Controls.DateEdit>("tendData");
			this.Hstype = this.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
			this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
			this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
			this.ptypeproperty = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ptypeproperty");
			this.btypeHPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("btypeHPanel");
			this.btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			this.dealbtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
			this.etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
			this.salesManHPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("salesManHPanel");
			this.salesMan = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("salesMan");
			this.ktype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktype");
			this.atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atype");
			this.dtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
			this.sbillType = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sbillType");
			this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.txt = this.GetControl<Galbenia.Windows.Controls.Label>("txt");
			this.chkBoxpt = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkBoxpt");
			this.Hchkpf = this.GetControl<Galbenia.Windows.Controls.HPanel>("Hchkpf");
			this.chkBoxpf = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkBoxpf");
			this.smpanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("smpanel");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast must succeed before any subscription. With any other Action type,
			// InvalidCastException ends the method and none of the three handlers is attached.
			QueryTypeInputAction action = (QueryTypeInputAction)this.Action;

			// ButtonClick and SelectorSelected are separate events on the same selector, so
			// doBillSelect and doBillSelectSelected each run on their own trigger.
			this.sbillType.ButtonClick += new System.EventHandler(action.doBillSelect);
			// doBillSelectSelected is bound through EventHandler<SelectorSelectedEventArgs>, so it
			// receives the selector's own argument type rather than plain EventArgs.
			this.sbillType.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
			// Here the confirm button is a stored field looked up by name.
			// InOutStockTotalInputForm and SaleCostCxInputForm instead wire doConfirm to a local
			// button fetched under "__button1".
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
