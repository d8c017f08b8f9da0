/*
 * Binds the hint form to its action. InitializeAction fetches the two labels by string key into
 * fields, casts the form's Action to AcVoucherBatchHintAction, and routes the form's Loaded and
 * Closing events to it.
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

namespace CarpaClient.AC {
	/// <summary>
	/// 自动生成凭证窗口表单类。
	/// </summary>
	public class AcVoucherBatchHintForm : Form {
		internal Galbenia.Windows.Controls.Label lHint ;
		internal Galbenia.Windows.Controls.Label leftBills ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.lHint = this.GetControl<Galbenia.Windows.Controls.Label>("lHint") ;
			this.leftBills = this.GetControl<Galbenia.Windows.Controls.Label>("leftBills") ;

			// If Action is not an AcVoucherBatchHintAction, this cast throws before either handler
			// is attached.
			AcVoucherBatchHintAction action = (AcVoucherBatchHintAction)this.Action ;
			this.Loaded += new EventHandler(action.doFormLoaded) ;
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClosing) ;
		}
	}
}
