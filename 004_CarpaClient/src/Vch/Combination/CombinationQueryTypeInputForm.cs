/*
 * Connects a query-input form to its CombinationQueryTypeInputAction: InitializeAction fetches
 * each named control into an internal field, then casts the form's Action and subscribes three of
 * its handlers. Only sbillType and btnOk get handlers here; the date edits, the other selector
 * edits, the scheme panel and grid, and the remaining buttons are only stored. The fetches must
 * come before the subscriptions, which dereference sbillType and btnOk.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.Combination
{
	public class CombinationQueryTypeInputForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.bTypeLx = base.GetControl<HiddenField>("bTypeLx");
			this.flag = base.GetControl<HiddenField>("flag");
			this.lblReport = base.GetControl<Label>("lblReport");
			this.schemePanel = base.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Button>("delectScheme");
			this.showScheme = base.GetControl<SpeedButton>("showScheme");
			this.tstartData = base.GetControl<DateEdit>("tstartData");
			this.tendData = base.GetControl<DateEdit>("tendData");
			this.Hstype = base.GetControl<HPanel>("Hstype");
			this.stype = base.GetControl<XWSelectorEdit>("stype");
			this.ptype = base.GetControl<XWSelectorEdit>("ptype");
			this.btype = base.GetControl<XWSelectorEdit>("btype");
			this.dealbtype = base.GetControl<XWSelectorEdit>("dealbtype");
			this.etype = base.GetControl<XWSelectorEdit>("etype");
			this.ktype = base.GetControl<XWSelectorEdit>("ktype");
			this.atype = base.GetControl<XWSelectorEdit>("atype");
			this.dtype = base.GetControl<XWSelectorEdit>("dtype");
			// sbillType is fetched as SelectorEdit rather than XWSelectorEdit like its neighbours,
			// matching its field type below, so changing one means changing the other.
			this.sbillType = base.GetControl<SelectorEdit>("sbillType");
			this.Explain = base.GetControl<XWSelectorEdit>("Explain");
			this.Comment = base.GetControl<XWSelectorEdit>("Comment");
			this.txt = base.GetControl<Label>("txt");
			this.chkBoxpt = base.GetControl<CheckBox>("chkBoxpt");
			this.defaultScheme = base.GetControl<Button>("defaultScheme");
			this.btnOk = base.GetControl<Button>("btnOk");
			// The cast throws InvalidCastException if the Action is of another type, and in that
			// case none of the three handlers is attached.
			CombinationQueryTypeInputAction combinationQueryTypeInputAction = (CombinationQueryTypeInputAction)base.Action;
			// sbillType raises two separate events, a button click and a selection, and each is
			// routed to its own handler.
			this.sbillType.ButtonClick += combinationQueryTypeInputAction.doBillSelect;
			this.sbillType.SelectorSelected += combinationQueryTypeInputAction.doBillSelectSelected;
			// btnOk's Click goes to doConfirm; saveAsScheme, delectScheme, showScheme and
			// defaultScheme get no handler in this method.
			this.btnOk.Click += combinationQueryTypeInputAction.doConfirm;
		}

		internal HiddenField bTypeLx;

		internal HiddenField flag;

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

		internal XWSelectorEdit ptype;

		internal XWSelectorEdit btype;

		internal XWSelectorEdit dealbtype;

		internal XWSelectorEdit etype;

		internal XWSelectorEdit ktype;

		internal XWSelectorEdit atype;

		internal XWSelectorEdit dtype;

		internal SelectorEdit sbillType;

		internal XWSelectorEdit Explain;

		internal XWSelectorEdit Comment;

		internal Label txt;

		internal CheckBox chkBoxpt;

		internal Button defaultScheme;

		internal Button btnOk;
	}
}
