/*
 * Binds a large set of named layout controls to typed fields, including hidden fields, date edits,
 * selector editors, check boxes, panels and scheme buttons. It then connects three events to
 * QueryTypeDraftInputAction: two on the sbillType selector and one on btnOk. Every control is
 * fetched before the cast and the subscriptions, so the handlers attach only to controls that have
 * already been found.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class QueryTypeDraftInputForm : Form
    {
		internal HiddenField bTypeLx;
		internal HiddenField flag;
		internal HiddenField inputType;
		internal Label lblReport;
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit tstartData;
		internal DateEdit tendData;
		internal HPanel Hstype;
		internal XWSelectorEdit stype;
		internal XWSelectorEdit ptypecategory;
		internal XWSelectorEdit ptype;
		internal DropDownEdit ptypeproperty;
		internal HPanel btypeHPanel;
		internal XWSelectorEdit btype;
		internal XWSelectorEdit dealbtype;
		internal XWSelectorEdit etype;
		internal HPanel salesManHPanel;
		internal XWSelectorEdit salesMan;
		internal XWSelectorEdit ktype;
		internal XWSelectorEdit atype;
		internal XWSelectorEdit dtype;
		internal SelectorEdit sbillType;
		internal XWSelectorEdit Explain;
		internal XWSelectorEdit Comment;
		internal Label txt;
		internal CheckBox chkBoxpt;
		internal HPanel Hchkpf;
		internal CheckBox chkBoxpf;
		internal HPanel smpanel;
		internal Button defaultScheme;
		internal Button btnOk;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// bTypeLx, flag and inputType are hidden fields that hold values not shown on the
			// form.
			bTypeLx = GetControl<HiddenField>("bTypeLx");
			flag = GetControl<HiddenField>("flag");
			inputType = GetControl<HiddenField>("inputType");
			lblReport = GetControl<Label>("lblReport");
			// schemePanel, SchemeGrid and the scheme buttons are bound to fields here, but none of
			// their events is wired in this method.
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			tstartData = GetControl<DateEdit>("tstartData");
			tendData = GetControl<DateEdit>("tendData");
			Hstype = GetControl<HPanel>("Hstype");
			stype = GetControl<XWSelectorEdit>("stype");
			ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
			ptype = GetControl<XWSelectorEdit>("ptype");
			ptypeproperty = GetControl<DropDownEdit>("ptypeproperty");
			btypeHPanel = GetControl<HPanel>("btypeHPanel");
			btype = GetControl<XWSelectorEdit>("btype");
			dealbtype = GetControl<XWSelectorEdit>("dealbtype");
			etype = GetControl<XWSelectorEdit>("etype");
			salesManHPanel = GetControl<HPanel>("salesManHPanel");
			salesMan = GetControl<XWSelectorEdit>("salesMan");
			ktype = GetControl<XWSelectorEdit>("ktype");
			atype = GetControl<XWSelectorEdit>("atype");
			dtype = GetControl<XWSelectorEdit>("dtype");
			sbillType = GetControl<SelectorEdit>("sbillType");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
			txt = GetControl<Label>("txt");
			chkBoxpt = GetControl<CheckBox>("chkBoxpt");
			Hchkpf = GetControl<HPanel>("Hchkpf");
			chkBoxpf = GetControl<CheckBox>("chkBoxpf");
			smpanel = GetControl<HPanel>("smpanel");
			defaultScheme = GetControl<Button>("defaultScheme");
			btnOk = GetControl<Button>("btnOk");
			// The cast throws InvalidCastException if base.Action is of another type, which leaves
			// the three handlers below unattached.
			var Action = (QueryTypeDraftInputAction)base.Action;
			// sbillType raises two separate events, ButtonClick and SelectorSelected, and each is
			// routed to its own handler, so both subscriptions are needed for both events to reach
			// the action.
			sbillType.ButtonClick += Action.doBillSelect;
			sbillType.SelectorSelected += Action.doBillSelectSelected;
			// btnOk is the only button in this form given a Click handler, and it runs doConfirm.
			btnOk.Click += Action.doConfirm;
		}
    }
}
