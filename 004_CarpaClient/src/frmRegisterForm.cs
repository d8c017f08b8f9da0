/*
 * Looks up five text boxes, two drop-downs, a number edit, four selector edits, two spacers, two
 * panels and a button by name and stores each in a field. Three events are wired to
 * frmRegisterAction: the form's Loading event to DoFormLoading, a change in the teMenType
 * drop-down to DoMenTypeChange, and the btnSure click to DoSure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class frmRegisterForm : Form {
		internal GraspControls.GraspTextEdit teUserCode;
		internal GraspControls.GraspTextEdit teFullName;
		internal Galbenia.Windows.Controls.DropDownEdit teMenType;
		internal GraspControls.GraspTextEdit teTel;
		internal GraspControls.GraspTextEdit MenTranPwd;
		internal GraspControls.GraspTextEdit teComment;
		internal Galbenia.Windows.Controls.VSpacer VSpacer1;
		internal Galbenia.Windows.Controls.HPanel HPanel1;
		internal Galbenia.Windows.Controls.DropDownEdit tePriceType;
		internal GraspControls.GraspNumberEdit teDiscount;
		internal GraspControls.GraspXWSelectorEdit Ktype;
		internal Galbenia.Windows.Controls.VSpacer VSpacer2;
		internal Galbenia.Windows.Controls.HPanel HPanel2;
		internal GraspControls.GraspXWSelectorEdit RType;
		internal GraspControls.GraspXWSelectorEdit OutKtype;
		internal GraspControls.GraspXWSelectorEdit Btype;
		internal GraspControls.GraspButton btnSure;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.teUserCode = base.GetControl<GraspControls.GraspTextEdit>("teUserCode");
			this.teFullName = base.GetControl<GraspControls.GraspTextEdit>("teFullName");
			// teMenType is the only input with a Change handler; tePriceType, teDiscount and the
			// four selectors get none here.
			this.teMenType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("teMenType");
			this.teTel = base.GetControl<GraspControls.GraspTextEdit>("teTel");
			this.MenTranPwd = base.GetControl<GraspControls.GraspTextEdit>("MenTranPwd");
			this.teComment = base.GetControl<GraspControls.GraspTextEdit>("teComment");
			// The VSpacer and HPanel controls are fetched and kept in fields just like the inputs,
			// though none of their events is wired.
			this.VSpacer1 = base.GetControl<Galbenia.Windows.Controls.VSpacer>("VSpacer1");
			this.HPanel1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel1");
			this.tePriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("tePriceType");
			this.teDiscount = base.GetControl<GraspControls.GraspNumberEdit>("teDiscount");
			this.Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
			this.VSpacer2 = base.GetControl<Galbenia.Windows.Controls.VSpacer>("VSpacer2");
			this.HPanel2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel2");
			this.RType = base.GetControl<GraspControls.GraspXWSelectorEdit>("RType");
			this.OutKtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("OutKtype");
			this.Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
			this.btnSure = base.GetControl<GraspControls.GraspButton>("btnSure");
			frmRegisterAction action = (frmRegisterAction)this.Action;
			// DoFormLoading is subscribed after every field is assigned, so whenever it runs it
			// finds all of them already set to what GetControl returned.
			this.Loading += action.DoFormLoading;
			this.teMenType.Change += action.DoMenTypeChange;
			// DoSure is reached only through btnSure's Click; no hotkey in this method calls it.
			this.btnSure.Click += action.DoSure;
		}
	}
}
