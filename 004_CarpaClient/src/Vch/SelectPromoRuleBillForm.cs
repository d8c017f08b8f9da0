/*
 * Binds a promotion rule bill selection form to its SelectPromoRuleBillAction. It fetches two
 * style drop-downs, two check box lists, six date edits, a grid and two unnamed buttons by name.
 * Most of them are kept in internal fields. Only the BillState list, the grid and the two buttons
 * are subscribed. Querying and confirming are split between the two unnamed buttons.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Vch
{
	public class SelectPromoRuleBillForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.PromoStylePtype = base.GetControl<DropDownEdit>("PromoStylePtype");
		    this.PromoStyleDiscount = base.GetControl<DropDownEdit>("PromoStyleDiscount");
		    this.BillState = base.GetControl<CheckBoxList>("BillState");
		    this.ExecState = base.GetControl<CheckBoxList>("ExecState");
		    // None of the six date edits is subscribed here; they are only stored for later
		    // access.
		    this.CreateDate1 = base.GetControl<DateEdit>("CreateDate1");
		    this.CreateDate2 = base.GetControl<DateEdit>("CreateDate2");
		    this.StartDate1 = base.GetControl<DateEdit>("StartDate1");
		    this.StartDate12 = base.GetControl<DateEdit>("StartDate12");
		    this.EndDate1 = base.GetControl<DateEdit>("EndDate1");
		    this.EndDate2 = base.GetControl<DateEdit>("EndDate2");
		    Button __button1 = base.GetControl<Button>("__button1");
		    this.grid = base.GetControl<XWGrid>("grid");
		    Button __button2 = base.GetControl<Button>("__button2");
		
			SelectPromoRuleBillAction action = (SelectPromoRuleBillAction)base.Action;
		
		    // A change in BillState's checked items calls doStateChange, while ExecState gets no
		    // handler.
		    this.BillState.Change += new EventHandler(action.doStateChange);
		    // __button1 runs doQuery.
		    __button1.Click += new EventHandler(action.doQuery);
		    // Double-clicking a grid row and clicking __button2 both call doConfirm.
		    this.grid.RowDoubleClick += new EventHandler(action.doConfirm);
		    __button2.Click += new EventHandler(action.doConfirm);
		}
		
        internal DropDownEdit PromoStylePtype;

        internal DropDownEdit PromoStyleDiscount;

        internal CheckBoxList BillState;

        internal CheckBoxList ExecState;

        internal DateEdit CreateDate1;

        internal DateEdit CreateDate2;

        internal DateEdit StartDate1;

        internal DateEdit StartDate12;

        internal DateEdit EndDate1;

        internal DateEdit EndDate2;

        internal XWGrid grid;
	}
}
