/*
 * Wires this selector form. The filter box, grid and two keyed buttons are fetched, then filter,
 * row Enter, double-click and confirm events go to CouponSelectorAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa;
using Carpa.Silverlight.Framework;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	/// <summary>
	/// 优惠券选择表单类。
	/// </summary>
	public class CouponSelectorForm : Form {
		/// <summary>
		/// The field and its key are both spelled Filter with a capital F, unlike the lower-case
		/// filter in other forms.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit Filter ;
		internal Galbenia.Windows.Controls.XWGrid grid ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.Filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Filter") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;

			CouponSelectorAction action = (CouponSelectorAction)this.Action ;
			// Enter in Filter and a click on __button1 both run doFilter.
			this.Filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter) ;
			_button.Click += new EventHandler(action.doFilter) ;
			// Row Enter, row double-click and __button2 go to three distinct handlers:
			// doRowEnterPress, doRowDoubleClick and doConfirm. RowEnterPress carries a
			// CancelEventArgs.
			this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress) ;
			this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick) ;
			_button1.Click += new EventHandler(action.doConfirm) ;
		}
	}
}
