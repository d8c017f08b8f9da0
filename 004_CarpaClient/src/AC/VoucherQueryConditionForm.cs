/*
 * Connects a voucher query condition form to a VoucherQueryConditionAction. InitializeAction first
 * looks up every named control and keeps it in a field, then casts base.Action and subscribes the
 * action's handlers. The field assignments must come first because the subscriptions dereference
 * those fields. Two range inputs are paired with radio buttons: rdoTime with dropForm and dropTo,
 * and rdoDate with startDate and endDate, each radio button having its own click handler. Most of
 * the other controls get no handler in this class and are only exposed as internal fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;
using Carpa.Silverlight;

namespace CarpaClient.AC
{
    public class VoucherQueryConditionForm : Form
    {
		/// <summary>
		/// Internal, so code in the same assembly can reach it, but no handler is attached to it in
		/// this class.
		/// </summary>
		internal HiddenField stypeisvisible;
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit stypeid;
		internal DropDownEdit Fyear;
		internal RadioButton rdoTime;
		internal DropDownEdit dropForm;
		internal DropDownEdit dropTo;
		internal RadioButton rdoDate;
		internal DateEdit startDate;
		internal DateEdit endDate;
		internal XWSelectorEdit cid;
		internal XWSelectorEdit VoucherType;
		internal TextEdit txtsummary;
		internal XWSelectorEdit accFullName;
		internal NumberEdit txtFrom;
		internal NumberEdit txtTo;
		/// <summary>
		/// Four amount fields in two groups, each group with its own debit-or-credit drop-down and
		/// and-or drop-down; none of these controls gets a handler here.
		/// </summary>
		internal DropDownEdit dropDebitOrCreditA;
		internal NumberEdit txtoriginalA;
		internal DropDownEdit dropAndOrA;
		internal NumberEdit txtoriginalB;
		internal DropDownEdit dropDebitOrCreditB;
		internal NumberEdit txtoriginalC;
		internal DropDownEdit dropAndOrB;
		internal NumberEdit txtoriginalD;
		/// <summary>
		/// Status and type radio buttons; unlike rdoTime and rdoDate they get no click handler in
		/// this class.
		/// </summary>
		internal RadioButton rdoUnCheck;
		internal RadioButton rdoChecked;
		internal RadioButton rdoCheckAll;
		internal RadioButton rdoUnPostAccount;
		internal RadioButton rdoPostAccount;
		internal RadioButton rdoPostAll;
		internal RadioButton rdoVoucherType;
		internal RadioButton rdoBillType;
		internal XWGrid OrderListGrid;
		internal Button btnTop;
		internal Button btnDown;
		internal VPanel SelectorList;
		/// <summary>
		/// Selector edits with no handler attached here, unlike stypeid, cid and the other wired
		/// selectors.
		/// </summary>
		internal XWSelectorEdit stype1;
		internal XWSelectorEdit SDepartment;
		internal XWSelectorEdit SStaf;
		internal XWSelectorEdit Scustomerc;
		internal XWSelectorEdit Assist05;
		internal XWSelectorEdit Assist06;
		internal XWSelectorEdit Assist07;
		internal XWSelectorEdit Assist08;
		internal XWSelectorEdit Assist09;
		internal Button defaultScheme;
		internal Button btnOk;

		public VoucherQueryConditionForm()
		{
		}

		protected override void InitializeAction()
		{
			stypeisvisible = GetControl<HiddenField>("stypeisvisible");
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			stypeid = GetControl<XWSelectorEdit>("stypeid");
			Fyear = GetControl<DropDownEdit>("Fyear");
			rdoTime = GetControl<RadioButton>("rdoTime");
			dropForm = GetControl<DropDownEdit>("dropForm");
			dropTo = GetControl<DropDownEdit>("dropTo");
			rdoDate = GetControl<RadioButton>("rdoDate");
			startDate = GetControl<DateEdit>("startDate");
			endDate = GetControl<DateEdit>("endDate");
			cid = GetControl<XWSelectorEdit>("cid");
			VoucherType = GetControl<XWSelectorEdit>("VoucherType");
			txtsummary = GetControl<TextEdit>("txtsummary");
			accFullName = GetControl<XWSelectorEdit>("accFullName");
			txtFrom = GetControl<NumberEdit>("txtFrom");
			txtTo = GetControl<NumberEdit>("txtTo");
			dropDebitOrCreditA = GetControl<DropDownEdit>("dropDebitOrCreditA");
			txtoriginalA = GetControl<NumberEdit>("txtoriginalA");
			dropAndOrA = GetControl<DropDownEdit>("dropAndOrA");
			txtoriginalB = GetControl<NumberEdit>("txtoriginalB");
			dropDebitOrCreditB = GetControl<DropDownEdit>("dropDebitOrCreditB");
			txtoriginalC = GetControl<NumberEdit>("txtoriginalC");
			dropAndOrB = GetControl<DropDownEdit>("dropAndOrB");
			txtoriginalD = GetControl<NumberEdit>("txtoriginalD");
			rdoUnCheck = GetControl<RadioButton>("rdoUnCheck");
			rdoChecked = GetControl<RadioButton>("rdoChecked");
			rdoCheckAll = GetControl<RadioButton>("rdoCheckAll");
			rdoUnPostAccount = GetControl<RadioButton>("rdoUnPostAccount");
			rdoPostAccount = GetControl<RadioButton>("rdoPostAccount");
			rdoPostAll = GetControl<RadioButton>("rdoPostAll");
			rdoVoucherType = GetControl<RadioButton>("rdoVoucherType");
			rdoBillType = GetControl<RadioButton>("rdoBillType");
			OrderListGrid = GetControl<XWGrid>("OrderListGrid");
			// The grid's drop-down column has no field. It is looked up by name only so that its
			// Change event can be wired to editchange below.
			DropDownColumn orderColumn = GetControl<DropDownColumn>("__卍OrderListGrid卍dropDownColumn1");
			btnTop = GetControl<Button>("btnTop");
			btnDown = GetControl<Button>("btnDown");
			SelectorList = GetControl<VPanel>("SelectorList");
			stype1 = GetControl<XWSelectorEdit>("stype1");
			SDepartment = GetControl<XWSelectorEdit>("SDepartment");
			SStaf = GetControl<XWSelectorEdit>("SStaf");
			Scustomerc = GetControl<XWSelectorEdit>("Scustomerc");
			Assist05 = GetControl<XWSelectorEdit>("Assist05");
			Assist06 = GetControl<XWSelectorEdit>("Assist06");
			Assist07 = GetControl<XWSelectorEdit>("Assist07");
			Assist08 = GetControl<XWSelectorEdit>("Assist08");
			Assist09 = GetControl<XWSelectorEdit>("Assist09");
			defaultScheme = GetControl<Button>("defaultScheme");
			btnOk = GetControl<Button>("btnOk");

			// The cast requires base.Action to be a VoucherQueryConditionAction; any other type
			// makes it throw InvalidCastException before any handler is attached.
			var action = (VoucherQueryConditionAction)base.Action;
			stypeid.Change += action.doStypeChange;
			Fyear.Change += action.doFyearChange;
			rdoTime.Click += action.rdoQCheck;
			dropForm.Change += action.doQStarChange;
			dropTo.Change += action.doQEndChange;
			rdoDate.Click += action.rdoDCheck;
			// Both date edits share doDateChange, so a change to either end of the date range
			// takes the same path.
			startDate.Change += action.doDateChange;
			endDate.Change += action.doDateChange;
			// OrderListGrid edits reach the action twice: through CellBeginEdit on the grid and
			// through Change on its drop-down column.
			OrderListGrid.CellBeginEdit += action.doCellBeginEdit;
			orderColumn.Change += action.editchange;
			btnTop.Click += action.doLineTop;
			btnDown.Click += action.doLineDown;
			// Only btnOk is wired among the buttons below the grid; saveAsScheme, delectScheme,
			// showScheme and defaultScheme are fetched but get no handler in this class.
			btnOk.Click += action.doConfirm;
		}
    }
}
