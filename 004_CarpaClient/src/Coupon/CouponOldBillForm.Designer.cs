using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	public class CouponOldBillForm : Form {
		internal DateEdit StartDate;
		internal DateEdit EndDate;
		internal XWSelectorEdit Stype;
		internal DropDownEdit Currency;
		internal XWSelectorEdit DealBTypeID;
		internal XWSelectorEdit BTypeID;
		internal XWSelectorEdit ETypeId;
		internal XWSelectorEdit Marker;
		internal XWSelectorEdit Coupon;
		internal XWSelectorEdit OutKTypeId;
		internal Button btnSearch;
		internal XWGrid indexGrid;
		internal XWGrid detailsGrid;
		internal Button btnConfirm;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			StartDate = GetControl<DateEdit>("StartDate");
			EndDate = GetControl<DateEdit>("EndDate");
			Stype = GetControl<XWSelectorEdit>("Stype");
			Currency = GetControl<DropDownEdit>("Currency");
			DealBTypeID = GetControl<XWSelectorEdit>("DealBTypeID");
			BTypeID = GetControl<XWSelectorEdit>("BTypeID");
			ETypeId = GetControl<XWSelectorEdit>("ETypeId");
			Marker = GetControl<XWSelectorEdit>("Marker");
			Coupon = GetControl<XWSelectorEdit>("Coupon");
			OutKTypeId = GetControl<XWSelectorEdit>("OutKTypeId");
			btnSearch = GetControl<Button>("btnSearch");
			indexGrid = GetControl<XWGrid>("indexGrid");
			MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍indexGrid卍multiSelectColumn1");
			detailsGrid = GetControl<XWGrid>("detailsGrid");
			btnConfirm = GetControl<Button>("btnConfirm");
			CouponOldBillAction action = (CouponOldBillAction)Action;
			Loaded += new System.EventHandler(action.doLoaded);
			btnSearch.Click += new System.EventHandler(action.doSearch);
			indexGrid.SelectionChanged += new System.EventHandler(action.doIndexSelectChanged);
			indexGrid.AfterDataBind += new System.EventHandler(action.OnIndexSelectAll);
			multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doIndexChecked);
			detailsGrid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			btnConfirm.Click += new System.EventHandler(action.doConfirm);

		}
	}
}
