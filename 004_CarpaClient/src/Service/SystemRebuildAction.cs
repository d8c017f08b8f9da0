using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;
using System.Windows.Controls;


namespace CarpaClient.Service
{
	/// <summary>
	/// GAML页面<see cref="SystemRebuildForm"/>的控制器。
	/// </summary>
	public class SystemRebuildAction: PageAction<SystemRebuildForm, SystemRebuildServiceProxy>
	{
		public string logid = string.Empty;

		#region Action 事件处理

		/// <summary>
		/// 初始化 GamlAction。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			bool bIsA8Version = AppUtilsClient.IsA8Version();
			if (!bIsA8Version)
			{
				Form.chkstyperecbuyprice.IsVisible = false;
				Form.chkstyperecsaleprice.IsVisible = false;
				Form.chkstypepricetrack.IsVisible = false;
			}
			if (AppUtilsClient.IsV3Version())
			{
				Form.ClearMessage.IsVisible = false;
			}
			Form.ClearPosData.IsVisible = UserConfig.IsPosStart;//POS是否启用


		}

		public void DoLoadData(object sender, EventArgs e)
		{
			Form.rebuild.IsVisible = true;
			// Both server context entries are cast without a check, so the server must always
			// supply "logdetial" and "isshowlog" before this runs.
			IHashObject dRow = (IHashObject)(object)ServerContext["logdetial"];
			if ((bool)(object)ServerContext["isshowlog"])
			{
				// In log view the rebuild button is hidden and every option is filled from the
				// saved log and locked, which makes the form read-only. A missing key shows as 0.
				Form.rebuild.IsVisible = false;
				Form.ClearInit.Value = dRow.GetValue<int>("cInit", 0);
				Form.ClearDraft.Value = dRow.GetValue<int>("cDraft", 0);
				Form.ClearRecPrice.Value = dRow.GetValue<int>("chkRecPrice", 0);
				Form.ClearEventLog.Value = dRow.GetValue<int>("chkEventLog", 0);
				Form.ClearPriceTrack.Value = dRow.GetValue<int>("chkPriceTrack", 0);
				Form.ClearRecSalePrice.Value = dRow.GetValue<int>("chkRecSalePrice", 0);
				Form.ClearMessage.Value = dRow.GetValue<int>("chkclearmessage", 0);
				Form.ClearPosData.Value = dRow.GetValue<int>("chkclearposdata", 0);
				Form.chkstyperecbuyprice.Value = dRow.GetValue<int>("chkstyperecbuyprice", 0);
				Form.chkstyperecsaleprice.Value = dRow.GetValue<int>("chkstyperecsaleprice", 0);
				Form.chkstypepricetrack.Value = dRow.GetValue<int>("chkstypepricetrack", 0);
				Form.clearauditflow.Value = dRow.GetValue<int>("clearauditflow", 0);
				Form.clearStopOrder.Value = dRow.GetValue<int>("clearstoporder", 0);
				Form.clearCompleteOrder.Value = dRow.GetValue<int>("clearcompleteorder", 0);
				Form.clearAllOrder.Value = dRow.GetValue<int>("clearallorder", 0);
				Form.ClearInit.IsEnabled = false;
				Form.ClearDraft.IsEnabled = false;
				Form.ClearRecPrice.IsEnabled = false;
				Form.ClearEventLog.IsEnabled = false;
				Form.ClearPriceTrack.IsEnabled = false;
				Form.ClearRecSalePrice.IsEnabled = false;
				Form.ClearMessage.IsEnabled = false;
				Form.ClearPosData.IsEnabled = false;
				Form.chkstyperecbuyprice.IsEnabled = false;
				Form.chkstyperecsaleprice.IsEnabled = false;
				Form.chkstypepricetrack.IsEnabled = false;
				Form.clearauditflow.IsEnabled = false;
				Form.clearStopOrder.IsEnabled = false;
				Form.clearCompleteOrder.IsEnabled = false;
				Form.clearAllOrder.IsEnabled = false;

			}
		}
		#endregion
		#region Form 界面事件处理
		/// <summary>
		/// 处理 “退出" 的单击事件。
		/// </summary>
		public void doClose(object sender, EventArgs e)
		{
			Form.Close();
		}
		/// <summary>
		/// 处理 “系统重建" 的单击事件。
		/// </summary>
		public void doRebuild(object sender, EventArgs e)
		{
			MessageBox.Confirm("为了保证数据安全，建议您备份产品数据库。点击“确定”将进行备份处理，执行时间稍长。", (result) =>
			{
				if (result)
				{
					// A backup from here is only possible when the web and data servers share a
					// host; otherwise the user must back up by hand and confirm a second time.
					Service.IsWebHostSepre(res=>{
						if (!res)
				          {
				              //如果备份完了才提示“确定”按钮
				              BackupData();
				          }else
				          {
				              MessageBoxConfirm.ConfirmOk("您的Web服务器和数据服务器是分离的，需要到运维平台中进行手动备份！确定现在正式开始系统重建吗？", () =>
				              {
				                  StartRebuild();
				              });
				          }
					});
				}
				else
				{
					// Declining the backup still goes on to the rebuild, which asks for its own
					// confirmation.
					StartRebuild();
				}


			});
		}
		/// <summary>
		/// 备份数据文件
		/// </summary>
		private void BackupData()
		{

			Service.ShowWaiting(Form, "请稍候数据库正在备份...");
			Service.backupData((result) =>
			{
				// An empty or null backup name means failure, and then the rebuild never starts,
				// so a failed backup never clears data.
				if (!string.IsNullOrEmpty(result))
				{
					var msg = string.Format("数据库备份成功！名称为{0}", result);
					MessageBox.Show(msg, () =>
					{
						StartRebuild();
					});
				}
			});
		}

