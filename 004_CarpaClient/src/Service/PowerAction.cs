/*
 * Drives the operator permission page: the left grid lists login operators, and the tree and right
 * grid (grid1) show the selected operator's modules and actions. Selecting an operator in doChange
 * sets which controls are enabled from the operator row, the logged-in operator id and the server
 * flags read in Initialize, then loads the tree and action list through PowerServiceProxy.
 * Checking an action in grid1 (doSelect) saves it, cascades to related rows and checks the
 * module's tree node. The fields flag and selectAll stop grid and tree change events raised by
 * that code from posting their own updates. Other handlers add, delete, copy and paste operators'
 * permissions, bind keys and manage login IP limits.
 */
using System; 
using System.Windows; 
using System.Windows.Browser;
using System.Windows.Controls; 
using System.Windows.Ink; 
using System.Windows.Media.Animation; 
using Galbenia.Windows.Controls;
using Carpa.Collections; 
using Carpa.Net; 
using Galbenia.Windows.Common; 
using Galbenia.Windows.Gaml; 
using Galbenia.Windows; 
using System.Collections;
using CarpaServer.Service.Proxy; 
using MessageBox = Galbenia.Windows.Common.MessageBox;
using TreeView = Galbenia.Windows.Controls.TreeView;
namespace CarpaClient.Service
{
	public class PowerAction : PageAction<PowerForm, PowerServiceProxy>
	{
		/// <summary>
		/// Set to 1 by doSelect just before it checks a tree node; DoTreeNodeIsCheckedChanged
		/// clears it and skips its own update for that one event.
		/// </summary>
		int flag = 0; 
		/// <summary>
		/// Number of grid1 column-change events doSelect should still ignore; doSelAll and doClear
		/// set it to the row count before changing every row at once.
		/// </summary>
		int selectAll = 0;
		/// <summary>
		/// Permission switches loaded once in Initialize; doChange combines them with the operator
		/// row to enable editing, key binding and IP buttons.
		/// </summary>
		bool isEditPower = true;
		bool CanBin = true;
		bool Bin = true;
		bool SetIP = true;
		bool ClearIP = true;
		public PowerAction(PowerForm form)
			: base(form)
		{
		}
		public PowerAction()
		{
		}
		protected override PowerForm CreateForm()
		{
			return GamlReader.LoadForm<PowerForm>("Service/Power.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();
			// These values must be read before any operator is selected, because doChange uses
			// them for every enable decision.
			isEditPower = Convert.ToBoolean(Form.EditPower.Value); 
			CanBin = Convert.ToBoolean(ServerContext["isEnabledCan"]); 
			Bin = Convert.ToBoolean(ServerContext["isEnabledBin"]);
			SetIP = Convert.ToBoolean(ServerContext["ipEnableEdit"]);
			ClearIP = Convert.ToBoolean(ServerContext["ipEnableDel"]);

			#region 查找
			// Ctrl+F toggles the search panel; typing enables the up/down buttons, which step
			// through the operator grid.
			Form.hkSearch.Shortcut = Shortcut.CtrlF; 
			Form.hkSearch.Execute += new EventHandler(hkSearch_Execute);
			Form.txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);

			Form.btnSearchClose.Click += new EventHandler(btnSearchClose_Click);
			Form.btnSearchDown.Click += new EventHandler(btnSearchDown_Click);
			Form.btnSearchUp.Click += new EventHandler(btnSearchUp_Click);
			#endregion
		}

		#region 查找
		void hkSearch_Execute(object sender, EventArgs e)
		{
			// The shortcut acts as a toggle: a second press closes the panel and clears its text
			// and result label.
			if (Form.hpSearch.IsVisible)
			{
				btnSearchClose_Click(null, null);
			}
			else
			{
				Form.hpSearch.IsVisible = true;
				Form.txtSearch.Focus(true);
			}
		}

