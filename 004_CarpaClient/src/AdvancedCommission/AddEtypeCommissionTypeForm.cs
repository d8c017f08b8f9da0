/*
 * Sets up this entry form. Its four edit controls and the OK button are fetched by key into
 * fields, and only btnOk gets a handler, which sends its Click to
 * AddEtypeCommissionTypeAction.doConfirm.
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

namespace CarpaClient.AdvancedCommission {
	/// <summary>
	/// 添加提成类型表单类。
	/// </summary>
	public class AddEtypeCommissionTypeForm : Form {
		internal Galbenia.Windows.Controls.TextEdit fullname ;
		internal Galbenia.Windows.Controls.TextEdit parname ;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeid ;
		internal Galbenia.Windows.Controls.TextEdit showetypeid ;
		internal Galbenia.Windows.Controls.Button btnOk ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname") ;
			this.parname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("parname") ;
			this.etypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeid") ;
			this.showetypeid = this.GetControl<Galbenia.Windows.Controls.TextEdit>("showetypeid") ;
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk") ;

			// The action must be an AddEtypeCommissionTypeAction, or this cast throws and the
			// method stops before btnOk is wired.
			AddEtypeCommissionTypeAction action = (AddEtypeCommissionTypeAction)this.Action ;
			// The edit fields get no handlers here. A click on btnOk is the one event route this
			// method sets up.
			this.btnOk.Click += new EventHandler(action.doConfirm) ;
		}
	}
}
