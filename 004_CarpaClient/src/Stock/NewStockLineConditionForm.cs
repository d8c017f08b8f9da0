/*
 * Collects a condition form's three hidden values, two radio buttons, a checkbox, a drop-down and
 * an OK button into fields. Only btnOK's Click is routed, to doConfirm on a
 * NewStockLineConditionAction.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{	
	public class NewStockLineConditionForm : Form
	{
        internal HiddenField typeid;
        internal HiddenField intvalue;
        internal HiddenField intItypeId;
        internal RadioButton id0;
        internal RadioButton id1;
        internal CheckBox chkvpath;
        internal DropDownEdit itypefullname;
        internal Button btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            typeid = GetControl<HiddenField>("typeid");
            intvalue = GetControl<HiddenField>("intvalue");
            intItypeId = GetControl<HiddenField>("intItypeId");
            // id0 and id1 are fetched as two separate RadioButton controls rather than one list,
            // so no grouping between them is set up in this method.
            id0 = GetControl<RadioButton>("id0");
            id1 = GetControl<RadioButton>("id1");
            chkvpath = GetControl<CheckBox>("chkvpath");
            itypefullname = GetControl<DropDownEdit>("itypefullname");
            btnOK = GetControl<Button>("btnOK");

            NewStockLineConditionAction action = (NewStockLineConditionAction)this.Action;
            btnOK.Click += action.doConfirm;
        }
	}	
}
