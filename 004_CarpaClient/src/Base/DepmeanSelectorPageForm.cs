/*
 * Fetches the grid and one keyed button, and sends both grid row double-clicks and button clicks
 * to DepmeanSelectorPageAction.doOk.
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

namespace CarpaClient.Base {
	/// <summary>
	/// 供方选择表单类。
	/// </summary>
	public class DepmeanSelectorPageForm : Form {
		internal Galbenia.Windows.Controls.XWGrid grid ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;

			DepmeanSelectorPageAction action = (DepmeanSelectorPageAction)this.Action ;
			// Because both events share doOk, double-clicking a row and pressing the button take
			// the same path. The button stays a local.
			this.grid.RowDoubleClick += new EventHandler(action.doOk) ;
			_button.Click += new EventHandler(action.doOk) ;
		}
	}
}
