/*
 * Binds the stock age input form to a StockAgeInputAction. InitializeAction stores twenty-five
 * named controls in the partial class's fields. It then subscribes doByChange to the clicks of
 * three radio buttons, doChangeValue to the Change event of five number edits, and doConfirm to
 * the click of __button1. All lookups run before the subscriptions because the radio button and
 * number edit wiring reads those fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Utils;

namespace SelneFen.Stock
{
    public partial class StockAgeInputForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.rdoByStock = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoByStock");
            this.rdoByStype = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoByStype");
            this.rdoByCompany = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoByCompany");
            // d2 to d11 are ten NumberEdit fields, each looked up by a name equal to the field
            // name; only the even-numbered ones get a handler below.
            this.d2 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d2");
            this.d3 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d3");
            this.d4 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d4");
            this.d5 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d5");
            this.d6 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d6");
            this.d7 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d7");
            this.d8 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d8");
            this.d9 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d9");
            this.d10 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d10");
            this.d11 = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("d11");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The cast throws InvalidCastException if Action holds any type other than
            // StockAgeInputAction.
            StockAgeInputAction __action = (StockAgeInputAction)Action;
            // All three radio buttons share doByChange, so one handler serves every click on any
            // of them.
            this.rdoByStock.Click += new EventHandler(__action.doByChange);
            this.rdoByStype.Click += new EventHandler(__action.doByChange);
            this.rdoByCompany.Click += new EventHandler(__action.doByChange);
            // d2, d4, d6, d8 and d10 call doChangeValue on Change. d3, d5, d7, d9 and d11 are
            // stored but get no Change handler, so editing them calls no handler from this method.
            d2.Change += new EventHandler(__action.doChangeValue);
            d4.Change += new EventHandler(__action.doChangeValue);
            d6.Change += new EventHandler(__action.doChangeValue);
            d8.Change += new EventHandler(__action.doChangeValue);
            d10.Change += new EventHandler(__action.doChangeValue);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new EventHandler(__action.doConfirm);
        }
    }
}
