/*
 * Manages virtual directories and the registration data bound to each one. Selecting a row in
 * VirtualDirectoryGrid copies its dognumber, pollcode and registername into text boxes and loads
 * that directory's account list. Create, delete, clean-up and update reload the whole directory
 * grid from getVirtualDirectoryInfo when they succeed. Unbinding and saving registration data
 * instead change the selected row in place through ModifySelectedRowData. The server's numeric
 * results become messages, some through TrayAppUtilsClient.GetWebDogMsg.
 */
using System;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Tray.Proxy;
using Carpa.Collections;
namespace CarpaClient.Tray
{
	/// <summary>
	/// 托管模式Action。
	/// </summary>
	public class TrusteeshipModelAction : PageAction<TrusteeshipModelForm, TrusteeshipModelServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doLoaded(object sender, System.EventArgs e)
		{
		}

		internal void doVirtualDirectoryGridSelectionRow(object sender, System.EventArgs e)
		{
			IHashObject row = Form.VirtualDirectoryGrid.SelectedRowData;
			// A row with an empty virtualdirectory is ignored, and the text boxes keep the values
			// from the previous selection.
			if (row == null || row.GetValue("virtualdirectory", "") == "")
			{
				return;
			}
			Form.DogNumber.Text = row.GetValue("dognumber", "");
			Form.PollCode.Text = row.GetValue("pollcode", "");
			Form.RegisterName.Text = row.GetValue("registername", "");
            // The account grid is filled from GetAccount's return value, not through a callback.
            Form.gridata.DataSource = Service.GetAccount(row.GetValue("virtualdirectory", ""));
		}
		public void  doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			IHashObject row = (IHashObject) e.RowData;
			string barBtn = row != null ? row.GetValue<string>("display") : "";
			// Rows whose display value is "隐藏" are green; every other row is set back to an empty
			// colour, so only those rows stay coloured.
			if (row != null && barBtn == "隐藏")
			{
				e.BackColor = "#68be2a";
			}else
				e.BackColor = "";
			
		}
		internal void doCreateVirtualDirectory(object sender, System.EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof (CreateVirtualDirectoryAction));
			action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
				{
					// The directory list is reloaded after the create dialog's OK.
					Form.VirtualDirectoryGrid.DataSource = Service.getVirtualDirectoryInfo();
				};
		}

		internal void doDeleteVirtualDirectory(object sender, System.EventArgs e)
		{
			IHashObject row = Form.VirtualDirectoryGrid.SelectedRowData;
			if (row == null)
			{
				return;
			}
			string virDir = row.GetValue("virtualdirectory", "");
			if (string.IsNullOrEmpty(virDir))
			{
				return;
			}
			// The directory held in hdCurrentDirectory, the one in use, cannot be deleted.
			UIUtils.CheckError(Form.hdCurrentDirectory.Value.ToString() == virDir, "该虚拟目录您正在使用，不能删除！");
			System.Collections.IList directoryList = Form.VirtualDirectoryGrid.SaveData();
			// Refused on the client when the grid holds fewer than two directories; the server can
			// also answer -1 for the same case, which reloads the grid.
			if (directoryList.Count < 2)
			{
				MessageBox.Show("只有一个虚拟目录，不能删除！");
				return;
			}
			string dogNumber = row.GetValue("dognumber", "");
			// The confirmation adds a network warning only when the row has a dognumber.
			Galbenia.Windows.Common.MessageBox.ConfirmOk(string.Format("确定要删除【{0}】该虚拟目录及其相关信息吗？{1}", virDir, dogNumber!="" ? "软狗号码不为空则必须在有网络的情况下才可以继续操作，是否继续？" :""), delegate
			{
				// The request uses values read from the row before the confirmation, not the text
				// boxes.
				IHashObject items = new HashObject();
				items["virtualdirectory"] = virDir;
				items["dognumber"] = dogNumber;
				items["pollcode"] = row.GetValue("pollcode", "");
				// Only results 1 and -1 reload the grid; every other result shows a message and
				// leaves the grid unchanged.
				Service.deleteVirtualDirectory(items, delegate(int result)
					{
						if (result == -1)
						{
							MessageBox.Show("只有一个虚拟目录，不能删除！");
							Form.VirtualDirectoryGrid.DataSource = Service.getVirtualDirectoryInfo();
						}
                        else if (result == 1)
                        {
                            MessageBox.Show("删除虚拟目录成功！");
                            Form.VirtualDirectoryGrid.DataSource = Service.getVirtualDirectoryInfo();
                        }
                        else if (result == 33554432)
                        {
                            MessageBox.Show("删除虚拟目录失败！失败原因：此狗还没有绑定当前服务器，无需解绑！");
                        }
                        else if (result == 102)
                        {
                            MessageBox.Show("删除虚拟目录失败！失败原因：服务器验证地址不匹配，请确认！");
                        }
                        else if (result == 103)
                        {
                            MessageBox.Show("删除虚拟目录失败！失败原因：当前网络不通畅，请确认后重试！");
                        }
                        else if (result == 1048576)
                        {
                            MessageBox.Show("删除虚拟目录失败！失败原因：校验信息不一致，请检查注册信息！");
                        }
                        else if (result == 524288)
                        {
                            MessageBox.Show("删除虚拟目录失败！失败原因：解绑狗过程中出现异常！");
                        }
                        else
                        {
                            MessageBox.Show("删除虚拟目录失败！");
                        }
					});
			});
		}

		internal void doCleanUpVirtualDirectory(object sender, System.EventArgs e)
		{
			MessageBoxConfirm.ConfirmOk("整理虚拟目录必须在有网络的情况下才可以操作，是否继续？", delegate
				{
					Service.doCleanUpVirtualDirectory(delegate(int result)
						{
							// Result 0 reloads the grid; each other listed code shows its own
							// message, and anything else shows a generic error.
							if (result == 0)
							{
								MessageBox.Show("操作成功！");
                                Form.VirtualDirectoryGrid.DataSource = Service.getVirtualDirectoryInfo();
							}
							else if (result == -1)
							{
								MessageBox.Show("操作失败！");
							}
							else if (result == 102)
							{
								MessageBox.Show("整理虚拟目录失败！失败原因：服务器验证地址不匹配，请确认！");
							}
							else if (result == 103)
							{
								MessageBox.Show("整理虚拟目录失败！失败原因：当前网络不通畅，请确认后重试！");
							}
							else if (result == 104)
							{
								MessageBox.Show("整理虚拟目录失败！失败原因：解绑狗信息过程中出现异常！");
							}
							else
							{
								MessageBox.Show("整理虚拟目录过程中出现异常！");
							}
						});
				});
		}

		internal void doRegisterDog(object sender, System.EventArgs e)
		{
			// Opens the registration dialog modally; nothing is refreshed when it closes.
			PageAction action = ObjFty.New<RegisterPageAction>();
			action.ExecuteModal();
		}

		internal void doQueryRegisterStatus(object sender, System.EventArgs e)
		{
			PageAction action = ObjFty.New<RegisterStatusListAction>();
			action.ExecuteModal();
		}

		internal void doUpdateDogInfo(object sender, System.EventArgs e)
		{
			IHashObject item = Form.VirtualDirectoryGrid.SelectedRowData;
			if (item == null)
			{
				return;
			}
			string dogNumber = item.GetValue<string>("dognumber");
			string pollCode = item.GetValue<string>("pollcode");
			// The check uses the dognumber stored in the row, not the text box, so a directory
			// with no stored number is rejected.
			UIUtils.CheckError(string.IsNullOrEmpty(dogNumber), "当前虚拟目录未绑定狗号激活软件，无需更新狗信息！");
			Service.updateDogInfo(dogNumber, delegate(int result)
				{
					if (result == 0)
					{
						MessageBox.Show("更新成功！");
						Form.VirtualDirectoryGrid.DataSource = Service.getVirtualDirectoryInfo();
					}
					else if (result == -1)
					{
						MessageBox.Show("更新失败！");
					}
					else
					{
						// Codes other than 0 and -1 are turned into text by GetWebDogMsg.
						MessageBox.Show("更新失败！" + TrayAppUtilsClient.GetWebDogMsg(Convert.ToInt32(result)));
					}
				});
		}

		internal void doUnBindDog(object sender, System.EventArgs e)
		{
			IHashObject item = Form.VirtualDirectoryGrid.SelectedRowData;
			if (item == null)
			{
				return;
			}
			// Unbinding uses the text box values, so whatever is typed there is what gets sent,
			// not the row's stored values.
			string dognumber = Form.DogNumber.Text.Trim();
			string pollcode = Form.PollCode.Text.Trim();
			UIUtils.CheckError(string.IsNullOrEmpty(dognumber), "未填写狗号，无法解绑！");
			Service.UnBindDog(dognumber, pollcode, delegate(string result)
				{
					// The string "0" means success: the text boxes and the row's registration
					// fields are cleared (usernumber becomes 0), and the row is updated in the
					// grid without a reload.
					if (result == "0")
					{
						Form.DogNumber.Text = "";
						Form.PollCode.Text = "";
						Form.RegisterName.Text = "";
						item["dognumber"] = "";
						item["pollcode"] = "";
						item["usernumber"] = 0;
						item["registername"] = "";
						Form.VirtualDirectoryGrid.ModifySelectedRowData(item);
						MessageBox.Show("已解绑成功！");
					}
					else
					{
						string msg = TrayAppUtilsClient.GetWebDogMsg(Convert.ToInt32(result));
						MessageBox.Show(msg);
					}
				});
		}

		internal void doSaveDogInfoByVirtualDirectory(object sender, System.EventArgs e)
		{
			IHashObject SelectedRowData = Form.VirtualDirectoryGrid.SelectedRowData;
			if (SelectedRowData == null || (SelectedRowData != null && SelectedRowData.GetValue("virtualdirectory", "") == ""))
			{
				return;
			}
			IHashObject param = new HashObject();
			param["virtualdirectory"] = SelectedRowData.GetValue("virtualdirectory", "");
			param["dognumber"] = Form.DogNumber.Text.Trim();
			param["registercode"] = Form.PollCode.Text.Trim();
			param["dcompname"] = Form.RegisterName.Text.Trim();
			param["flag"] = 0;
			// When error is 0, the server's returned values are copied into the row; the message
			// from GetWebDogMsg is shown for every result, success included.
			Service.doSave(param, delegate(IHashObject result)
				{
					if (result.GetValue<int>("error") == 0)
					{
						SelectedRowData["dognumber"] = result["dognumber"];
						SelectedRowData["pollcode"] = result["pollcode"];
						SelectedRowData["usernumber"] = result["usernumber"];
						SelectedRowData["registername"] = result["registername"];
						Form.VirtualDirectoryGrid.ModifySelectedRowData(SelectedRowData);
					}
					string msg = TrayAppUtilsClient.GetWebDogMsg(result.GetValue<int>("error"));
					MessageBox.Show(msg);
				});
		}

		internal void doSaveDirectoryLinkAccount(object sender, System.EventArgs e)
		{
			IHashObject obj = Form.VirtualDirectoryGrid.SelectedRowData;
			if (obj == null || obj.GetValue("virtualdirectory", "") == "")
			{
				return;
			}
            System.Collections.IList list = Form.gridata.SelectedItems;
            System.Text.StringBuilder param = new System.Text.StringBuilder();
            // Builds accountinfo from each selected account as dataname, code and name joined by
            // the separator characters shown, each ending in ';'. For example, dataname db1,
            // ztcode 01, ztname A gives "db1я01яяA;".
            foreach (IHashObject item in list)
            {
                string DataName = item.GetValue("dataname", "");
                string ztCode = ((item.GetValue("ztcode", "") == "") ? DataName : item.GetValue<string>("ztcode"));
                string ztName = ((item.GetValue("ztname", "") == "") ? DataName : item.GetValue<string>("ztname"));
                // Rows with an empty dataname are skipped.
                if (DataName == "")
                {
                    continue;
                }
                // One row missing its code or name stops the whole save before anything is sent.
                if ((item.GetValue("ztcode", "") == "") || (item.GetValue("ztname", "") == ""))
                {
                    MessageBox.Show(string.Format("数据库【{0}】的帐套名称或是编号为空，请填写后再进行关联操作！", DataName));
                    return;
                }
                param.Append(string.Format("{0}я{1}яя{2};", DataName, ztCode, ztName));
            }
            IHashObject item1 = new HashObject();
            item1["virtualdirectory"] = obj["virtualdirectory"];
            item1["dognumber"] = obj["dognumber"];
            item1["accountinfo"] = param.ToString();
			// The boolean result only chooses between the success and failure wording.
			Service.doSaveDirectoryLinkAccount(item1, delegate(bool result)
				{
					MessageBox.Show(string.Format("绑定账套{0}！", result ? "成功" : "失败"));
				});
		}
        public TrusteeshipModelAction(TrusteeshipModelForm form) : base(form)
        {
        }
        public TrusteeshipModelAction()
        {
        }
        protected override TrusteeshipModelForm CreateForm()
        {
            // Form layout comes from the gaml file at this path.
            return GamlReader.LoadForm<TrusteeshipModelForm>("Tray/TrusteeshipModel.gaml");
        }
	}
}
