/*
 * Fetches a unit-type drop-down, an stype selector, twenty-one price number edits and two panels
 * by name, then routes their change events to PmPriceInfoModifyAction. The unit-type drop-down has
 * its own handler, onUnitsChange, while every price edit shares doTextChanged, so a single action
 * method receives edits from all of the price fields. stype, RecpricePanel and showrefer are only
 * fetched, with no handler attached here.
 */
using System;

namespace CarpaClient.PriceInfo
{
	/// <summary>
	/// 价格表表单
	/// </summary>
	public class PmPriceInfoModifyForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// unittype's change handler is separate from the price edits', so switching the unit goes
		/// through onUnitsChange and not doTextChanged.
		/// </summary>
		internal Galbenia.Windows.Controls.DropDownEdit unittype;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		/// <summary>
		/// There are five preset buy price edits, numbered 1 to 5, and each one subscribes to
		/// doTextChanged below.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit edprebuyprice1;
		internal Galbenia.Windows.Controls.NumberEdit edprebuyprice2;
		internal Galbenia.Windows.Controls.NumberEdit edprebuyprice3;
		internal Galbenia.Windows.Controls.NumberEdit edprebuyprice4;
		internal Galbenia.Windows.Controls.NumberEdit edprebuyprice5;
		/// <summary>
		/// edtopbuyprice joins the same shared handler as the five buy prices.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit edtopbuyprice;
		/// <summary>
		/// There are ten preset sale price edits, numbered 1 to 10, all sharing doTextChanged.
		/// </summary>
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice1;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice2;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice3;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice4;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice5;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice6;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice7;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice8;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice9;
		internal Galbenia.Windows.Controls.NumberEdit edpresaleprice10;
		/// <summary>
		/// RecpricePanel is fetched as an HPanel and gets no handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel RecpricePanel;
		internal Galbenia.Windows.Controls.NumberEdit edrecprice;
		internal Galbenia.Windows.Controls.NumberEdit edretailprice;
		internal Galbenia.Windows.Controls.NumberEdit edtopsaleprice;
		internal Galbenia.Windows.Controls.NumberEdit edlowsaleprice;
		/// <summary>
		/// showrefer is likewise an HPanel fetched without any handler.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel showrefer;
		internal Galbenia.Windows.Controls.NumberEdit edreferprice;

		/// <summary>
		/// The method runs all lookups and then all subscriptions. The cast of Action to
		/// PmPriceInfoModifyAction is repeated on every subscription line, so an Action of any
		/// other type fails at the first cast.
		/// </summary>
		protected override void InitializeAction()
        {
            // All lookups run before any subscription because the += lines below dereference these
            // fields.
            unittype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unittype");
            stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            edprebuyprice1 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice1");
            edprebuyprice2 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice2");
            edprebuyprice3 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice3");
            edprebuyprice4 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice4");
            edprebuyprice5 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice5");
            edtopbuyprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtopbuyprice");
            edpresaleprice1 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice1");
            edpresaleprice2 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice2");
            edpresaleprice3 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice3");
            edpresaleprice4 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice4");
            edpresaleprice5 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice5");
            edpresaleprice6 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice6");
            edpresaleprice7 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice7");
            edpresaleprice8 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice8");
            edpresaleprice9 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice9");
            edpresaleprice10 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice10");
            RecpricePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("RecpricePanel");
            edrecprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edrecprice");
            edretailprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edretailprice");
            edtopsaleprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edtopsaleprice");
            edlowsaleprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edlowsaleprice");
            showrefer = this.GetControl<Galbenia.Windows.Controls.HPanel>("showrefer");
            edreferprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edreferprice");

            // Adding a price field takes a field, a lookup and a subscription line. If the
            // subscription is left out, the action never sees changes to that edit.
            unittype.Change += new EventHandler(((PmPriceInfoModifyAction)Action).onUnitsChange);
            // Each of the 21 price edits below wraps the same doTextChanged in a new EventHandler,
            // so a change to any one of them runs that single method.
            edprebuyprice1.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edprebuyprice2.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edprebuyprice3.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edprebuyprice4.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edprebuyprice5.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edtopbuyprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            // The sale prices 1 to 10 follow, each routed to doTextChanged like the buy prices.
            edpresaleprice1.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice2.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice3.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice4.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice5.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice6.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice7.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice8.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice9.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edpresaleprice10.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            // edrecprice, edretailprice, edtopsaleprice, edlowsaleprice and edreferprice close the
            // list and also share doTextChanged.
            edrecprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edretailprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edtopsaleprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edlowsaleprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
            edreferprice.Change += new EventHandler(((PmPriceInfoModifyAction)Action).doTextChanged);
        }
    }
}
