/*
 * Fetches the two text edits and btnOk by key, and sends btnOk clicks to
 * Te_BankAccount_SearchAction.doOk.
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
	/// 银行账户查询表单类。
	/// </summary>
	public class Te_BankAccount_SearchForm : Form {
		/// <summary>
		/// userCode and fullName get no handlers; they are only assigned here.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit userCode ;
		internal Galbenia.Windows.Controls.TextEdit fullName ;
		internal Galbenia.Windows.Controls.Button btnOk ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.userCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("userCode") ;
			this.fullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullName") ;
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk") ;

			Te_BankAccount_SearchAction action = (Te_BankAccount_SearchAction)this.Action ;
			// btnOk is the only control wired in this form, and the cast above must succeed for
			// that wiring to happen.
			this.btnOk.Click += new EventHandler(action.doOk) ;
		}
	}
}
