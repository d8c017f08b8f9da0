/*
 * Looks up the window's grid, buttons, button panel and two hotkeys by name and attaches them to
 * MultPayAction. Loaded runs doFormLoad, btnOK runs DoOK, the unnamed button runs DoCancel and the
 * unnamed hotkey runs DoALTC. Both the btnVipMultPay button and the KeyF2 hotkey call
 * DoVipMultPay.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Common {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class MultPayForm : Form {
		internal GraspControls.GraspGrid grid;
		internal GraspControls.GraspButton btnVipMultPay;
		internal Galbenia.Windows.Controls.HPanel btnPanel;
		internal GraspControls.GraspButton btnOK;
		internal Galbenia.Windows.Controls.Hotkey KeyF2;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			this.grid = base.GetControl<GraspControls.GraspGrid>("grid");
			this.btnVipMultPay = base.GetControl<GraspControls.GraspButton>("btnVipMultPay");
			this.btnPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
			this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
			GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
			this.KeyF2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyF2");
			MultPayAction action = (MultPayAction)this.Action;
			this.Loaded += action.doFormLoad;
			__hotkey1.Execute += action.DoALTC;
			// The button here and KeyF2 below share DoVipMultPay, so any change to that method
			// changes what both the click and the key do.
			this.btnVipMultPay.Click += action.DoVipMultPay;
			this.btnOK.Click += action.DoOK;
			graspButton1.Click += action.DoCancel;
			this.KeyF2.Execute += action.DoVipMultPay;
		}
	}
}
