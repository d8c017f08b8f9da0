/*
 * Binds a form that holds four TabPage controls to fields and connects several of its controls to
 * ModflyAccountAction: the period button, the isfreeitem check box, eight numeric spin editors,
 * six step buttons and the save button. InitializeAction fetches fifty-six controls by string key
 * in declaration order, casts the form's Action, then attaches the handlers. All eight SpinEdit
 * controls share act.onchange, while each step button has its own handler. The text editors, the
 * other check boxes and btnClose are only stored in fields here.
 */
namespace CarpaClient.Tray
{
    using System;
    using System.Windows.Browser;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;


	public class ModflyAccountForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// cid, tname and edition are HiddenField controls, and this method attaches no handler to
		/// them.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField cid;
		/// <summary>
		/// Each TabPage field is declared ahead of the controls that follow it, and the lookups run
		/// in the same order. Adding a control means adding both a field here and a matching
		/// GetControl line in InitializeAction.
		/// </summary>
		internal global::Galbenia.Windows.Controls.TabPage tb1;
		internal global::Galbenia.Windows.Controls.HiddenField tname;
		internal global::Galbenia.Windows.Controls.HiddenField edition;
		internal global::Galbenia.Windows.Controls.TextEdit dbname;
		internal global::Galbenia.Windows.Controls.TextEdit version;
		internal global::Galbenia.Windows.Controls.TextEdit ztcode;
		internal global::Galbenia.Windows.Controls.TextEdit ztname;
		/// <summary>
		/// drpEditon and the HiddenField edition are separate controls fetched by separate keys.
		/// Nothing in this code links them, and drpEditon gets no Change handler.
		/// </summary>
		internal global::Galbenia.Windows.Controls.DropDownEdit drpEditon;
		internal global::Galbenia.Windows.Controls.TabPage tb2;
		internal global::Galbenia.Windows.Controls.TextEdit fullname;
		internal global::Galbenia.Windows.Controls.TextEdit usercode;
		internal global::Galbenia.Windows.Controls.TextEdit person;
		internal global::Galbenia.Windows.Controls.TextEdit telandaddress;
		internal global::Galbenia.Windows.Controls.TextEdit tel1;
		internal global::Galbenia.Windows.Controls.TextEdit postcode;
		internal global::Galbenia.Windows.Controls.TextEdit taxnumber;
		internal global::Galbenia.Windows.Controls.TextEdit bank;
		internal global::Galbenia.Windows.Controls.TextEdit bankandacount;
		/// <summary>
		/// comment is the only MemoEdit; every other text input on this form is a TextEdit.
		/// </summary>
		internal global::Galbenia.Windows.Controls.MemoEdit comment;
		internal global::Galbenia.Windows.Controls.TabPage tb3;
		internal global::Galbenia.Windows.Controls.TextEdit bwbcode;
		internal global::Galbenia.Windows.Controls.TextEdit bwbcodefullname;
		internal global::Galbenia.Windows.Controls.TextEdit yearname;
		internal global::Galbenia.Windows.Controls.TextEdit monthname;
		/// <summary>
		/// btnSetAcPeriod runs SetAcPeriod. The yearname and monthname editors declared just before
		/// it get no handler here.
		/// </summary>
		internal global::Galbenia.Windows.Controls.Button btnSetAcPeriod;
		internal global::Galbenia.Windows.Controls.CheckBox aloneusebsys;
		/// <summary>
		/// VpanHESUAN is a VPanel fetched into a field, and no handler is attached to it.
		/// </summary>
		internal global::Galbenia.Windows.Controls.VPanel VpanHESUAN;
		/// <summary>
		/// isfreeitem is the only check box given a Change handler, doisfreeitem. aloneusebsys,
		/// isforeigncurrency, useDouble and all eight NumberFormat boxes are only fetched.
		/// </summary>
		internal global::Galbenia.Windows.Controls.CheckBox isfreeitem;
		internal global::Galbenia.Windows.Controls.CheckBox isforeigncurrency;
		internal global::Galbenia.Windows.Controls.CheckBox useDouble;
		internal global::Galbenia.Windows.Controls.TabPage tb4;
		/// <summary>
		/// Each SpinEdit is declared beside a CheckBox named after it with NumberFormat appended,
		/// giving eight pairs from qty through translateRate. Only the SpinEdit of each pair gets a
		/// Change handler.
		/// </summary>
		internal global::Galbenia.Windows.Controls.SpinEdit qty;
		internal global::Galbenia.Windows.Controls.CheckBox qtyNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit price;
		internal global::Galbenia.Windows.Controls.CheckBox priceNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit total;
		internal global::Galbenia.Windows.Controls.CheckBox totalNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit discount;
		internal global::Galbenia.Windows.Controls.CheckBox discountNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit tax;
		internal global::Galbenia.Windows.Controls.CheckBox taxNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit exchangeRate;
		internal global::Galbenia.Windows.Controls.CheckBox exchangeRateNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit percentage;
		internal global::Galbenia.Windows.Controls.CheckBox percentageNumberFormat;
		internal global::Galbenia.Windows.Controls.SpinEdit translateRate;
		internal global::Galbenia.Windows.Controls.CheckBox translateRateNumberFormat;
		/// <summary>
		/// The six step buttons are declared in the order DownStep, UpStep1, DownStep2, UpStep3,
		/// DownStep1, UpStep2. Each runs the handler whose name swaps btn for Do, so a button's
		/// name, not its position, decides its handler.
		/// </summary>
		internal global::Galbenia.Windows.Controls.Button btnDownStep;
		internal global::Galbenia.Windows.Controls.Button btnUpStep1;
		internal global::Galbenia.Windows.Controls.Button btnDownStep2;
		internal global::Galbenia.Windows.Controls.Button btnUpStep3;
		internal global::Galbenia.Windows.Controls.Button btnDownStep1;
		internal global::Galbenia.Windows.Controls.Button btnUpStep2;
		internal global::Galbenia.Windows.Controls.Button btnSave;
		/// <summary>
		/// btnClose is a CloseButton and gets no handler in this method.
		/// </summary>
		internal global::Galbenia.Windows.Controls.CloseButton btnClose;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.cid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("cid");
			this.tb1 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb1");
			this.tname = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("tname");
			this.edition = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("edition");
			this.dbname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("dbname");
			this.version = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("version");
			this.ztcode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("ztcode");
			this.ztname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("ztname");
			this.drpEditon = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("drpEditon");
			this.tb2 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb2");
			this.fullname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("fullname");
			this.usercode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("usercode");
			this.person = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("person");
			this.telandaddress = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("telandaddress");
			this.tel1 = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("tel1");
			this.postcode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("postcode");
			this.taxnumber = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("taxnumber");
			this.bank = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("bank");
			this.bankandacount = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("bankandacount");
			this.comment = base.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("comment");
			this.tb3 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb3");
			this.bwbcode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("bwbcode");
			this.bwbcodefullname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("bwbcodefullname");
			this.yearname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("yearname");
			this.monthname = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("monthname");
			this.btnSetAcPeriod = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnSetAcPeriod");
			this.aloneusebsys = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("aloneusebsys");
			this.VpanHESUAN = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("VpanHESUAN");
			this.isfreeitem = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("isfreeitem");
			this.isforeigncurrency = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("isforeigncurrency");
			this.useDouble = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("useDouble");
			this.tb4 = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("tb4");
			this.qty = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("qty");
			this.qtyNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("qtyNumberFormat");
			this.price = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("price");
			this.priceNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("priceNumberFormat");
			this.total = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("total");
			this.totalNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("totalNumberFormat");
			this.discount = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("discount");
			this.discountNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("discountNumberFormat");
			this.tax = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("tax");
			this.taxNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("taxNumberFormat");
			this.exchangeRate = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("exchangeRate");
			this.exchangeRateNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("exchangeRateNumberFormat");
			this.percentage = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("percentage");
			this.percentageNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("percentageNumberFormat");
			this.translateRate = base.GetControl<global::Galbenia.Windows.Controls.SpinEdit>("translateRate");
			this.translateRateNumberFormat = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("translateRateNumberFormat");
			this.btnDownStep = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnDownStep");
			this.btnUpStep1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnUpStep1");
			this.btnDownStep2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnDownStep2");
			this.btnUpStep3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnUpStep3");
			this.btnDownStep1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnDownStep1");
			this.btnUpStep2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnUpStep2");
			this.btnSave = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnSave");
			this.btnClose = base.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
			// The cast throws InvalidCastException if Action is not a ModflyAccountAction. Every
			// subscription after it goes through act.
			ModflyAccountAction act = (ModflyAccountAction)base.Action;
			btnSetAcPeriod.Click += act.SetAcPeriod;
			// Each subscription here is on a different control. Reordering these lines changes
			// only the order of the subscribe calls, not which handler each control calls.
			isfreeitem.Change += act.doisfreeitem;
			// qty, price, total, discount, tax, exchangeRate, percentage and translateRate all
			// call the same act.onchange. A change in any of the eight reaches one method, which
			// can tell them apart only through its sender or arguments.
			qty.Change += act.onchange;
			price.Change += act.onchange;
			total.Change += act.onchange;
			discount.Change += act.onchange;
			tax.Change += act.onchange;
			exchangeRate.Change += act.onchange;
			percentage.Change += act.onchange;
			translateRate.Change += act.onchange;
			// Each step button has a handler of its own. For example, btnUpStep3 runs DoUpStep3
			// and btnDownStep1 runs DoDownStep1, even though btnDownStep1 is declared after
			// btnUpStep3.
			btnDownStep.Click += act.DoDownStep;
			btnUpStep1.Click += act.DoUpStep1;
			btnDownStep2.Click += act.DoDownStep2;
			btnUpStep3.Click += act.DoUpStep3;
			btnDownStep1.Click += act.DoDownStep1;
			btnUpStep2.Click += act.DoUpStep2;
			// btnSave is the last control wired. btnClose, fetched right after it, gets no handler
			// in this method.
			btnSave.Click += act.doSave;
		}
	}
}
