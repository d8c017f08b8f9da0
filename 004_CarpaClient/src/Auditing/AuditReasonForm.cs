/*
 * Connects an audit-reason form to an AuditReasonAction. The form is laid out as 32 numbered rows,
 * and some rows add one or two value inputs. InitializeAction first fetches every control by its
 * layout name into the fields. It then hooks the check boxes, two number inputs and one confirm
 * button to handlers. The five hidden fields and the remaining inputs get no handler in this
 * class.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Auditing {
  public class AuditReasonForm: Form {
    /// <summary>
    /// Five hidden fields, fetched first in InitializeAction; nothing in this class reads or writes
    /// them after the lookup.
    /// </summary>
    internal HiddenField uncheckList;
    internal HiddenField billType;
    internal HiddenField view;
    internal HiddenField reasonData;
    internal HiddenField stockinout;
    /// <summary>
    /// Row fields follow one pattern: r_n is the row's panel and cb_n its check box, for n from 1
    /// to 32. Only the string passed to GetControl has to match the layout; the field name itself
    /// does not.
    /// </summary>
    internal HPanel r_1;
    internal CheckBox cb_1;
    internal HPanel r_2;
    internal CheckBox cb_2;
    internal HPanel r_3;
    internal CheckBox cb_3;
    internal HPanel r_4;
    internal CheckBox cb_4;
    internal HPanel r_5;
    internal CheckBox cb_5;
    /// <summary>
    /// Rows 5, 6, 9, 10, 11, 16, 17, 19, 21, 24, 26, 29 and 31 carry a single NumberEdit named
    /// value_n. Of these, only value_16 and value_17 get a Validate handler.
    /// </summary>
    internal NumberEdit value_5;
    internal HPanel r_6;
    internal CheckBox cb_6;
    internal NumberEdit value_6;
    internal HPanel r_7;
    internal CheckBox cb_7;
    internal HPanel r_8;
    internal CheckBox cb_8;
    internal HPanel r_9;
    internal CheckBox cb_9;
    internal NumberEdit value_9;
    internal HPanel r_10;
    internal CheckBox cb_10;
    internal NumberEdit value_10;
    internal HPanel r_11;
    internal CheckBox cb_11;
    internal NumberEdit value_11;
    internal HPanel r_12;
    internal CheckBox cb_12;
    internal HPanel r_13;
    internal CheckBox cb_13;
    /// <summary>
    /// Rows 13, 15 and 28 take their value from a DropDownEdit instead of a number input, and none
    /// of the three gets a handler in this form.
    /// </summary>
    internal DropDownEdit value_13;
    internal HPanel r_14;
    internal CheckBox cb_14;
    internal HPanel r_15;
    internal CheckBox cb_15;
    internal DropDownEdit value_15;
    internal HPanel r_16;
    internal CheckBox cb_16;
    internal NumberEdit value_16;
    internal HPanel r_17;
    internal CheckBox cb_17;
    internal NumberEdit value_17;
    internal HPanel r_18;
    internal CheckBox cb_18;
    internal HPanel r_19;
    internal CheckBox cb_19;
    internal NumberEdit value_19;
    internal HPanel r_20;
    internal CheckBox cb_20;
    /// <summary>
    /// Rows 20, 22 and 25 have two number inputs each, suffixed _1 and _2, and neither input of any
    /// pair is wired to an event.
    /// </summary>
    internal NumberEdit value_20_1;
    internal NumberEdit value_20_2;
    internal HPanel r_21;
    internal CheckBox cb_21;
    internal NumberEdit value_21;
    internal HPanel r_22;
    internal CheckBox cb_22;
    internal NumberEdit value_22_1;
    internal NumberEdit value_22_2;
    internal HPanel r_23;
    internal CheckBox cb_23;
    internal HPanel r_24;
    internal CheckBox cb_24;
    internal NumberEdit value_24;
    internal HPanel r_25;
    internal CheckBox cb_25;
    internal NumberEdit value_25_1;
    internal NumberEdit value_25_2;
    internal HPanel r_26;
    internal CheckBox cb_26;
    internal NumberEdit value_26;
    internal HPanel r_27;
    internal CheckBox cb_27;
    internal HPanel r_28;
    internal CheckBox cb_28;
    internal DropDownEdit value_28;
    internal HPanel r_29;
    internal CheckBox cb_29;
    internal NumberEdit value_29;
    internal HPanel r_30;
    internal CheckBox cb_30;
    internal HPanel r_31;
    internal CheckBox cb_31;
    internal NumberEdit value_31;
    internal HPanel r_32;
    /// <summary>
    /// Rows 1 to 4, 7, 8, 12, 14, 18, 23, 27, 30 and 32 have only a check box and no value input.
    /// </summary>
    internal CheckBox cb_32;

    /// <summary>
    /// Fills every field by name before any handler is attached, because the wiring below
    /// dereferences cb_1 to cb_32, value_16 and value_17. The lookups do not depend on one another,
    /// so their order among themselves does not matter.
    /// </summary>
    protected override void InitializeAction() {
      uncheckList = GetControl<HiddenField>("uncheckList");
  		billType = GetControl<HiddenField>("billType");
  		view = GetControl<HiddenField>("view");
  		reasonData = GetControl<HiddenField>("reasonData");
  		stockinout = GetControl<HiddenField>("stockinout");
  		// Lookups go row by row: the panel, then the check box, then any value inputs, following
  		// the field order above.
  		r_1 = GetControl<HPanel>("r_1");
  		cb_1 = GetControl<CheckBox>("cb_1");
  		r_2 = GetControl<HPanel>("r_2");
  		cb_2 = GetControl<CheckBox>("cb_2");
  		r_3 = GetControl<HPanel>("r_3");
  		cb_3 = GetControl<CheckBox>("cb_3");
  		r_4 = GetControl<HPanel>("r_4");
  		cb_4 = GetControl<CheckBox>("cb_4");
  		r_5 = GetControl<HPanel>("r_5");
  		cb_5 = GetControl<CheckBox>("cb_5");
  		value_5 = GetControl<NumberEdit>("value_5");
  		r_6 = GetControl<HPanel>("r_6");
  		cb_6 = GetControl<CheckBox>("cb_6");
  		value_6 = GetControl<NumberEdit>("value_6");
  		r_7 = GetControl<HPanel>("r_7");
  		cb_7 = GetControl<CheckBox>("cb_7");
  		r_8 = GetControl<HPanel>("r_8");
  		cb_8 = GetControl<CheckBox>("cb_8");
  		r_9 = GetControl<HPanel>("r_9");
  		cb_9 = GetControl<CheckBox>("cb_9");
  		value_9 = GetControl<NumberEdit>("value_9");
  		r_10 = GetControl<HPanel>("r_10");
  		cb_10 = GetControl<CheckBox>("cb_10");
  		value_10 = GetControl<NumberEdit>("value_10");
  		r_11 = GetControl<HPanel>("r_11");
  		cb_11 = GetControl<CheckBox>("cb_11");
  		value_11 = GetControl<NumberEdit>("value_11");
  		r_12 = GetControl<HPanel>("r_12");
  		cb_12 = GetControl<CheckBox>("cb_12");
  		r_13 = GetControl<HPanel>("r_13");
  		cb_13 = GetControl<CheckBox>("cb_13");
  		value_13 = GetControl<DropDownEdit>("value_13");
  		r_14 = GetControl<HPanel>("r_14");
  		cb_14 = GetControl<CheckBox>("cb_14");
  		r_15 = GetControl<HPanel>("r_15");
  		cb_15 = GetControl<CheckBox>("cb_15");
  		value_15 = GetControl<DropDownEdit>("value_15");
  		r_16 = GetControl<HPanel>("r_16");
  		cb_16 = GetControl<CheckBox>("cb_16");
  		value_16 = GetControl<NumberEdit>("value_16");
  		r_17 = GetControl<HPanel>("r_17");
  		cb_17 = GetControl<CheckBox>("cb_17");
  		value_17 = GetControl<NumberEdit>("value_17");
  		r_18 = GetControl<HPanel>("r_18");
  		cb_18 = GetControl<CheckBox>("cb_18");
  		r_19 = GetControl<HPanel>("r_19");
  		cb_19 = GetControl<CheckBox>("cb_19");
  		value_19 = GetControl<NumberEdit>("value_19");
  		r_20 = GetControl<HPanel>("r_20");
  		cb_20 = GetControl<CheckBox>("cb_20");
  		value_20_1 = GetControl<NumberEdit>("value_20_1");
  		value_20_2 = GetControl<NumberEdit>("value_20_2");
  		r_21 = GetControl<HPanel>("r_21");
  		cb_21 = GetControl<CheckBox>("cb_21");
  		value_21 = GetControl<NumberEdit>("value_21");
  		r_22 = GetControl<HPanel>("r_22");
  		cb_22 = GetControl<CheckBox>("cb_22");
  		value_22_1 = GetControl<NumberEdit>("value_22_1");
  		value_22_2 = GetControl<NumberEdit>("value_22_2");
  		r_23 = GetControl<HPanel>("r_23");
  		cb_23 = GetControl<CheckBox>("cb_23");
  		r_24 = GetControl<HPanel>("r_24");
  		cb_24 = GetControl<CheckBox>("cb_24");
  		value_24 = GetControl<NumberEdit>("value_24");
  		r_25 = GetControl<HPanel>("r_25");
  		cb_25 = GetControl<CheckBox>("cb_25");
  		value_25_1 = GetControl<NumberEdit>("value_25_1");
  		value_25_2 = GetControl<NumberEdit>("value_25_2");
  		r_26 = GetControl<HPanel>("r_26");
  		cb_26 = GetControl<CheckBox>("cb_26");
  		value_26 = GetControl<NumberEdit>("value_26");
  		r_27 = GetControl<HPanel>("r_27");
  		cb_27 = GetControl<CheckBox>("cb_27");
  		r_28 = GetControl<HPanel>("r_28");
  		cb_28 = GetControl<CheckBox>("cb_28");
  		value_28 = GetControl<DropDownEdit>("value_28");
  		r_29 = GetControl<HPanel>("r_29");
  		cb_29 = GetControl<CheckBox>("cb_29");
  		value_29 = GetControl<NumberEdit>("value_29");
  		r_30 = GetControl<HPanel>("r_30");
  		cb_30 = GetControl<CheckBox>("cb_30");
  		r_31 = GetControl<HPanel>("r_31");
  		cb_31 = GetControl<CheckBox>("cb_31");
  		value_31 = GetControl<NumberEdit>("value_31");
  		r_32 = GetControl<HPanel>("r_32");
  		cb_32 = GetControl<CheckBox>("cb_32");
  		// The confirm button is held only in this local, so no field lets other code reach it
  		// through the form; it is used here only to attach doConfirm.
  		Button __button1 = GetControl<Button>("__button1");


  		// Action is cast to the concrete AuditReasonAction so its handler methods can be named; an
  		// Action of another type makes the cast throw before any event is wired.
  		AuditReasonAction _action = (AuditReasonAction)Action;
  		// All 32 check boxes share doCheckBox, so the wiring passes no row number and the calls
  		// differ only in their arguments. A new row needs its own line here, or its clicks will
  		// not reach doCheckBox.
  		cb_1.Click += new EventHandler(_action.doCheckBox);
			cb_2.Click += new EventHandler(_action.doCheckBox);
			cb_3.Click += new EventHandler(_action.doCheckBox);
			cb_4.Click += new EventHandler(_action.doCheckBox);
			cb_5.Click += new EventHandler(_action.doCheckBox);
			cb_6.Click += new EventHandler(_action.doCheckBox);
			cb_7.Click += new EventHandler(_action.doCheckBox);
			cb_8.Click += new EventHandler(_action.doCheckBox);
			cb_9.Click += new EventHandler(_action.doCheckBox);
			cb_10.Click += new EventHandler(_action.doCheckBox);
			cb_11.Click += new EventHandler(_action.doCheckBox);
			cb_12.Click += new EventHandler(_action.doCheckBox);
			cb_13.Click += new EventHandler(_action.doCheckBox);
			cb_14.Click += new EventHandler(_action.doCheckBox);
			cb_15.Click += new EventHandler(_action.doCheckBox);
			cb_16.Click += new EventHandler(_action.doCheckBox);
			// Only value_16 and value_17 are checked by DoValidate; value_5 and the other number
			// inputs take input without passing through it.
			value_16.Validate += new EventHandler<ValidateEventArgs>(_action.DoValidate);
			cb_17.Click += new EventHandler(_action.doCheckBox);
			value_17.Validate += new EventHandler<ValidateEventArgs>(_action.DoValidate);
			cb_18.Click += new EventHandler(_action.doCheckBox);
			cb_19.Click += new EventHandler(_action.doCheckBox);
			cb_20.Click += new EventHandler(_action.doCheckBox);
			cb_21.Click += new EventHandler(_action.doCheckBox);
			cb_22.Click += new EventHandler(_action.doCheckBox);
			cb_23.Click += new EventHandler(_action.doCheckBox);
			cb_24.Click += new EventHandler(_action.doCheckBox);
			cb_25.Click += new EventHandler(_action.doCheckBox);
			cb_26.Click += new EventHandler(_action.doCheckBox);
			cb_27.Click += new EventHandler(_action.doCheckBox);
			cb_28.Click += new EventHandler(_action.doCheckBox);
			cb_29.Click += new EventHandler(_action.doCheckBox);
			cb_30.Click += new EventHandler(_action.doCheckBox);
			cb_31.Click += new EventHandler(_action.doCheckBox);
			cb_32.Click += new EventHandler(_action.doCheckBox);
			// doConfirm is attached last, after every row's handlers, and it is the only button
			// handler on this form.
			__button1.Click += new EventHandler(_action.doConfirm);
  	}
  }
}