		private void btnSearchClose_Click(object sender, EventArgs e)
		{
			Form.lblResult.Text = "";
			Form.hpSearch.IsVisible = false;
			Form.txtSearch.Text = "";
		}

		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			bool isEnabled = false;
			try
			{
				// The up and down buttons are enabled only when there is text to search for; any
				// failure reading the box leaves them disabled.
				isEnabled = !string.IsNullOrEmpty(Form.txtSearch.Text);
			}
			catch
			{
				isEnabled = false;
			}
			finally
			{
				Form.btnSearchUp.IsEnabled = Form.btnSearchDown.IsEnabled = isEnabled;
			}
		}

		private void btnSearchUp_Click(object sender, EventArgs e)
		{
			// Case-insensitive substring match on the user code or full name, searching backwards
			// from the row above the selection and stopping at the first hit, with no wrap-around;
			// e.g. with row 5 selected it tests rows 4, 3, 2, 1, 0, then shows the not-found
			// message.
			string keywords = Form.txtSearch.Text.ToLower();
			for (int i = Form.grid.SelectedRowIndex - 1; i >= 0; i--)
			{
				if (i >= Form.grid.RecordCount || i < 0)
					continue;
				IHashObject item = Form.grid.GetRowData(i); 
				if (item.GetValue<string>("etypeid_eusercode").ToLower().IndexOf(keywords) > -1 || item.GetValue<string>("etypeid_efullname").ToLower().IndexOf(keywords) > -1)
				{
					Form.grid.SelectedRowIndex = i;
					return;
				}
			}
			MessageBox.Show("找不到操作员：\"" + Form.txtSearch.Text + "\"");
		}

		private void btnSearchDown_Click(object sender, EventArgs e)
		{
			// Same match as btnSearchUp_Click but forwards, from the row below the selection to
			// the last record, again without wrapping.
			string keywords = Form.txtSearch.Text.ToLower();
			for (int i = Form.grid.SelectedRowIndex + 1; i < Form.grid.RecordCount; i++)
			{
				if (i >= Form.grid.RecordCount || i < 0)
					continue;
				IHashObject item = Form.grid.GetRowData(i);
				if (item.GetValue<string>("etypeid_eusercode").ToLower().IndexOf(keywords) > -1 || item.GetValue<string>("etypeid_efullname").ToLower().IndexOf(keywords) > -1)
				{
					Form.grid.SelectedRowIndex = i;
					return;
				}
			}
			MessageBox.Show("找不到操作员：\"" + Form.txtSearch.Text + "\"");
		}


		#endregion

		//选中节点时触发 检查、取消都会触发
		internal void DoTreeNodeIsCheckedChanged(object sender, TreeNodeIsCheckedChangedEventArgs e)
		{
			// Handles both checking and unchecking a module node; it needs a selected operator and
			// node data, and always posts action "000" for the module.
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null)
				return;

