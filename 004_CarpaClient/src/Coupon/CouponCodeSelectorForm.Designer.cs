using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	public class CouponCodeSelectorForm : Form {
		internal XWGrid grid;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			grid = GetControl<XWGrid>("grid");
			MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Button __button1 = GetControl<Button>("__button1");
			CouponCodeSelectorAction action = (CouponCodeSelectorAction)Action;
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoRowEnterPress);
			multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.DoCheckSelect);
			__button1.Click += new System.EventHandler(action.DoBtnOkClick);

		}
	}
}
