/*
 * Loads the system-rebuild form, writes a log entry on initialize, and on confirm asks a second
 * time before sending the form's options to the service. While the request runs, both buttons stay
 * disabled, and either service callback enables them again. On a result of 0 a completion message
 * is shown, and closing it calls SetInitOver and then closes the form. Any other result leaves the
 * form open and shows an error.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Other;
using CarpaClient;

namespace CarpaClient.Base
{
	/// <summary>系统重建
	/// </summary>
	public class SystemReBuildAction : PageAction<SystemReBuildForm, SystemReBuildServiceProxy>
	{
		#region 初始化
		/// <summary>系统重建
		/// </summary>
		/// <param name="form"></param>
		public SystemReBuildAction(SystemReBuildForm form) : base(form)
		{
		}

		public SystemReBuildAction()
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			// A log entry is written each time the page initializes, before the user has asked for
			// anything.
			BusinessComm.WriteLog("系统重建", "执行", "", 0);
		}

		protected override SystemReBuildForm CreateForm()
		{
			return GamlReader.LoadForm<SystemReBuildForm>("Base/SystemReBuild.gaml");
		}
		#endregion
		/// <summary>重新计算 确定
		/// </summary>
		internal void OnSysOK(object sender, EventArgs e)
		{           
			// Nothing is sent unless this second dialog is accepted; declining returns with the
			// buttons and options untouched.
			GraspMessageBox.Confirm("请再次确认<<系统重建>> ！", "提示", delegate(bool onOK)
			{
				if (!onOK)
				{
					return;
				}
				MainSystemRubuild();
			});
		}
        #region  重新计算 
		/// <summary>系统重建
		/// </summary>
		private void MainSystemRubuild()
		{
			// Disabling both buttons stops a second rebuild, or a close, from starting while a
			// request is still in flight.
			Form.SysOk.IsEnabled = false;
			Form.SysCancel.IsEnabled = false;
			IHashObject tempData = new HashObject();
			// Checkboxes are sent as 1 when checked and -1 when not; each drop-down is sent as its
			// raw SelectedIndex, so the third item sends 2.
			tempData.SetValue("beginperiod", Form.Begin_Box.IsChecked ? 1 : -1);
			tempData.SetValue("lbakdly",Form.Draft_Box.IsChecked ? 1 : -1);
			tempData.SetValue("lorderbill",Form.OrderBill_Box.SelectedIndex);
			tempData.SetValue("promodly",Form.PromoBill_Box.SelectedIndex);
			tempData.SetValue("aqprice",Form.AQPriceBill_Box.SelectedIndex );
			tempData.SetValue("applygoods",Form.ApplyGoods_Box.SelectedIndex );
			
			// A failed request gives the buttons back too, then reports its error.
			Service.FailedCallback = delegate(System.Exception e)
			{
				Form.SysOk.IsEnabled = true;
				Form.SysCancel.IsEnabled = true;
				Galbenia.Windows.Common.UIUtils.CheckError(true, e.Message);
			};
			Service.SystemReBuild(tempData, delegate(IHashObject reNet)
			{              
				// Buttons are re-enabled only when the rebuild has answered.
				Form.SysOk.IsEnabled = true;
				Form.SysCancel.IsEnabled = true;
				// The home page is refreshed whatever the result code is.
				TradeversionManager.RefreshHomePage();
                if (reNet.GetValue<int>("result") == 0)
				{
		                GraspMessageBox.Show("系统重建已正确完成，确认退出！", "提示", true, delegate(){
								// SetInitOver runs only after the user dismisses the success
								// message, and only on a result of 0.
								Service.SetInitOver();
								Form.Close();
							});
				}
				else {
					// The condition is always true in this branch, so the error is always raised
					// here.
					Galbenia.Windows.Common.UIUtils.CheckError(
						reNet.GetValue<int>("result") != 0, "系统重建不能完成，请恢复账套！");
				}
            });
		}
		#endregion
	}
}
