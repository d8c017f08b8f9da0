/*
 * Page for editing permission ranges for an operator or a role over many kinds of base records,
 * with one tab and one grid per kind. The selected tab's index drives everything: grid names are
 * built as grid{index+1}, the index is sent as the type field, and it picks labels from baseName
 * and selector flags. Each change builds a HashObject with type, etypeID, typeID and the
 * user-group flag and sends it to the settings service. The callbacks check the result code,
 * report it and refresh the affected grid's pager. Initialize must run first, since it captures
 * etypeID, the role flag and the user's own limits that the other handlers read.
 */
using System;

using System.Windows.Controls.Primitives;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Service {
	public class MultiLevelRangeSettingsAction : 
			PageAction<MultiLevelRangeSettingsForm, MultiLevelRangeSettingsServiceProxy> {
		/// <summary>
		/// These fields belong to each open instance, so every page keeps its own operator and role
		/// flag.
		/// </summary>
		private IHashObject userMultiLimit = new HashObject();
		/// <summary>
		/// True when the page edits a role rather than an operator. It is sent with every save and
		/// remove request and picks the wording of HaveAll's prompt.
		/// </summary>
		private bool isUserGroupLimit = false;
        private string etypeID = string.Empty;

        /// <summary>
        /// Display labels indexed by tab index. There are 17 entries, matching the 17 flags in
        /// SetmodifyRange, so a tab index must stay below 17.
        /// </summary>
        private static string[] baseName = { "客户","供货商","商品","仓库","职员","账户","费用","其他收入","固定资产","部门","分支机构","其他资产","负债","收入","支出","所有者权益","出纳银行" };

		public override void Initialize() {
			base.Initialize();
            // Read once here. Later handlers reuse this value, so changing the etypeID control
            // after load does not change any request.
            etypeID = Form.etypeID.Value.ToString();
		    isUserGroupLimit = PageParams.GetValue("isusergrouplimit", false);
            Form.btnHaveAll.IsVisible = UserInfo.IsSuperAdmin;
            // The current user's own limits keyed by tab name, taken from the server context;
            // allRangeIsEnabled looks tabs up here.
            userMultiLimit = (IHashObject)ServerContext["UserMultiLimit"];
            Form.mangerbankid.IsVisible= SysData.isuseacsystem;
			if(AppUtilsClient.IsV1Version())
			{
				Form.mangerstypeid.IsVisible=false;
			}
		}

		public void doDelete(object sender, RowDeleteColumnClickEventArgs e) {
			// The grid does not remove the row itself; deletion goes through the confirm dialog
			// and the service call below.
			e.Cancel=true;
			int index = Form.page.SelectedTab.TabIndex;
			IHashObject selectedData =
				Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).SelectedRowData;
			// No selected row in the current grid means there is nothing to delete.
			if(selectedData == null)
				return;

            MessageBoxConfirm.ConfirmOk("是否确定删除该记录？", delegate() {
			    IHashObject data = new HashObject();
			    data["type"] = index;
			    data["etypeID"] = etypeID;
			    data["typeID"] = selectedData["typeid"];
                data["isusergrouplimit"] = isUserGroupLimit;
                // Any non-zero result is tied to the failure message. On 0 the same tab's grid is
                // refreshed after the success message is dismissed.
                Service.RemoveMultiLevelSettings(data, delegate(int result) {
                    UIUtils.CheckError(result != 0, "删除失败");

                    MessageBox.Show("删除成功！", delegate() {
                        Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).Pager.Refresh();
                    });
                });
            });

		    
		}
       
        private int lastSelectIndex = -1;
		public void pageClick(object sender, EventArgs e) {
                // Example: selecting the tab with index 2 puts baseName[2] into the all-range
                // label. The button's enabled state is recomputed on every tab change.
                Form.allRange.Text = string.Format("拥有所有【{0}】权限范围", baseName[Form.page.SelectedTab.TabIndex]);
            Form.allRange.IsEnabled = allRangeIsEnabled();
		}

	    /// <summary>
	    /// Super admins may always grant all-range. Other users may do so unless their own limit
	    /// for this tab, looked up by the tab's lowercased name, equals -99999.
	    /// </summary>
	    private bool allRangeIsEnabled() {
	        if(UserInfo.IsSuperAdmin)
	            return true;
	        else {
                string control = Form.page.SelectedTab.Name.ToLower();
                string limit = userMultiLimit.GetValue<string>(control);
                return (limit != "-99999");
	        }
	    }

		/// <summary>
		/// Opens the selector for the current tab's kind of record. When the user confirms, it
		/// saves the chosen record as a range entry.
		/// </summary>
		public void SetmodifyRange() {

			int index = Form.page.SelectedTab.TabIndex;

			SearchMoreInfoAction action = ObjectFactory.Create<SearchMoreInfoAction>(typeof(SearchMoreInfoAction));
			// The flag at the tab index selects which record kind the selector lists; for example,
			// index 0 yields J and index 16 yields BANK.
			action.PageParams["strflag"] = new string[]{"J","G","P","K","E","A","FY","SR","GDZC","D","S","GXQTZC","GXFZ","GXSR","GXZC","SYZQY","BANK"}[index];
			action.PageParams["ifmultlimit"] = 1;
			action.PageParams["btypelx"] = "3";
			action.PageParams["filterstr"] = string.Empty;
			action.PageParams["durl"] = string.Empty;
            action.PageParams["dbilltypeflag"] = string.Empty;
			action.ExecuteModal();
            // The handler captures index, so the save targets the tab that was selected when the
            // selector opened, even if the tab changes afterwards.
            action.Form.Ok += (sender2, e2) => {
				IHashObject data = new HashObject();
				data["type"] = index;
				data["etypeID"] = etypeID;
                data["typeID"] = action.Form.typeid.Value.ToString();
                data["isusergrouplimit"] = isUserGroupLimit;
                // Choosing 00001 on tab 0 or 00002 on tab 1 is rewritten to 00000, the same value
                // allRange and HaveAll save. If the grid's selected row already holds 00000, the
                // check reports that nothing needs setting.
                if((index == 0 && data["typeID"].ToString() == "00001")
                    || (index == 1 && data["typeID"].ToString() == "00002")) {

                    data["typeID"] = "00000";
                    var selectedData =
                        Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).SelectedRowData;
                    UIUtils.CheckError(selectedData != null && selectedData["typeid"].ToString() == "00000",
                        "已经是所有权限范围，无需设置！");

                }
				// Codes -2, -3 and -4 each get their own message. After that, any other non-zero
				// code gets the general failure message, and 0 leads to a refresh of the tab's
				// grid.
				Service.SaveMultiLevelSettings(data, delegate(int result) {
                    UIUtils.CheckError(result == -2, "该基本信息或其上级节点已被授权，不能重复授权！");
				    UIUtils.CheckError(result == -3, "要设置的基本信息无效，请确认后重试！");
				    if(result == -4) {
                        UIUtils.CheckError(result == -4, "最多可以设置5000条记录，请确认后重试！");
				    }
				    UIUtils.CheckError(result != 0, "设置失败！");
				    MessageBox.Show("设置成功！", delegate() {
					    Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).Pager.Refresh();
				    });
			    });
			};
		}

		/// <summary>
		/// If the selected row holds 00000, the user must confirm and that entry is removed before
		/// the selector opens. Otherwise the selector opens directly.
		/// </summary>
		public void modifyRange(object sender, EventArgs e) {
			int i = Form.page.SelectedTab.TabIndex;
			var selectedData =Form.GetControl<DataGrid>(string.Format("grid{0}", i + 1)).SelectedRowData;
			if(selectedData!=null&&selectedData["typeid"].ToString()=="00000")
			{
				MessageBoxConfirm.ConfirmOk("由于以前拥有全部权限，现在重新设置，会导致该操作员保存方案中的相关数据丢失，要继续吗？", delegate() {
					IHashObject data = new HashObject();
					data["type"] = i;
					data["etypeID"] = etypeID;
					data["typeID"] = "00000";
					data["isusergrouplimit"] = isUserGroupLimit;
                    // SetmodifyRange runs inside the remove callback, so the selector opens only
                    // after the server has answered.
                    Service.RemoveMultiLevelSettings(data, delegate(int result) {
					  	SetmodifyRange();
			 	});
		    	});
			}
			else
			{
				SetmodifyRange();
			}
		}
		
		/// <summary>
		/// Replaces the current tab's range with the single 00000 entry after a yes/no
		/// confirmation; answering no does nothing.
		/// </summary>
		public void allRange(object sender, EventArgs e) {
			var index = Form.page.SelectedTab.TabIndex;
			var selectedData =
				Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).SelectedRowData;
			// Stops early when the selected row already holds 00000.
			UIUtils.CheckError(selectedData!=null&&selectedData["typeid"].ToString()=="00000", "已经是所有权限范围，无需设置！");

		    MessageBox.Confirm(
		        string.Format("此操作将清空操作员【{0}】原设定的{1}权限范围，直接授予所有{2}权限范围，请确认是否设置？",
		                      Form.userName.Value, baseName[index], baseName[index]), delegate(bool cresult) {
		        if(cresult) {
		            IHashObject data = new HashObject();
		            data["type"] = index;
		            data["etypeID"] = etypeID;
		            data["typeID"] = "00000";
                    data["isusergrouplimit"] = isUserGroupLimit;
		            Service.SaveMultiLevelSettings(data, delegate(int result) {
		                UIUtils.CheckError(result != 0, "设置失败");
		                MessageBox.Show("设置成功！", delegate() {
		                    Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).Pager.Refresh();
		                });
		            });
		        }
		    });
		}

		/// <summary>
		/// Grants 00000 on every tab from index 0 to TabCount-1. It uses the synchronous overload
		/// of SaveMultiLevelSettings, so the loop can stop at the first non-zero result.
		/// </summary>
		public void HaveAll(object sender, EventArgs e) {
            MessageBox.Confirm(
                string.Format("此操作将授予{1}【{0}】各类基本信息的所有权限范围，请确认是否设置？",
                              Form.userName.Value,isUserGroupLimit ? "角色":"操作员"), delegate(bool cresult) {
			if(cresult) {
                // Becomes yes once at least one tab has saved with result 0. Only then is the
                // success message shown and the whole form refreshed.
                string yesorno="no";
                for(int i = 0; i < Form.page.TabCount; i++)
                {
				    IHashObject data = new HashObject();
				    data["type"] = i;
				    data["etypeID"] = etypeID;
				    data["typeID"] = "00000";
                    data["isusergrouplimit"] = isUserGroupLimit;
                    int result = Service.SaveMultiLevelSettings(data);
                    if (result != 0)
                    {
                        break;
                    }
                    yesorno = "yes";
                }
                if (yesorno == "yes")
                {
                    MessageBox.Show("设置成功！", delegate()
                    {
                        Form.Refresh();
                    });
                }
			}
		});
		}

		/// <summary>
		/// Sends one request with an entry per grid row, turning each of the four boolean flags
		/// into 1 or 0. For example, a row with only modifyflag checked yields modifyflag 1 and 0
		/// for the rest. showMsgBox chooses between refreshing after a message and refreshing at
		/// once.
		/// </summary>
		public void saveSubLevelModify(int tabIndex, bool showMsgBox) {
			var rowDataList = Form.GetControl<DataGrid>(string.Format("grid{0}", tabIndex + 1)).SaveData();
			var dataList = new HashObjectList();
			foreach(IHashObject rowData in rowDataList) {
				IHashObject data = new HashObject();
				data["type"] = tabIndex;
				data["etypeid"] = etypeID;
				data["typeid"] = rowData["typeid"];

				data["modifyflag"] = rowData.GetValue<bool>("modifyflag") ? "1" : "0";
				data["assortflag"] = rowData.GetValue<bool>("assortflag") ? "1" : "0";
				data["disableflag"] = rowData.GetValue<bool>("disableflag") ? "1" : "0";
				data["delflag"] = rowData.GetValue<bool>("delflag") ? "1" : "0";
				dataList.Add(data);
			}
			Service.ModifySubMultiLevelSettings(
				dataList,
				delegate(int result) {
					UIUtils.CheckError(result != 0, "保存失败");
					if(showMsgBox)
						MessageBox.Show("保存成功！", delegate() {
							Form.GetControl<DataGrid>(string.Format("grid{0}", tabIndex + 1)).Pager.Refresh();
						});
					else
						Form.GetControl<DataGrid>(string.Format("grid{0}", tabIndex + 1)).Pager.Refresh();
				});
		}

		/// <summary>
		/// Keeps a row's flags consistent. Clearing modifyflag clears assortflag, disableflag and
		/// delflag, and checking any other flag column sets modifyflag, so no other flag stays on
		/// without it.
		/// </summary>
		public void DoCheckChange(object sender, EventArgs e) {
			var check = sender as CheckBoxColumn;
			int index = Form.page.SelectedTab.TabIndex;
			var selectedData =
				Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).SelectedRowData;
		    if(check.DataField == "modifyflag") {
				if(selectedData.GetValue<bool>("modifyflag") == false) {
					selectedData["assortflag"] = false;
					selectedData["disableflag"] = false;
					selectedData["delflag"] = false;
				}
			} else {
				if(selectedData.GetValue<bool>(check.DataField))
					selectedData["modifyflag"] = true;
			}
			// Writes the adjusted values back so the grid shows them.
			Form.GetControl<DataGrid>(string.Format("grid{0}", index + 1)).ModifySelectedRowData(selectedData);
		}

		public void doSave(object sender, EventArgs e) {
			int tabIndex = Form.page.SelectedTab.TabIndex;
		}

		public MultiLevelRangeSettingsAction() {
		}

		public MultiLevelRangeSettingsAction(MultiLevelRangeSettingsForm form)
			: base(form) {
		}

		protected override MultiLevelRangeSettingsForm CreateForm() {
			return GamlReader.LoadForm<MultiLevelRangeSettingsForm>("Service/MultiLevelRangeSettings.gaml");
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
			new SetTipMLevelTraveler().Set(sender, e);
		}
	}
}
