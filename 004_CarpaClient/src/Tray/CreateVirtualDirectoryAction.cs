/*
 * Creates a virtual directory from a source and a target folder. doConfirm rejects equal paths and
 * asks the service for the source's version code, stopping with a message on -5 or 0. Otherwise,
 * after the user confirms, it sends the form data plus that code. The result picks a message:
 * positive values show a dongle number and close the form, -1 to -9 name specific errors, and
 * other values report success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using CarpaServer.Tray.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tray {
	public class CreateVirtualDirectoryAction : Galbenia.Windows.Controls.PageAction<CreateVirtualDirectoryForm, CreateVirtualDirectoryServiceProxy> {

		public override void Initialize() {
			base.Initialize();
		}
		
		/// <summary>
		/// 保存新建虚拟目录
		/// </summary>
		internal void doConfirm(object sender, EventArgs e) {
			// Form data is captured before the checks; ztversion is added only after the user
			// confirms.
			IHashObject data = (IHashObject)Form.SaveData();
			// Paths are compared after trimming, so surrounding spaces don't make them differ.
			Galbenia.Windows.Common.UIUtils.CheckError(Form.SourcePath.Text.Trim() == Form.DestinationPath.Text.Trim()
				, "【系统提示】\n\n源文件目录和目标文件目录不能相同，请确认！");

			int ztversion = Service.getVirtualDirectoryVersion(Form.SourcePath.Text);
			if (ztversion == -5) {
				Galbenia.Windows.Common.MessageBox.Show("源目录设置错误，请检查修正！\n\t1.请确保所选源目录为系统的Program目录");
			} else if (ztversion == 0) {
				// The message shows the source's parent path. For C:\A\Program the last backslash
				// is at index 4, giving C:\A; a path without a backslash is shown whole.
				int i = Form.SourcePath.Text.LastIndexOf("\\");
				string indexName = i == -1 ? Form.SourcePath.Text : Form.SourcePath.Text.Substring(0, i);
				Galbenia.Windows.Common.MessageBox.Show("源目录内容有异常！\n\t1.请确保所选源目录为系统的Program目录；\n\t2.如果源目录确认无误，那么请确保目录"
					+ indexName + "\\SysTools中有"+ AppUtilsClient.productType +"_Data.bak文件。");
			} else {
				// 确认所选的版本
				Galbenia.Windows.Common.MessageBox.ConfirmOk(string.Format("您将创建【{0}】版本的虚拟目录，请确认！", AppUtilsClient.productType), ()=>{
					data["ztversion"] = ztversion;
					Service.doCreateVirtualDirectory(data, delegate(int result) {
						// A positive result is passed to the dongle-message lookup, and the text
						// is shown before the form closes.
						if (result > 0) {
							// 读取加密狗序列号
							string webDogMsg = TrayAppUtilsClient.GetWebDogMsg(result);
							Galbenia.Windows.Common.MessageBox.Show("虚拟目录设置成功！但激活狗号：" + webDogMsg, delegate() {
								Form.DoOk();
							});
						} else if (result == -1) {
							Galbenia.Windows.Common.MessageBox.Show("发生未知错误，保存失败！");
						} else if (result == -2) {
							Galbenia.Windows.Common.MessageBox.Show("保存失败！您的狗号已经注册过，请确认【注册客户名称】正确后重试！\n\t注：不同客户之间不能存在相同的注册客户名称！");
						} else if (result == -3) {
							Galbenia.Windows.Common.MessageBox.Show("虚拟目录设置未成功！");
						} else if (result == -4) {
							int i = Form.SourcePath.Text.LastIndexOf("\\");
							string indexName = i == -1 ? Form.SourcePath.Text : Form.SourcePath.Text.Substring(0, i);
							Galbenia.Windows.Common.MessageBox.Show("源目录内容有异常！\n\t1.请确保所选源目录为系统的Program目录；\n\t2.如果源目录确认无误，那么请确保目录"
								+ indexName + "\\SysTools\\draverix.exe 真实存在。");
						} else if (result == -5) {
							Galbenia.Windows.Common.MessageBox.Show("源目录设置错误，请检查修正！");
						} else if (result == -6) {
							Galbenia.Windows.Common.MessageBox.Show("目标目录设置错误，请检查修正！");
						} else if (result == -7) {
							Galbenia.Windows.Common.MessageBox.Show("该虚拟目录已存在，请重新填写【虚拟目录名称】！");
						} else if (result == -8) {
							Galbenia.Windows.Common.MessageBox.Show("该狗号已经和其他虚拟目录进行绑定，请重新填写【软件狗号码】！");
						} else if (result == -9) {
							Galbenia.Windows.Common.MessageBox.Show("本地数据异常，请确认【SysDataDB】数据库是否完整！");
						} else {
							Galbenia.Windows.Common.MessageBox.Show("操作成功！", delegate() {
								Form.DoOk();
							});
						}
					});
				});

				
			}
		}

		public void DoBrowseForServerFolder(object sender, EventArgs e) {
			// Both browse buttons share this handler; the button name decides which field is
			// filled.
			bool isSource = (sender as Galbenia.Windows.Controls.Button).Name == "btnedFolder";
			Galbenia.Windows.Common.AdminUtils.BrowseForServerFolder(String.Format("请选择{0}目录", isSource ? "源" : "目标"),"D:\\", delegate(string result) {
				if (String.IsNullOrEmpty(result))
					return;
				
				if (isSource) {
					// Trailing backslashes are stripped so that LastIndexOf in doConfirm finds the
					// separator before the last folder.
					Form.SourcePath.Text = result.TrimEnd(new char[] { '\\' });
				} else {
					Form.DestinationPath.Text = result.TrimEnd(new char[] { '\\' });
				}
			});
		}
		#region 窗体产生方式
		/// <summary>
		/// 新建窗体产生方式
		/// </summary>
		public CreateVirtualDirectoryAction(CreateVirtualDirectoryForm form)
			: base(form) {
		}
		public CreateVirtualDirectoryAction() {
		}
		protected override CreateVirtualDirectoryForm CreateForm() {
			return GamlReader.LoadForm<CreateVirtualDirectoryForm>("Tray/CreateVirtualDirectory.gaml");		// GAML方式加载窗体
			
		}
		#endregion
	}
}
