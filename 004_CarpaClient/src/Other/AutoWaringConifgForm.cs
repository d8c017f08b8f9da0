/*
 * Binds twelve buttons, Warn1 to Warn12, plus one unnamed button, to AutoWaringConifgAction. Every
 * Warn button's Click goes to the single method DoBtnClick, and the unnamed button's Click goes to
 * DoSuer. No form-level event is subscribed here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class AutoWaringConifgForm : Form {
		internal GraspControls.GraspButton Warn1;
		internal GraspControls.GraspButton Warn2;
		internal GraspControls.GraspButton Warn3;
		internal GraspControls.GraspButton Warn4;
		internal GraspControls.GraspButton Warn5;
		internal GraspControls.GraspButton Warn6;
		internal GraspControls.GraspButton Warn7;
		internal GraspControls.GraspButton Warn8;
		internal GraspControls.GraspButton Warn9;
		internal GraspControls.GraspButton Warn10;
		internal GraspControls.GraspButton Warn11;
		internal GraspControls.GraspButton Warn12;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// The twelve lookups differ only in the name string. Adding a thirteenth button needs
			// a field, a lookup here and a subscription below.
			this.Warn1 = base.GetControl<GraspControls.GraspButton>("Warn1");
			this.Warn2 = base.GetControl<GraspControls.GraspButton>("Warn2");
			this.Warn3 = base.GetControl<GraspControls.GraspButton>("Warn3");
			this.Warn4 = base.GetControl<GraspControls.GraspButton>("Warn4");
			this.Warn5 = base.GetControl<GraspControls.GraspButton>("Warn5");
			this.Warn6 = base.GetControl<GraspControls.GraspButton>("Warn6");
			this.Warn7 = base.GetControl<GraspControls.GraspButton>("Warn7");
			this.Warn8 = base.GetControl<GraspControls.GraspButton>("Warn8");
			this.Warn9 = base.GetControl<GraspControls.GraspButton>("Warn9");
			this.Warn10 = base.GetControl<GraspControls.GraspButton>("Warn10");
			this.Warn11 = base.GetControl<GraspControls.GraspButton>("Warn11");
			this.Warn12 = base.GetControl<GraspControls.GraspButton>("Warn12");
			GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			AutoWaringConifgAction action = (AutoWaringConifgAction)this.Action;
			// All twelve subscriptions go to one handler, so DoBtnClick can tell the buttons apart
			// only from what the Click event passes to it.
			this.Warn1.Click += action.DoBtnClick;
			this.Warn2.Click += action.DoBtnClick;
			this.Warn3.Click += action.DoBtnClick;
			this.Warn4.Click += action.DoBtnClick;
			this.Warn5.Click += action.DoBtnClick;
			this.Warn6.Click += action.DoBtnClick;
			this.Warn7.Click += action.DoBtnClick;
			this.Warn8.Click += action.DoBtnClick;
			this.Warn9.Click += action.DoBtnClick;
			this.Warn10.Click += action.DoBtnClick;
			this.Warn11.Click += action.DoBtnClick;
			this.Warn12.Click += action.DoBtnClick;
			// DoSuer is the only handler in this method that no Warn button shares.
			graspButton1.Click += action.DoSuer;
		}
	}
}
