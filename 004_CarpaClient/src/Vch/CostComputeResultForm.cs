/*
 * Fetches the grid into a field and casts the form's Action to CostComputeResultAction, but
 * subscribes no events.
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

namespace CarpaClient.Vch {
	/// <summary>
	/// 成本计算结果查阅表单类。
	/// </summary>
	public class CostComputeResultForm : Form {
		internal Galbenia.Windows.Controls.XWGrid grid ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;

			// No handler is attached after this cast, yet it still throws InvalidCastException
			// when Action is of another type.
			CostComputeResultAction action = (CostComputeResultAction)this.Action ;
		}
	}
}
