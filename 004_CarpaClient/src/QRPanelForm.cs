/*
 * Fetches a panel, an image and a save button. It runs DoFormLoaded on the form's Loaded event and
 * DoSaveQRImage on the button's Click, both methods of QRPanelAction.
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
	public class QRPanelForm : Form {
		internal Galbenia.Windows.Controls.VPanel MainPanel;
		internal Galbenia.Windows.Controls.Image QRImage;
		internal GraspControls.GraspButton btnSaveImage;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.MainPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("MainPanel");
			// QRImage is held in a field; this method puts nothing into it.
			this.QRImage = base.GetControl<Galbenia.Windows.Controls.Image>("QRImage");
			this.btnSaveImage = base.GetControl<GraspControls.GraspButton>("btnSaveImage");
			QRPanelAction action = (QRPanelAction)this.Action;
			this.Loaded += action.DoFormLoaded;
			this.btnSaveImage.Click += action.DoSaveQRImage;
		}
	}
}