			IHashObject data = (IHashObject)e.Node.Data;
			if (data == null)
				return;
			var etypeid = item.GetValue<string>("etypeid", "");
			var moduleid = data.GetValue<string>("id", "");
			string actionid = "000";
			// A node checked by doSelect after its own save arrives here with flag set; the flag
			// is consumed and no second update is sent.
			if (flag == 1)
			{
				flag = 0; 
			}
			else
			{
				// Module id "0" is sent to the server as an empty string.
				Service.UpdatePower(etypeid, moduleid == "0" ? "" : moduleid, actionid, (re) => 
				{ 
					if (re)
					{

						// For module "0" with no previous check state, the whole tree and the
						// unfiltered action list are reloaded; otherwise only that module's
						// actions are queried again.
						if (moduleid == "0" && e.OldValue == null)
						{
							Service.GetTree(etypeid, r =>
							{
								Form.tree.DataSource = r;
								Service.DoQueryAction("", etypeid, list =>
								{
									Form.grid1.DataSource = list;
								});
							});
						}
						else
						{
							Service.DoQueryAction(moduleid, etypeid, list => Form.grid1.DataSource = list);
						}
					}
				});
			}
		}
		internal void onSelectionChange(object sender, EventArgs e)
		{
			// Re-queries grid1 for the node now selected in the tree; it does nothing without both
			// a selected operator and node data.
			var item = Form.grid.SelectedRowData;
			if (item == null) return;

			TreeNode selectedNode = (sender as TreeView).SelectedNode;
			if (selectedNode == null) return;
			IHashObject data = (IHashObject)selectedNode.Data;
			if (data == null) return;


			string etypeid = item.GetValue<string>("etypeid", "");
			string moduleid = data.GetValue<string>("id", "");
			Service.DoQueryAction(moduleid, etypeid, list => Form.grid1.DataSource = list);
		}

		internal void doChangeNode(object sender, EventArgs e)
		{
			
			TreeNode node = (sender as TreeView).SelectedNode; 
			if (node == null) return;
			if (node.Data == null) return;
			var item = Form.grid.SelectedRowData;
			if (item == null) return;
			IHashObject data = (IHashObject)node.Data;
			if (data == null) return;
			string etypeid = item.GetValue<string>("etypeid", "");
			string moduleid = data.GetValue<string>("id", "");
			// Remembers the module in the form so doSelAll and doClear act on it; doChange resets
			// it to 0 when another operator is chosen.
			Form.moduleid.Value = moduleid;
			Service.DoQueryAction(moduleid, etypeid, list => Form.grid1.DataSource = list);
		}

		//点击右侧节点下面的权限时触发
		internal void doSelect(object sender, ColumnChangeEventArgs e)
		{
		   
			// Events raised while doSelAll/doClear change every row are counted down and ignored,
			// so each row does not post its own update.
			if (selectAll != 0)
			{
				selectAll--;
				return;
			}
			var data1 = Form.grid1.SelectedRowData; 
			if (data1 == null) return;
			var item = Form.grid.SelectedRowData;
			if (item == null) return;
			string etypeid = item.GetValue<string>("etypeid", "");
			string moduleid = data1.GetValue<string>("moduleid");
			string actionid = data1.GetValue<string>("actionid");
			TreeNode newNode = Form.tree.LocateNode("id", moduleid);
			bool isCheck = false;
			// choosed2 is read from the clicked row, so isCheck decides whether the cascade below
			// checks or clears related rows.
			isCheck = data1.GetValue<bool>("choosed2");
			// Nothing is saved when the row's module cannot be found in the tree.
			if (newNode != null)
			{
				Service.UpdatePower(etypeid, moduleid, actionid, (re) => 
				{
					if (re)
					{ 
						var list = Form.grid1.DataSource;
						for (int i = 0; i < list.Count; i++)
						{
							 IHashObject tempdata = (IHashObject)list[i]; 
							 var moduleid1 = tempdata.GetValue<string>("moduleid");
							 var actionid1 = tempdata.GetValue<string>("actionid");
							if (isCheck)
							{
								// When checking, "000" rows of modules whose id is a prefix of the
								// clicked module are checked too; e.g. clicking module "0102"
								// checks the "000" row of module "01", since its prefix of length
								// 2 is "01".
								if (!data1.Equals(tempdata) && actionid1 == "000" && moduleid1 == AppUtils.Left(moduleid, moduleid1.Length))
								{
									tempdata["choosed2"] = true;
									Form.grid1.ModifyRowData(i, tempdata, true);
								}
							} 
							if (!isCheck)
							{
								// When unchecking, this runs only if the clicked action is "000";
								// every other row whose module id starts with the clicked module
								// id is cleared, e.g. unchecking "01"/"000" clears all rows of
								// "0102".
								if (!data1.Equals(tempdata) && actionid == "000" && moduleid == AppUtils.Left(moduleid1, moduleid.Length))
								{
									tempdata["choosed2"] = false;
									Form.grid1.ModifyRowData(i, tempdata, true);
								}
							} 
							if (isCheck)
							{
								bool isAdd;
								// Checking one of these listed actions also checks the paired
								// action given here, in the same module.
								if ((actionid == "009" && actionid1 == "157") || (actionid == "010" && actionid1 == "158") || (actionid == "051" && actionid1 == "157") || (actionid == "052" && actionid1 == "158") || (actionid == "053" && actionid1 == "159") || (actionid == "054" && actionid1 == "160") || (actionid == "056" && actionid1 == "145") || (actionid == "078" && actionid1 == "145"))
								{
									isAdd = true;
								}
								else
								{
									isAdd = false;
								}
								if (isAdd)
								{
									// choosed2 may hold "1"/"true" or a bool, so both spellings
									// count as already checked; only unchecked partners are
									// changed and saved with a separate UpdatePower on the clicked
									// module.
									if ((tempdata.GetValue<string>("choosed2") ?? "").ToLower() != "1" && (tempdata.GetValue<string>("choosed2") ?? "").ToLower() != "true")
									{
										tempdata["choosed2"] = true;
										Form.grid1.ModifyRowData(i, tempdata, true);
										Service.UpdatePower(etypeid, moduleid, actionid1, (re1) => 
										{
										});
									}
								}
							}
							else
							{
								// Unchecking action "145" also clears rows holding action "056" or
								// "078" that are still set, saving each with its own UpdatePower
								// call.
								if ((actionid == "145" && actionid1 == "056") || (actionid == "145" && actionid1 == "078"))
								{
									if ((tempdata.GetValue<string>("choosed2") ?? "").ToLower() != "" && (tempdata.GetValue<string>("choosed2") ?? "").ToLower() != "false")
									{
										tempdata["choosed2"] = false;
										Form.grid1.ModifyRowData(i, tempdata, true);
										Service.UpdatePower(etypeid, moduleid, actionid1, (re1) => 
										{
										});
									}
								}
							}
						}
						// Sets the tree node checked after the save; flag arms the handshake with
						// DoTreeNodeIsCheckedChanged so that it does not post another update.
						if (newNode.IsChecked != true)
						{
							flag = 1;
							newNode.IsChecked = true;
						}
					}
				});
			}
		}

		//选中左侧操作员触发
		internal void doChange(object sender, EventArgs e)
		{
			// With no operator selected, the tree, action grid and all-permission panel are all
			// hidden.
			Form.allPower.IsVisible = false; 
			var item = Form.grid.SelectedRowData;
			if (item == null)
			{
				Form.tree.IsVisible = false;
				Form.grid1.IsVisible = false;
				Form.allPower.IsVisible = false;
				return;
			}
			string etypeid = item.GetValue<string>("etypeid", "");
			string operatorid = Form.operatorid.Value.ToString();
			int ispos = item.GetValue<int>("ispos", 0);
			// Operator "00000", whom the delete and copy messages treat as administrator, gets no
			// tree, action grid or select/clear buttons; the allPower panel is shown instead.
			Form.grid1.IsVisible = etypeid != "00000"; 
			// Rows with ispos 1 are read-only for all permission editing; an operator also cannot
			// edit their own actions here.
			Form.grid1.IsEnabled = ispos != 1 && operatorid != etypeid && isEditPower;
			// && binds before ||, so the logged-in operator's own row enables CP even without edit
			// permission or with ispos 1.
			Form.CP.IsEnabled = ispos != 1 && isEditPower || etypeid == operatorid; 
			// Select-all and clear are enabled only when the logged-in operator is "00000".
			Form.btnAll.IsEnabled = ispos != 1 && operatorid == "00000";
			Form.btnAll.IsVisible = etypeid != "00000";
			Form.btnClear.IsEnabled = ispos != 1 && operatorid == "00000";
			Form.btnClear.IsVisible = etypeid != "00000";
			Form.vv.IsEnabled = ispos != 1 && etypeid != "00000" && etypeid != operatorid&& isEditPower;
			Form.copy.IsEnabled = ispos != 1 && isEditPower;
			Form.Bin.IsEnabled = ispos != 1 && Bin;
			Form.CanBin.IsEnabled = ispos != 1 && CanBin;
            Form.SETIP.IsEnabled = ispos != 1 && SetIP;
            Form.ClearIP.IsEnabled = ispos != 1 && ClearIP;
			
			Form.dj.IsEnabled = etypeid != "00000" && etypeid != operatorid&& isEditPower;
			Form.tree.IsEnabled = ispos != 1 && isEditPower ;
			Form.tree.IsVisible = etypeid != "00000";
			Form.allPower.IsVisible = etypeid == "00000";

			// The action list is queried only after the tree has loaded, with an empty module id
			// so it is not limited to one module.
			Service.GetTree(etypeid, result =>
			{
				Form.tree.DataSource = result;
				Service.DoQueryAction("", etypeid, (list) => Form.grid1.DataSource = list);
			});

			// Resets the remembered module, so doSelAll/doClear before any node is chosen use "0".
			Form.moduleid.Value = 0;
		}

		//取消安全钥匙绑定
		internal void doCanBin(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null) return;
			var etypeid = item["etypeid"].ToString(); 
			// On success the operator grid's pager is refreshed so the binding state shown is
			// current.
			Service.CancelDogBind(etypeid, re => { if (re) { MessageBox.Show("取消安全钥匙绑定成功", () => { Form.grid.Pager.Refresh(); }); } }
				);
		}

		//Bin卡绑定
		internal void doBin(object sender, EventArgs e)
		{
			string id = ""; 
			double applevel = 0.0;
			IHashObject item = Form.grid.SelectedRowData; 
			if (item == null) return;
			ScriptObject m_ePass = null; 
			try
			{
				// Reads the key id and application level through a browser ActiveX object; failure
				// to create or call it reports that the key driver is missing.
				m_ePass = (ScriptObject)HtmlPage.Window.CreateInstance("ActiveXObject",new object[] { "goPass.ePass" });
				id = (string)m_ePass.Invoke("Get_ePassId");
				applevel = (double)m_ePass.Invoke("Get_AppLevel");
			}
			catch
			{
				UIUtils.CheckError(true, "请安装安全钥匙驱动程序！");
			}
			finally
			{
				m_ePass = null;
			}
			// An empty id means no key was read, so the user is told to insert the key.
			if (id == "")
				UIUtils.CheckError(true,"请先插入安全钥匙！");

			var etypeid = item["etypeid"].ToString();
			// Operator "00000" may bind only a key whose application level is non-zero.
			UIUtils.CheckError(etypeid=="00000" && applevel == 0, "管理员只能绑定高级安全钥匙");
			Service.DogBind(id, applevel, etypeid, re => { if (re) { MessageBox.Show("安全钥匙绑定成功", () => { Form.grid.Pager.Refresh(); }); } }
				); 
		}

		//复制权限
		internal void doCopy(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null) return;
			string typeid = item.GetValue<string>("etypeid");
			string operatorid = Form.operatorid.Value.ToString();
			if (typeid == "00000")
			{
				UIUtils.CheckError(true, "不能复制管理员权限"); 
			}
			string fullname = item.GetValue<string>("etypeid_efullname");
			string branchId = item.GetValue<string>("branchid") ;
			// The copied operator's id, name and branch are kept in form fields, where doV reads
			// them as its source.
			Form.copyid.Value = typeid;
			Form.copyname.Value = fullname;
			Form.copybranchid.Value = branchId;
			MessageBox.Show("复制成功！");
		}

		//粘贴权限
		internal void doV(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null) return;
			string typeid = item.GetValue<string>("etypeid");
			string operatorid = Form.operatorid.Value.ToString();
			var fullname = item.GetValue<string>("etypeid_efullname");
			var copyid = Form.copyid.Value.ToString();
			var copyname = Form.copyname.Value.ToString();
			// Pasting does nothing until doCopy has stored a source.
			if (string.IsNullOrEmpty(copyid) || string.IsNullOrEmpty(copyname)) return;
			// The target cannot be the copied operator itself or the logged-in operator.
			UIUtils.CheckError(typeid == copyid || typeid == operatorid, "无法将权限复制给当前操作员自己！");
			var branchId = item.GetValue<string>("branchid");
			var copyBranchId = Form.copybranchid.Value.ToString();
			// Copying is allowed only when the first five characters of both branch ids match.
			UIUtils.CheckError(AppUtils.Left(branchId, 5) != AppUtils.Left(copyBranchId, 5), "无法将权限在本部机构与加盟机构之间复制！");
			MessageBoxConfirm.ConfirmOk("当前操作将把操作员" + copyname + "的权限复制给操作员" + fullname + "，确认继续？",
			() =>
			{
				Service.Copy(copyid, typeid, (re) =>
				{
					if (re)
					{
						MessageBox.Show("成功将操作员" + copyname + "的权限复制给操作员" + fullname, () => 
						{ 
							// After a successful copy the selected operator is reloaded through
							// doChange to show the new permissions.
							doChange(sender, e); 
						});
					}
				});
			});
		}

		//修改密码
		internal void doEditPassword(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null) return;
			string typeid = item.GetValue<string>("etypeid");
			string fullname = item.GetValue<string>("etypeid_efullname");
			string operatorid = Form.operatorid.Value.ToString();
			// Apart from operator "00000", users may change only their own password.
			UIUtils.CheckError(operatorid != "00000" && typeid != operatorid, "不能修改他人密码"); 
			ChangePassword2Action page = new ChangePassword2Action();
			page.PageParams["typeid"] = typeid;
			page.PageParams["fullname"] = fullname;
			page.ExecuteModal();
		}
		//删除
		internal void doDel(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null) return;
			string typeid = item.GetValue<string>("etypeid") ;
			UIUtils.CheckError(typeid == "00000", "管理员不能删除");
			// Deleting uses the same SaveLoginUser call as adding, with first argument 4 instead
			// of 1 and empty strings and 0 for the rest.
			Service.SaveLoginUser(4, typeid, "", "",0, re => { if (re) { MessageBox.Show("删除成功", () => { Form.grid.Pager.Refresh(); }); } }
				);
		}

		internal void doAdd(object sender, EventArgs e)
		{
			var arg = new HashObject();
			arg["singelmore"] = "S";
			arg["isvch"] = 0;
			arg["isonlylist"] = 1;
			arg["parentcontrolid"] = "00000";
			arg["bDisplayStop"] = 0 ;
			// Opens the "E" selector with these options; doEtypeSelectorEnterPress receives the
			// result.
			CarpaClient.Selector.SelectorUtils.NoControlCallSelector(this.doEtypeSelectorEnterPress, "E", arg);
		}
		internal void doEtypeSelectorEnterPress(object sender, EventArgs e, IHashObject result)
		{
			if (result == null)
				return;
			// Only the first returned record is used; the operator is added with ispos 0, unlike
			// doEtypePosSelectorEnterPress.
			var data = (IList)result["returndata"];
			string etypeid = ((IHashObject)data[0]).GetValue<string>("etypeid") ;
			int ispos = 0;  
			Service.SaveLoginUser(1, etypeid, "", "", ispos, re => { if (re) { MessageBox.Show("添加成功", () => { Form.grid.Pager.Refresh(); }); } }
				);
		}

		internal void doHelp(object sender, EventArgs e)
		{
			// Shows the security help page modally.
			var Action = new CarpaClient.DoubleCheck.SecurityHelpAction();
			Action.ExecuteModal(); 
		}


		//全量授权
		internal void doSelAll(object sender, EventArgs e)
		{
 			var rows = Form.grid1.DataSource; 
			if (rows.Count == 0)
				return;
			// Set before the save so the events from SelectAll below are ignored by doSelect; it
			// is zeroed again only after a successful save.
			selectAll = rows.Count;
			string moduleid = Form.moduleid.Value.ToString();
			var item = Form.grid.SelectedRowData;   
			if (item == null) return;
			string etypeid = item.GetValue<string>("etypeid", "");
			// Saves every action of the remembered module with value 1 in one call, then updates
			// the grid locally instead of re-querying.
			Service.UpdatePowerS(etypeid, moduleid, 1, re => 
			{
				if (re)
				{
					Form.grid1.SelectAll();
					MessageBox.Show("权限修改成功！");
					selectAll = 0;
				}
			});
		}

		//全部清除
		internal void doClear(object sender, EventArgs e)
		{
 			var rows = Form.grid1.DataSource;
			if (rows.Count == 0)
				return;
			// Mirror of doSelAll: value 0 is saved for the module and DeselectAll clears grid1,
			// with selectAll suppressing the per-row events.
			selectAll = rows.Count;
			string moduleid = Form.moduleid.Value.ToString();
			var item = Form.grid.SelectedRowData;
			if (item == null) return;
			string etypeid = item.GetValue<string>("etypeid", "");
			Service.UpdatePowerS(etypeid, moduleid, 0, re => 
			{
				if (re)
				{
					Form.grid1.DeselectAll();
					MessageBox.Show("权限修改成功！");
					selectAll = 0;
				}
			});
		}

		internal void multiLevelSet(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null)
				return;
			string etypeid = item["etypeid"].ToString();
			string branchid = item["branchid"].ToString();
			// Operator "00000" is rejected with a message.
			UIUtils.CheckError(etypeid == "00000", "管理员拥有所有权限，不用设置！");

			MultiLevelRangeSettingsAction mult = new MultiLevelRangeSettingsAction();
			mult.PageParams["etypeid"] = etypeid;
			mult.PageParams["branchid"] = branchid;
			mult.ExecuteModal();
			// The operator grid is refreshed when the multi-level settings page closes.
			mult.Form.Closed +=
				delegate(object sender2, EventArgs e2)
				{
					Form.grid.Pager.Refresh();
				};
		}

		//自动展开树的根节点
		internal void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e)
		{
			// Only root nodes are expanded; deeper nodes keep their default state.
			if (e.Node.ParentNode == null)
			{
				e.Node.IsExpanded = true;
			}
		}
		#region 全部数据加载完后触发事件

		//全部数据加载完后触发事件
		internal void doAfterDataBind(object sender, EventArgs e)
		{
			var rows = Form.grid1.DataSource;
			for (int i = 0; i < rows.Count; i++)
			{
				var item = (IHashObject)rows[i];
				// Rows without isenabled = 1, including rows lacking the key, are disabled,
				// coloured green and hinted that the logged-in operator lacks the permission to
				// give.
				if (item.GetValue<int>("isenabled", 0) != 1)
				{ 
					Form.grid1.SetRowEnabled(i, false);
					Form.grid1.SetRowColumnBackColor(i, Form.grid1.Columns["choosed2"], "#99FF99");
					Form.grid1.SetRowColumnBackColor(i, Form.grid1.Columns["modulename"], "#99FF99");
					Form.grid1.SetRowColumnBackColor(i, Form.grid1.Columns["actionname"], "#99FF99");
					Form.grid1.SetRowHint(i, "本人无此权限，无法将此权限赋给他人！");
				}
				else 
				{
					Form.grid1.SetRowHint(i, "单击选中或取消！");
				}
			}
		}
		#endregion




		//添加操作员（现场综合维护专用）
		internal void doAddPos(object sender, EventArgs e)
		{
			var arg = new HashObject();
			arg["singelmore"] = "S";
			arg["isvch"] = 0;
			arg["isonlylist"] = 1;
			arg["parentcontrolid"] = "00000";
			arg["bDisplayStop"] = 0;
			CarpaClient.Selector.SelectorUtils.NoControlCallSelector(this.doEtypePosSelectorEnterPress, "E", arg);
		}
		//添加操作员（现场综合维护专用）
		internal void doEtypePosSelectorEnterPress(object sender, EventArgs e, IHashObject result)
		{
			if (result == null)
				return;
			var data = (IList)result["returndata"];
			string etypeid = ((IHashObject)data[0]).GetValue<string>("etypeid"); 
			// Same flow as doEtypeSelectorEnterPress, but the operator is saved with ispos 1,
			// which doChange treats as read-only.
			int ispos = 1;
			Service.SaveLoginUser(1, etypeid, "", "", ispos, re => { if (re) { MessageBox.Show("添加成功", () => { Form.grid.Pager.Refresh(); }); } }
				);
		}

		#region 增加登录IP限制
		//设置IP地址
		internal void setIPAddr(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null)
			{
				return;
			}
			string etypeId = item["etypeid"].ToString();
			PageAction page = new AddIpAddrAction();
			// The whole selected row is passed as page parameters, and the grid is refreshed
			// whether the dialog ends with OK or Cancel.
			page.PageParams = item;
			page.ExecuteModal();
			page.Form.Ok += (sender1, e1) => Form.grid.Pager.Refresh();
			page.Form.Cancel += (sender1, e1) => Form.grid.Pager.Refresh();
		}

		//清除IP地址
		internal void clearIPAddr(object sender, EventArgs e)
		{
			var data = Form.grid.SelectedRowData;
			if (data == null)
			{
				// With no operator selected this reports a message before the confirmation is
				// shown.
				UIUtils.CheckError(true, "请选择您要删除IP的操作员！");
			}
			MessageBoxConfirm.ConfirmOk("您是否要清空该操作员登录的IP地址？", () =>
			{
				Service.ClearIPAddr(data["etypeid"].ToString(), success =>
				{
					if (success)
					{
						MessageBox.Show("该操作员的IP地址已成功清除！", () => { Form.grid.Pager.Refresh(); });
					}
				});
			});
		}
		//批量设置IP地址
		internal void batchSetIPAddr(object sender, EventArgs e)
		{
			IHashObject item = Form.grid.SelectedRowData;
			if (item == null)
			{
				UIUtils.CheckError(true, "请选择您要作为复制IP的源操作员！");
			}
			// Rows with ispos "1" cannot be the source of an IP copy.
			UIUtils.CheckError(item["ispos"].ToString() == "1", "POS操作员不能作为复制IP的源操作员！");
			var operid = item["etypeid"].ToString();
			var page = new AddIpAllAddrBaseAction();
			page.Form.PageParams["etypeid"] = operid;
			page.ExecuteModal();
			page.Form.Ok += (sender1, e1) => Form.grid.Pager.Refresh();
		}
		internal void batchClearIP(object sender, EventArgs e)
		{
			MessageBoxConfirm.ConfirmOk("您是否要清空所有操作员登录的IP地址？", () =>
			{
				// An empty operator id is sent to clear the IP addresses of all operators, as the
				// confirmation and result messages state.
				Service.ClearIPAddr("", success =>
				{
					if (success)
					{
						MessageBox.Show("所有操作员的IP地址已成功清除！", () => { Form.grid.Pager.Refresh(); });
					}
				});
			});
		}
		internal void onLimitLogin(object sender, EventArgs e)
		{
			//--新需求 （根据mac地址 ip地址 和机器名限制不同的用户）
			var page = new CarpaClient.Service.UserMacInfoAction();
			page.ExecuteModal();
		}

		internal void doLimitTime(object sender, EventArgs e)
		{
			// Opens the login-time limit page modally; like onLimitLogin it does not use the grid
			// selection.
			var page = new CarpaClient.Service.UserLoginTimeBaseAction();
			page.ExecuteModal();
		}
		#endregion
	}
}
