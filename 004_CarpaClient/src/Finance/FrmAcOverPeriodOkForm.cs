/*
 * Fetches two message labels, a button panel and three buttons by name, and hands the buttons'
 * clicks to FrmAcOverPeriodOkAction. btnSetPeriod goes to DoSetPeriod, btnOK goes to DoOK and an
 * unnamed button goes to DoCancel. No load event is subscribed here, so this method puts no text
 * into the labels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Finance {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class FrmAcOverPeriodOkForm : Form {
		internal Galbenia.Windows.Controls.TextLabel lblMsg1;
		internal Galbenia.Windows.Controls.TextLabel lblMsg2;
		internal Galbenia.Windows.Controls.HPanel btnPanel;
		internal GraspControls.GraspButton btnSetPeriod;
		internal GraspControls.GraspButton btnOK;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblMsg1 = base.GetControl<Galbenia.Windows.Controls.TextLabel>("lblMsg1");
			this.lblMsg2 = base.GetControl<Galbenia.Windows.Controls.TextLabel>("lblMsg2");
			this.btnPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
			this.btnSetPeriod = base.GetControl<GraspControls.GraspButton>("btnSetPeriod");
			this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
			// This button is not kept in a field, so other code cannot reach it through the form.
			GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			FrmAcOverPeriodOkAction action = (FrmAcOverPeriodOkAction)this.Action;
			this.btnSetPeriod.Click += action.DoSetPeriod;
			this.btnOK.Click += action.DoOK;
			graspButton1.Click += action.DoCancel;
		}
	}
}
