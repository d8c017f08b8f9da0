using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	public class BillCouponInputForm : Form {
		internal TextEdit CouponCode;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			CouponCode = GetControl<TextEdit>("CouponCode");
			Button __button1 = GetControl<Button>("__button1");
			Button __button2 = GetControl<Button>("__button2");
			BillCouponInputAction action = (BillCouponInputAction)Action;
			CouponCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEnterPress);
			__button1.Click += new System.EventHandler(action.doConfirm);
			__button2.Click += new System.EventHandler(action.doCancel);

		}
	}
}
