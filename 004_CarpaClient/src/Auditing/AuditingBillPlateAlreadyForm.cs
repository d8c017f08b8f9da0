/*
 * Wires a form holding two grids and one keyed button to AuditingBillPlateAlreadyAction. Only
 * grid1 and the button get handlers; grid4 is assigned but left unwired here.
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

namespace CarpaClient.Auditing {
	/// <summary>
	/// 必须先弹框再审核表单类。
	/// </summary>
	public class AuditingBillPlateAlreadyForm : Form {
		internal Galbenia.Windows.Controls.XWGrid grid1 ;
		internal Galbenia.Windows.Controls.XWGrid grid4 ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.grid4 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4") ;

			AuditingBillPlateAlreadyAction action = (AuditingBillPlateAlreadyAction)this.Action ;
			// doCloseTimer runs on Closing and receives a CancelEventArgs rather than plain
			// EventArgs.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doCloseTimer) ;
			// Every selection change in grid1 reruns doFormLoaded, not only the first one. Row
			// double-clicks go to doBillDouble, and __button1 goes to doInput.
			this.grid1.SelectionChanged += new EventHandler(action.doFormLoaded) ;
			this.grid1.RowDoubleClick += new EventHandler(action.doBillDouble) ;
			_button.Click += new EventHandler(action.doInput) ;
		}
	}
}
