/*
 * Connects a checkbox grid and three buttons to LanvatoBalanceAction. Checkbox changes,
 * BalanceAll, Confirm and the keyed button wired to doCancel each get their own handler.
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

namespace CarpaClient.Lanvato {
	/// <summary>
	/// 品牌月结提醒表单类。
	/// </summary>
	public class LanvatoBalanceForm : Form {
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.Button BalanceAll ;
		internal Galbenia.Windows.Controls.Button Confirm ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			// The checkbox column is fetched by its composite key and kept as a local. Its Change
			// event, with ColumnChangeEventArgs, goes to doCheck.
			Galbenia.Windows.Controls.CheckBoxColumn checkBoxColumn1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1") ;
			this.BalanceAll = this.GetControl<Galbenia.Windows.Controls.Button>("BalanceAll") ;
			this.Confirm = this.GetControl<Galbenia.Windows.Controls.Button>("Confirm") ;
			// __button1 is fetched last and kept as a local; it is wired to doCancel.
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;

			// The cast throws InvalidCastException unless the action is a LanvatoBalanceAction.
			LanvatoBalanceAction action = (LanvatoBalanceAction)this.Action ;
			checkBoxColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheck) ;
			// BalanceAll and Confirm run separate handlers, doBalanceAll and doConfirm.
			this.BalanceAll.Click += new EventHandler(action.doBalanceAll) ;
			this.Confirm.Click += new EventHandler(action.doConfirm) ;
			_button.Click += new EventHandler(action.doCancel) ;
		}
	}
}