		/// <summary>
		/// 系统重建
		/// </summary>
		private void StartRebuild()
		{
			// The setting is read before the confirmation, so the value checked is the one shown
			// when the dialog opened.
			int ifAverageCostPrice = Convert.ToInt32(Form.IfAverageCostPrice.Value);
			MessageBoxConfirm.ConfirmOk("确定要进行系统重建？", () =>
			{
				// The form stays disabled while the rebuild request is running.
				Service.AutoDisableOwningForm = true;
				if (ifAverageCostPrice == 1)
				{
					string strmessage = "您的系统采用了“各成本均价一致”的配置，容易造成系统不稳定，出现明细账和总账对不上等原因。\n\n因此在进行年结存或系统重建后，系统将会把该功能关闭。如果您还想继续使用该功能，请与厂家联系。我们的联系方式是：000-00000000";
					MessageBoxConfirm.ConfirmOk(strmessage, () =>
					{
						doSysRebuild();
					});
				}
				else
				{
					doSysRebuild();
				}
			});
		}



		void doSysRebuild()
		{
			IHashObject row = Form.SaveData(false, true);
			// The current logid is always sent, replacing any value that came from the form.
			if (row.ContainsKey("logid"))
			{
				row["logid"] = logid;

			}

			else
			{
				row.Add("logid", logid);
			}


			Service.ShowWaiting(Form, "正在重建");
			Service.Save(row, (int result) =>
				{
					// Any nonzero result is treated as an error, and the success message is shown
					// only when the result is 0.
					UIUtils.CheckError(result != 0, string.Format("发生未知错误{0}", Convert.ToString(result)));
					new MessageBoxDelegate().doMessageBoxDelegateOk("系统已成功清空,可以重新开始了！", Form);
				});
		}






		#endregion
		#region Construction 构造函数
		public SystemRebuildAction(SystemRebuildForm form)
				:base(form)
		{

		}

		public SystemRebuildAction()
		{

		}
		#endregion

		protected override SystemRebuildForm CreateForm()
		{
			return GamlReader.LoadForm<SystemRebuildForm>("Service/SystemRebuild.gaml");
		}
	}
}
