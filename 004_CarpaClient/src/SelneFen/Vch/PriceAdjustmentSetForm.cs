/*
 * Lays out a settings dialog of many dropdown and number editors, fetched by name into internal
 * fields, and binds one confirm button to PriceAdjustmentSetAction.doConfirm. The editors come in
 * three parallel groups, Quote, Discount and Tax, each with a price-style dropdown, a flag
 * dropdown, a NumberEdit value and a float dropdown, followed by the price-control dropdowns. Only
 * btnConfirm gets a handler here, so none of the editors triggers the action through this method
 * when it is edited.
 */
using System;
using CarpaClient.Vch;
namespace SelneFen.Vch
{
	public class PriceAdjustmentSetForm :   Galbenia.Windows.Controls.Form
	{
	    /// <summary>
	    /// lbPriceStyle and the other lb-prefixed members are declared as DropDownEdit, not Label,
	    /// so they are editors like the rest.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.DropDownEdit lbPriceStyle;
	    internal  Galbenia.Windows.Controls.DropDownEdit PriceStyle;
	    internal  Galbenia.Windows.Controls.DropDownEdit lbQuote;
	    internal  Galbenia.Windows.Controls.DropDownEdit QuotePriceStyle;
	    internal  Galbenia.Windows.Controls.DropDownEdit QuoteFlag;
	    /// <summary>
	    /// QuoteValues, DiscountValues and TaxValues are the only NumberEdit members; every other
	    /// editor in the groups is a DropDownEdit.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.NumberEdit QuoteValues;
	    internal  Galbenia.Windows.Controls.DropDownEdit QuoteFloat;
	    /// <summary>
	    /// The Quote group is followed by klSpacer and klPanel, and the Discount group by slSpacer
	    /// and slPanel; the Tax group has neither.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.VSpacer klSpacer;
	    internal  Galbenia.Windows.Controls.VPanel klPanel;
	    internal  Galbenia.Windows.Controls.DropDownEdit lbDiscount;
	    internal  Galbenia.Windows.Controls.DropDownEdit DiscountPriceStyle;
	    internal  Galbenia.Windows.Controls.DropDownEdit DiscountFlag;
	    internal  Galbenia.Windows.Controls.NumberEdit DiscountValues;
	    internal  Galbenia.Windows.Controls.DropDownEdit DiscountFloat;
	    internal  Galbenia.Windows.Controls.VSpacer slSpacer;
	    internal  Galbenia.Windows.Controls.VPanel slPanel;
	    internal  Galbenia.Windows.Controls.DropDownEdit lbTax;
	    internal  Galbenia.Windows.Controls.DropDownEdit TaxPriceStyle;
	    internal  Galbenia.Windows.Controls.DropDownEdit TaxFlag;
	    internal  Galbenia.Windows.Controls.NumberEdit TaxValues;
	    internal  Galbenia.Windows.Controls.DropDownEdit TaxFloat;
	    internal  Galbenia.Windows.Controls.DropDownEdit lbPriceControl;
	    internal  Galbenia.Windows.Controls.DropDownEdit PriceControlStyle;
	    internal  Galbenia.Windows.Controls.Button btnConfirm;
	/// <summary>
	/// Fields are assigned in the order they are declared, one GetControl call each, so a new
	/// editor needs both a field and a matching lookup using the same name string.
	/// </summary>
	protected override void InitializeAction()
	{
		this.lbPriceStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lbPriceStyle");
		this.PriceStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceStyle");
		this.lbQuote = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lbQuote");
		this.QuotePriceStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("QuotePriceStyle");
		this.QuoteFlag = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("QuoteFlag");
		this.QuoteValues = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("QuoteValues");
		this.QuoteFloat = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("QuoteFloat");
		this.klSpacer = base.GetControl<Galbenia.Windows.Controls.VSpacer>("klSpacer");
		this.klPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("klPanel");
		this.lbDiscount = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lbDiscount");
		this.DiscountPriceStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DiscountPriceStyle");
		this.DiscountFlag = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DiscountFlag");
		this.DiscountValues = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("DiscountValues");
		this.DiscountFloat = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DiscountFloat");
		this.slSpacer = base.GetControl<Galbenia.Windows.Controls.VSpacer>("slSpacer");
		this.slPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("slPanel");
		this.lbTax = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lbTax");
		this.TaxPriceStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TaxPriceStyle");
		this.TaxFlag = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TaxFlag");
		this.TaxValues = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("TaxValues");
		this.TaxFloat = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("TaxFloat");
		this.lbPriceControl = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("lbPriceControl");
		this.PriceControlStyle = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceControlStyle");
		this.btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
		
		PriceAdjustmentSetAction action = (PriceAdjustmentSetAction)this.Action;
		// The other 23 controls are only looked up; this line is the sole event binding in the
		// form.
		btnConfirm.Click += action.doConfirm;
	}
	}
}
