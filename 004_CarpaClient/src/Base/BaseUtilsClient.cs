/*
 * Serves the add, copy, edit, stop, start and delete actions of base-data maintenance pages built
 * around a grid named "grid" and, on most pages, a tree named "tree1". A base-type code ("P", "B",
 * "E", "K", "D", "A", …) chooses both the edit popup (ChoiseBaseForm) and the table name
 * (getDbNameByBaseType). Each action opens a modal popup or asks for confirmation, then calls the
 * server through baseIntf or BaseUtilsClientForServer, and afterwards refreshes the grid and
 * sometimes rebuilds the tree. The instance fields showStopped and parentid carry page state from
 * one call to the next. The static field selectornode holds the result of the tree search that
 * doRefreshTree runs, so it is shared by every instance.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
using System.Text.RegularExpressions;
using System.Numerics;
using CarpaClient.Utils;
using CarpaClient.Service;
using Stack = System.Collections.Stack;
using SelneFen.Base;

namespace CarpaClient.Base
{
	public partial class BaseUtilsClient
	{
		/// <summary>
		/// Service used by doStart, doStop, doDelete and the account-limit lookup in
		/// EditPopupLoaded; it must be set through either constructor before those run.
		/// </summary>
		private BaseIntf baseIntf;
		/// <summary>
		/// Only the two-argument constructor sets this, and IsShowTree and SaveTreeIsShow read it,
		/// so an instance built with one argument cannot use those two methods.
		/// </summary>
		private Galbenia.Windows.Controls.Form form;
		/// <summary>
		/// Toggled by doShowStopped and passed to BaseStop so the server knows whether stopped rows
		/// are currently listed.
		/// </summary>
		public bool showStopped = false;
		/// <summary>
		/// Holds the typeid of the tree node last used by doRefreshGridByTree; it keeps its earlier
		/// value when no node is selected.
		/// </summary>
		public string parentid = string.Empty;

		public BaseUtilsClient(BaseIntf baseIntf)
		{
			this.baseIntf = baseIntf;
		}

		public BaseUtilsClient(BaseIntf baseIntf, Galbenia.Windows.Controls.Form form)
		{
			this.baseIntf = baseIntf;
			this.form = form;
			// FindControl can return null here, so pages without a "showTree" button skip the
			// toggle wiring.
			SpeedButton showBtn = this.form.FindControl<SpeedButton>("showTree");
			if (showBtn != null)
			{
				showBtn.Click += (sender1, e1) =>
				{
					IsShowTree();
				};
				// The handler is attached before DoClick so that this simulated press already runs
				// IsShowTree once during construction, flipping tree1's visibility from its
				// designed value and sizing the grid to match.
				showBtn.DoClick();
			}
		}

		public void doReplicate(Galbenia.Windows.Controls.Form form, string BaseType)
		{
			// A selected row turns the add into a copy: flag 0 means plain add and flag 1 means
			// copy from the selected row; parid stays empty so no category check is made.
			DataGrid grid = form.GetControl<DataGrid>("grid");
			IHashObject data = grid.SelectedRowData;
			if (data == null)
				this.doAdd(form, BaseType, 0, "");
			else
				this.doAdd(form, BaseType, 1, "");
		}

		#region 刷新Grid数据

		/// <summary>
		/// 根据左边树的数据刷新右边的Grid
		/// </summary>
		/// <param name="form">窗体</param>
		/// <param name="PageParams">参数集合</param>
		public void doRefreshGridByTree(Galbenia.Windows.Controls.Form form, IHashObject PageParams)
		{
			DataGrid grid = form.GetControl<DataGrid>("grid");
			Galbenia.Windows.Controls.TreeView tree1 = form.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
			Galbenia.Windows.Controls.TreeNode node = tree1.SelectedNode;
			// With no selected node the grid is left as it was, and so is parentid.
			if (node == null) return;
			// The caller's PageParams object is changed in place: its "parid" becomes the node's
			// typeid before the pager reloads with it.
			PageParams["parid"] = ((IHashObject)node.Data)["typeid"];
			grid.Pager.Refresh(PageParams);
			grid.UpdateLayout();
			parentid = ((IHashObject)node.Data)["typeid"].ToString();
		}

		#endregion

		#region 刷新树的方法

		/// <summary>
		/// 刷新树
		/// </summary>
		/// <param name="form">窗体</param>
		/// <param name="parid">父编码</param>
		/// <param name="dbname">表名</param>
		/// <param name="parentnode">父节点</param>
		public static void doRefreshTree(Galbenia.Windows.Controls.Form form, string parid, string dbname, string parentnode)
		{
			Galbenia.Windows.Controls.TreeView tree1 = form.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
			// The selection is captured before DataSource is replaced, because the reload builds
			// new node objects; the old node is kept only to find its typeid in the new tree.
			Galbenia.Windows.Controls.TreeNode node = tree1.SelectedNode;
			BaseUtilsClientForServer baseinfo = new BaseUtilsClientForServer();
			tree1.DataSource = baseinfo.getTreeViewData(parid, dbname, parentnode);
			if (node == null) return;//不存在选择行
			Galbenia.Windows.Controls.TreeNodeCollection selectformnode = tree1.ChildNodes;
			// selectornode is static and kept from earlier searches, so it must be cleared here or
			// the check below would pick up a stale node.
			selectornode = null;
			findselectornode(selectformnode, node);//遍历树节点
			if (selectornode != null)
			{
				//获取父节点
				setparentnodeIsExpand(selectornode);
				tree1.SelectedNode = selectornode;
			}
		}

		/// <summary>
		/// Walks up through ParentNode recursively and expands each ancestor, stopping at a
		/// top-level node whose ParentNode is null.
		/// </summary>
		private static void setparentnodeIsExpand(Galbenia.Windows.Controls.TreeNode sonnode)
		{
			if (sonnode.ParentNode == null) return;
			sonnode.ParentNode.IsExpanded = true;
			setparentnodeIsExpand(sonnode.ParentNode);
		}

		/// <summary>
		/// Result slot for findselectornode, shared by every instance and every form because it is
		/// static; doRefreshTree clears it before each search.
		/// </summary>
		private static Galbenia.Windows.Controls.TreeNode selectornode = null;

		/// <summary>
		/// Depth-first search by typeid string: a non-matching node with children is searched
		/// first, and a hit anywhere below makes every level break out of its loop. Every node's
		/// Data must be an IHashObject holding "typeid".
		/// </summary>
		private static void findselectornode(Galbenia.Windows.Controls.TreeNodeCollection tnc, Galbenia.Windows.Controls.TreeNode tn)
		{
			foreach (Galbenia.Windows.Controls.TreeNode nowtn in tnc)
			{
				// Descent happens only for nodes whose typeid differs from the target, so a
				// matching node's own children are never searched.
				if (((IHashObject)tn.Data)["typeid"].ToString() != ((IHashObject)nowtn.Data)["typeid"].ToString() && nowtn.HasChildren)//继续遍历树
				{
					findselectornode(nowtn.ChildNodes, tn);
				}
				// Checked after the recursive call so a match found deeper stops the scan of the
				// remaining siblings at this level.
				if (selectornode != null)
				{
					break;
				}
				if (((IHashObject)tn.Data)["typeid"].ToString() == ((IHashObject)nowtn.Data)["typeid"].ToString())//目标节点
				{
					selectornode = nowtn;
				}
			}
		}
		#endregion

		/// <summary>
		/// Maps a base-type code to its table name. Codes not listed, such as "A",
		/// "Ac_CashMoneyItems" or "QuestionReply", return an empty string.
		/// </summary>
		private static string getDbNameByBaseType(string BaseType)
		{
			switch (BaseType)
			{
				case "P":
					return "ptype";
				case "B":
					return "btype";
				case "B1":
					return "btype1";
				case "B2":
					return "btype2";
				case "E":
					return "employee";
				case "K":
					return "stock";
				case "D":
					return "department";
				case "S":
					return "stype";
				case "AreaType":
					return "AreaType";
				default:
					return "";
			}
		}

		#region 增加按钮(doAdd)方法

		/// <summary>
		/// 是否显示树
		/// </summary>
		public void IsShowTree()
		{
			Galbenia.Windows.Controls.TreeView tree1 = form.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
			DataGrid grid = form.GetControl<DataGrid>("grid");
			SpeedButton showBtn = (SpeedButton)form.GetControl<Galbenia.Windows.Controls.SpeedButton>("showTree");

			// Each call flips visibility, and the button hint, arrow text and grid width follow
			// the new state.
			tree1.IsVisible = !tree1.IsVisible;
			showBtn.Hint = tree1.IsVisible ? "收起" : "展开";
			showBtn.Text = tree1.IsVisible ? "《" : "》";
			// The grid takes the host width minus 285 when the tree shows and minus 30 when it is
			// hidden; for a 1280-wide host that is 995 or 1250.
			grid.Width = UIUtils.ApplicationHostSize.Width - (tree1.IsVisible ? 285 : 30);

		}

		public void SaveTreeIsShow(string BaseType)
		{
			string dbname = getDbNameByBaseType(BaseType);
			Galbenia.Windows.Controls.TreeView tree1 = form.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
			BaseUtilsClientForServer baseinfo = new BaseUtilsClientForServer();
			// Stores the current tree visibility for this base type's table; an unmapped code
			// sends an empty table name.
			baseinfo.SaveTreeIsShow(dbname, tree1.IsVisible);
		}

		/// <summary>
		/// flag is 0 for add, 1 for copy from the selected row and 2 to skip the add/copy limit
		/// check; a non-empty parid means a new category is added under that parent. parid is
		/// resolved from the argument first, then the selected row's "parid", then the form's
		/// "parid" hidden field.
		/// </summary>
		public void doAdd(Galbenia.Windows.Controls.Form form, string BaseType, int flag, string parid = "")
		{
			DataGrid grid = form.GetControl<DataGrid>("grid");
			IHashObject data = grid.SelectedRowData;
			//已删除
			UIUtils.CheckError(parid != "" && data != null && data.GetValue<int>("deleted", 0) == 1, "停用信息不能分类");
			#region 类别权限验证
			// 1 marks a category add; PopupLoaded uses it to skip auto-numbering the user code.
			int boolClass = parid != "" ? 1 : 0;
			if (boolClass == 1)
			{
				var serarchParams = new HashObject();
				serarchParams["type"] = BaseType;
				serarchParams["parid"] = parid;
				BaseUtilsClientForServer baseservice = new BaseUtilsClientForServer();
				// The server-side category check is made only for category adds and uses the parid
				// the caller gave, before any fallback.
				baseservice.BaseInfoCategoryCheck(serarchParams);
			}
			#endregion
			string typeid = "";
			if (data != null)
			{
				//父编码
				parid = string.IsNullOrEmpty(parid) ? data.GetValue<string>("parid", "") : parid;
				//typeid 为复制时数据来源
				typeid = data.GetValue<string>("typeid", string.Empty);
			}
			//自身编码
			parid = string.IsNullOrEmpty(parid) ? ((HiddenField)form.GetControl<HiddenField>("parid")).Value.ToString() : parid;
			#region 权限验证
			if (!UserInfo.IsSuperAdmin && flag != 2)
			{
				BaseUtilsClientForServer baseservice = new BaseUtilsClientForServer();
				// Non-super-admins are checked against the resolved parid unless flag is 2; the
				// trailing 1 is the add/copy switch, matching the one doAddBaseInfo passes for
				// most types.
				baseservice.CheckLimitAddCopyCategory(parid, BaseType, 1);
			}
			#endregion
			PageAction frmAction = null;
			Galbenia.Windows.Controls.Form popup = new Galbenia.Windows.Controls.Form();
			string baseName = "";
			//新增基本资料的form

			frmAction = ChoiseBaseForm(BaseType, ref frmAction, ref baseName, parid);

			if (frmAction != null)
			{
				XWSelectorEdit btype = frmAction.Form.FindControl("Btype") as XWSelectorEdit;
				if (baseName == "客户" && btype != null) btype.TypeName = "rtjtype";
				if (baseName == "供货商" && btype != null) btype.TypeName = "rtgtype";
				// This assignment comes last, so the BtypeAll setting wins over the customer and
				// supplier selector types set just above.
				if (UserConfig.BtypeAll && btype != null) btype.TypeName = "rtbtype";
				frmAction.PageParams["parid"] = parid;

			}
			// frmAction is null when ChoiseBaseForm does not recognise BaseType; nothing is shown
			// in that case.
			if (frmAction == null) return;
			frmAction.PageParams["flag"] = flag;
			// The copy source goes out only for copies, so a plain add never pre-fills from the
			// selected row.
			frmAction.PageParams["typeid1"] = flag == 1 ? typeid : "";

			// Product add and copy also pass the selected row's sort position and parent so the
			// popup can place the new item next to it.
			if (BaseType == "P" && (flag == 0 || flag == 1))
			{
				if (data != null)
				{
					frmAction.PageParams["sortid"] = data.GetValue<int>("sortid", 0);
					frmAction.PageParams["selectrowparid"] = data.GetValue<string>("parid");
				}
			}

			frmAction.ExecuteModal();
			// The Loaded and Closed handlers are attached to the popup's form after ExecuteModal
			// has been called.
			popup = frmAction.Form;
			//弹出form加载事件
			PopupLoaded(BaseType, data, boolClass, popup);
			//弹出form关闭事件的事件
			PopupClosed(grid, popup, BaseType, form, baseName, flag);
		}

		/// <summary>
		/// Adds an Ok handler that, when the selected row has child nodes (sonnum not 0), reloads
		/// the grid filtered to that row's typeid as the new parent.
		/// </summary>
		private static void PopupOK(DataGrid grid, Galbenia.Windows.Controls.Form popup)
		{
			popup.Ok += (sender2, e2) =>
			{
				Stack BaseTypeIDstack = new Stack();
				Stack BaseTypeIDNextstack = new Stack();
				IHashObject data = grid.SelectedRowData;
				// Rows without children, or no selection at all, leave the grid unchanged.
				if (data == null || data.GetValue<int>("sonnum") == 0)
					return;
				BaseTypeIDstack.Push(grid.Pager.PageIndex);
                BaseTypeIDNextstack.Push(data.GetValue<string>("typeid"));
				IHashObject searchParams = new HashObject();
				searchParams["parid"] = data.GetValue<string>("typeid");
				grid.Pager.Refresh(searchParams);
 
			};
		}

		/// <summary>
		/// Adds a Closed handler that reloads the current page and then rebuilds the tree with the
		/// root arguments for the base type: customers "00001" and suppliers "00002" under "00000",
		/// employees "" under "00000", and all others "" under "root".
		/// </summary>
		private static void PopupClosed(DataGrid grid, Galbenia.Windows.Controls.Form popup, string BaseType, Galbenia.Windows.Controls.Form parentform, string baseName, int flag)
		{
			popup.Closed += (sender, e) =>
			{
				int currindex = grid.Pager.PageIndex;
				grid.Pager.RefreshPage(currindex);

				// Cash-flow items refresh only the grid, not the tree.
				if (baseName == "现金流量项目") return;
				if (baseName == "客户")
					//处理客户刷新
					doRefreshTree(parentform, "00001", getDbNameByBaseType(BaseType), "00000");
				else if (baseName == "供货商")
					doRefreshTree(parentform, "00002", getDbNameByBaseType(BaseType), "00000");
				else if (BaseType == "E")
					doRefreshTree(parentform, "", getDbNameByBaseType(BaseType), "00000");
				else
					doRefreshTree(parentform, "", getDbNameByBaseType(BaseType), "root");
			};
		}

		/// <summary>
		/// Adds a Loaded handler that fills the popup's user code with the selected row's code
		/// incremented by AutoNumber, for example "P009" becomes "P010". It does this only for
		/// non-category adds that have a selected row.
		/// </summary>
		private static void PopupLoaded(string BaseType, IHashObject data, int boolClass, Galbenia.Windows.Controls.Form popup)
		{
			popup.Loaded += (sender, e) =>
			{
				//自动生成编号
				if (boolClass != 1 && data != null)
				{
					// Pages whose popup has no "edUserCode" control, and rows with an empty user
					// code, are left without a generated number.
					if (popup.FindControl("edUserCode") == null || string.IsNullOrEmpty(data.GetValue<string>("usercode"))) return;
					popup.GetControl<TextEdit>("edUserCode").Text = AutoNumber(data.GetValue<string>("usercode"));
				}
			};
		}

		#region 权限验证
		/// <summary>
		/// 权限验证
		/// </summary>
		/// <param name="baseType">类型</param>
		/// <param name="typeID">编码</param>
		/// <param name="subTypeID">类型</param>
		/// <returns>ture：有权限，false：没权限</returns>
		private bool SubMultiLevelRangeCheck(string baseType, string typeID, int subTypeID)
		{
			int mainType = 0;

			switch (baseType)
			{
				case "P":
					mainType = 4;
					break;
				case "B":
					mainType = 2;
					break;
				case "E":
					mainType = 3;
					break;
				case "K":
					mainType = 5;
					break;
				case "D":
					mainType = 7;
					break;
				case "A":
					// Account codes shorter than ten characters cannot be matched by prefix, so
					// they pass without a check.
					if (typeID.Length < 10)
					{
						// 无效的上级编码
						return true;
					}

					// For accounts, the first ten characters (two five-character levels) decide
					// the range code; other prefixes pass without a check.
					switch (typeID.Substring(0, 10))
					{
						case "0000300003":
							mainType = 17;
							break;
						case "0000400003":
							mainType = 16;
							break;
						case "0000100004":
							mainType = 15;
							break;
						case "0000100002":
							mainType = 18;
							break;
						default:
							// 有效的会计科目的上级编码
							return true;
					}

					break;
				case "S":
					mainType = 9;
					break;
				default:
					// 无需验证的类型
					return true;
			}

			return MultiLevelRangeLevelCheck.getInstance().SubMultiLevelRangeCheck(typeID, UserInfo.UserID, mainType, subTypeID);
		}
		#endregion

		/// <summary>
		/// Creates the edit page for a base type and reports its display name through baseName,
		/// which the callers compare to choose selector types and tree refreshes. An unknown code
		/// leaves page unchanged (null from both callers) and baseName as "商品".
		/// </summary>
		private static PageAction ChoiseBaseForm(string BaseType, ref PageAction page, ref string baseName, string typeId)
		{
			baseName = "商品";
			switch (BaseType)
			{
				case "P":
					page = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
					break;
				case "B":
					// Business units are customers when typeId starts with "00001" and suppliers
					// otherwise.
					baseName = AppUtils.Left(typeId, 5) == "00001" ? "客户" : "供货商";
					page = ObjectFactory.Create<PageAction>(typeof(BtypeEditAction));
					break;
				case "E":
					baseName = "职员";
					page = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
					break;
				case "K":
					baseName = "仓库";
					page = ObjectFactory.Create<PageAction>(typeof(StockEditAction));
					break;
				case "D":
					baseName = "部门";
					page = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
					break;
				case "A":
					baseName = "会计科目";
					page = ObjectFactory.Create<PageAction>(typeof(AtypeEditAction));
					break;
				case "AreaType":
					baseName = "地区";
					page = ObjectFactory.Create<PageAction>(typeof(AreaEditAction));
					break;
				case "S":
					baseName = "分支机构";
					page = ObjectFactory.Create<PageAction>(typeof(StypeEditAction));
					break;
				case "Ac_CashMoneyItems":
					baseName = "现金流量项目";
					page = ObjectFactory.Create<PageAction>(typeof(Ac_CashMoneyItemsEditAction));
					break;
				case "QuestionReply":
					baseName = "OM咨询回复";
					page = ObjectFactory.Create<PageAction>(typeof(OM_QuestionReplyEditAction));
					break;
			}
			return page;
		}
		#endregion

		#region 编辑方法(doEdit)
		/// <param name="enableEdit">是否进入编辑状态</param>
		/// <param name="type">以下是数据类型(1：字符型；2：数字型；4：日期时间型；8：逻辑型；16:非基础资料账户受限业务数据)</param>
		public void doEdit(Galbenia.Windows.Controls.Form form, string BaseType, string typeid, bool enableEdit, int type)
		{
			// Converts the numeric data-type code to its string form; EditPopupLoaded compares
			// that string with "16".
			doEdit(form, BaseType, typeid, enableEdit, type.ToString());
		}

		public void doEdit(Galbenia.Windows.Controls.Form form, string BaseType, string typeid, bool enableEdit, string type, string flag = "")
		{
			// An empty typeid means nothing is selected, so no popup opens.
			if (typeid == "")
				return;
			PageAction frmAction = null;
			Galbenia.Windows.Controls.Form popup = new Galbenia.Windows.Controls.Form();
			string baseName = "商品";
			frmAction = ChoiseBaseForm(BaseType, ref frmAction, ref baseName, typeid);
			if (frmAction != null)
			{
				XWSelectorEdit btype = frmAction.Form.FindControl("Btype") as XWSelectorEdit;
				if (baseName == "客户" && btype != null) btype.TypeName = "rtjtype";
				if (baseName == "供货商" && btype != null) btype.TypeName = "rtgtype";
				if (UserConfig.BtypeAll && btype != null) btype.TypeName = "rtbtype";
				frmAction.PageParams["typeid"] = typeid;
				// The popup gets "view" as the inverse of enableEdit, so read-only opening is
				// signalled through this key.
				frmAction.PageParams["view"] = !enableEdit;
				frmAction.PageParams["flag"] = flag;
				frmAction.PageParams.Add("isedit", true);
				// The caller's "Custom" hidden value is passed on; EditPopupLoaded skips the
				// stopped-record warning when it is "1".
				if (form.FindName("Custom") != null)
				{
					frmAction.PageParams["custom"] = (form.FindName("Custom") as HiddenField).Value;
				}
				frmAction.ExecuteModal();
				popup = frmAction.Form;
				popup.Ok += (sender, e) =>
				{
					Galbenia.Windows.Controls.DataGrid grid = form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid");
					int index = grid.SelectedRowIndex;
					// After a save the current page reloads and the same row index is selected
					// again. If the list has shrunk, the row before it is selected instead, but
					// only when that index is above 0: index 5 with 5 rows selects 4, while index
					// 1 with 1 row selects nothing.
					grid.Pager.RefreshPage(() =>
					{
						try
						{
							if (index < form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").RowCount)
								form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").SetSelectedRowIndex(index, false);
							else if (index - 1 > 0)
								form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").SetSelectedRowIndex(index - 1, false);
						}
						catch
						{ }
					});
				};
			}

			// EditPopupLoaded runs when the popup finishes loading, so the control states it sets
			// apply on top of the loaded data.
			popup.Loaded += (sender, e) =>
			{
				EditPopupLoaded(BaseType, typeid, enableEdit, type, popup, baseName);
			};

		}

		/// <summary>
		/// Reads the popup's loaded values with SaveData(true) and locks controls according to the
		/// base type, the record's state and whether editing was asked for.
		/// </summary>
		private void EditPopupLoaded(string BaseType, string typeid, bool enableEdit, string type, Galbenia.Windows.Controls.Form popup, string baseName)
		{
			IHashObject data = new HashObject();
			data = popup.SaveData(true);
			if (BaseType == "P")
			{
				var id = data["typeid"].ToString();
				//非编辑时
				if (!enableEdit)
				{
					// A "1" in viewFlag tells the product popup it is open read-only.
					popup.GetControl<HiddenField>("viewFlag").Value = "1";
				}

				// Product categories (sonnum > 0) lock the serial-number fields and return here,
				// so the stopped-record handling at the end of this method is not reached for
				// them.
				if (data.GetValue<int>("sonnum") > 0)
				{
					popup.GetControl<NumberEdit>("serialcount").IsEnabled = false;
					popup.GetControl<CheckBox>("ifserial").IsEnabled = false;
					return;
				}

				// The serial flag is locked when inicanmodify is "F", unless operaterid is
				// "00001".
				if (data.GetValue<string>("inicanmodify") == "F" && data.GetValue<string>("operaterid") != "00001")
				{
					popup.GetControl<CheckBox>("ifserial").IsEnabled = false;

				}

				if (!data.GetValue<bool>("ifserial"))
					popup.GetControl<NumberEdit>("serialcount").IsEnabled = false;
			}
			// Business-unit categories lock the opening balance: artotal00 for customers ("00001"
			// prefix) and aptotal00 for others.
			if (BaseType == "B")
			{
				if (data.GetValue<int>("sonnum") > 0)
				{
					if (AppUtils.Left(typeid, 5) == "00001")
						popup.GetControl<NumberEdit>("artotal00").IsEnabled = false;
					else
						popup.GetControl<NumberEdit>("aptotal00").IsEnabled = false;
				}
			}
			if (BaseType == "A" && type == "16")
			{
				// The parent account code is typeid with its last five characters removed, unless
				// typeid is a single five-character level; "0000100004" becomes "00001". The reply
				// arrives through a callback and decides whether btnOk is enabled.
				baseIntf.getAtypesLimits(typeid.Length == 5 ? typeid : AppUtils.Left(typeid, typeid.Length - 5), type, result =>
				{
					popup.GetControl<Button>("btnOk").IsEnabled = result.GetValue<bool>("enableEdit");
				});
			}
			// The deleted flag is stored on the popup's PageParams, where the custom check below
			// and the popup itself can read it.
			popup.PageParams["deleted"] = data.GetValue<int>("deleted");

			#region 基础资料停用状态不应出现编辑、赋值按钮
			//停用的基础资料只能查看，保存，停启用按钮不能缺少
			if (enableEdit && data.GetValue<int>("deleted") == 1 && popup.PageParams.GetValue<string>("custom", "") != "1")
				MessageBox.Show(baseName + "已被停用,不能编辑！");

			// View-only or stopped records lose the save button and the custom panel; products and
			// business units also lose both image buttons.
			if (!enableEdit || data.GetValue<int>("deleted") == 1)
			{
				popup.GetControl<Button>("btnOk").IsEnabled = false;
				popup.GetControl<VPanel>("vpCostom").IsEnabled = false;
				if (BaseType == "P" || BaseType == "B")
				{
					popup.GetControl<Button>("btnUpImg").IsEnabled = false;
					popup.GetControl<Button>("btnDelImg").IsEnabled = false;
				}
			}
			#endregion

		}

		#endregion

		#region 显示停用(doShowStopped)
		/// <summary>
		/// 显示已停用的信息
		/// </summary>
		/// <param name="form"></param>
		public void doShowStopped(Galbenia.Windows.Controls.Form form)
		{
			// Each call flips between listing active rows only and also listing stopped rows, and
			// updates the button caption to offer the opposite choice.
			showStopped = !showStopped;
			form.GetControl<Button>("btnShowStopped").Text = !showStopped ? "显示停用" : "不显示停用";
			bool enableEdit = false;
			enableEdit = form.GetControl<Button>("btnEdit").IsEnabled;
			if (enableEdit)
			{
				// The start button follows the toggle only when editing is allowed on this page;
				// otherwise its visibility is left as it was.
				form.GetControl<Button>("btnStart").IsVisible = showStopped;
			}
			HashObject showdisable = new HashObject();
			// The same 1/0 value goes under both "ifDeleted" and "showDisable" when the grid pager
			// reloads.
			showdisable["ifDeleted"] = showStopped ? 1 : 0;
			showdisable["showDisable"] = showStopped ? 1 : 0;

			form.GetControl<DataGrid>("grid").Pager.Refresh(showdisable);
		}
		#endregion

		#region 启用方法(doStart)

		public void doStart(Galbenia.Windows.Controls.Form form)
		{
			DataGrid grid = form.GetControl<DataGrid>("grid");

			IHashObject data = grid.SelectedRowData;
			if (data == null)
				return;
			// Rows that have child nodes (sonnum > 0) are refused with this message.
			UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "要启用的记录不存在！");
			// BaseStart replies asynchronously; the page reloads only after the success message is
			// closed, and a false result shows nothing.
			baseIntf.BaseStart(data, grid.PagerClientId, result =>
			{
				if (result)
				{
					MessageBox.Show("该记录已成功启用！", () =>
					{
						grid.Pager.RefreshPage();
					});
				}
			});
		}
        #endregion

        #region 停用方法(doStop)

        public void doStop(Galbenia.Windows.Controls.Form form)
        {
            IHashObject data;
            XWGrid grid = form.GetControl<XWGrid>("grid");
            data = grid.SelectedRowData;
            if (data == null)
                return;
            // Rows with child nodes cannot be stopped; only single items are handled here.
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "有节点信息不能停用！");
            string alertMsg = "1.基本信息一旦停用就无法在系统中应用\n\n2.请慎重确认是否停用此基本信息\n\n3.[ 确定 ]即停用此信息  [ 取消 ] 即放弃停用此信息";
            //商品停用之前验证是否有库存信息
            if (data.GetValue<string>("ishavestock", "") == "true")
            {
                alertMsg = "1.基本信息一旦停用就无法在系统中应用\n\n2.该商品还存在库存信息\n\n3.请慎重确认是否停用此基本信息\n\n4.[ 确定 ]即停用此信息  [ 取消 ] 即放弃停用此信息";
            }
            MessageBoxConfirm.ConfirmOk(alertMsg,
                () =>
                {
                    baseIntf.BaseStop(data, grid.PagerClientId, showStopped, result =>
                    {
                        if (result)
                        {
                            MessageBox.Show("该记录已成功停用！", () =>
                            {
                                int index = grid.Pager.PageIndex;
                                // When the grid reports a single record and this is not the first
                                // page, the previous page is loaded instead; from page index 3 the
                                // pager goes to 2.
                                if (grid.RecordCount == 1 && index != 0)
                                {
                                    grid.Pager.RefreshPage(index - 1);
                                }
                                else
                                {
                                    grid.Pager.RefreshPage();
                                }
                            });
                        }
                    });

                });
        }


        #endregion

        #region 删除方法(doDelete)

        public void doDelete(XWGrid grid)
        {
            // Uses the grid's own pager id; the two-argument overload lets a caller name a
            // different pager for BaseDelete.
            doDelete(grid, grid.PagerClientId);
        }

        /// <param name="pagerId">the pager named to BaseDelete for this page</param>
        public void doDelete(XWGrid grid, string pagerId)
        {
            var data = grid.SelectedRowData;
            // The index is captured before confirmation so that DeleteRow later removes the row
            // that was selected when delete was chosen.
            int index = grid.SelectedRowIndex;
            if (data == null)
                return;
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "有节点信息不能删除！");
            string alertMsg = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此基本信息\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            // The key is created if missing and then always set to 0, so children are never asked
            // to be deleted along with this row.
            if (!data.ContainsKey("ifdeleteson"))
            {
                data.Add("ifdeleteson", 0);
            }
            data["ifdeleteson"] = 0;

			MessageBoxConfirm.ConfirmOk(alertMsg,
				() =>
				{
					baseIntf.BaseDelete(data, pagerId, result =>
					{
						if (result)
						{
							MessageBox.Show("该记录已成功删除！", () =>
							{
								grid.DeleteRow(index, () =>
								{
									// Once the last row is removed the grid steps back one layer
									// and reloads, so the user is not left on an empty level.
									if (grid.RecordCount == 0)
									{
										grid.PrevLayer();
										grid.Pager.RefreshPage();
									}
								});
							});
						}
					});
				});
		}

		#endregion

		#region 自动编号
		/// <summary>
		/// 自动编号
		/// </summary>
		/// <param name="str">编码</param>
		/// <returns>末尾增加1的编码</returns>
		public static string AutoNumber(string str)
		{
			string result = str;
			Match m = Regex.Match(str, @"[0-9]+$");   //一个以上连续数字结尾
			if (m.Success)
			{
				result = Regex.Replace(result, @"[0-9]+$", string.Empty);
				int length = m.Value.Length;
				BigInteger bi = BigInteger.Parse(m.Value) + 1;
				result += bi.ToString().PadLeft(length, '0');
			}
			return result;
		}

		public static bool isDigit(string ch)
		{
			// This tests substring membership: "7" gives true and so do "45" and the empty string,
			// while "54" gives false.
			return ("0123456789".IndexOf(ch) >= 0);
		}

		#endregion

		#region 资料复制和新增

		/// <summary>
		/// 基础资料新增
		/// </summary>
		public static void doAddBaseInfo(Galbenia.Windows.Controls.Form form, IHashObject data, string baseType)
		{
			string typeindex = string.Empty;
			int swich = 1;//增加状态
			string parentOperName = baseType == "Atype" ? "nparid" : "parid";
			string parid;
			if (data == null)
				parid = form.GetControl<DataGrid>( "grid" ).Pager.QueryParams.GetValue<string>( parentOperName, "" );
			else
				parid = data.GetValue<string>(parentOperName, "");
			if (parid == "")
				parid = "00000";
			PageAction frmAction = null;
			switch (baseType)
			{
				case "Atype":
					string parfullname = "";
					if (data != null)
					{
						parfullname = data.GetValue<string>("fullname", "") != "" ? string.Format("【{0}】", data.GetValue<string>("fullname", "")) : "";
					}

					// The "mAty" hidden field must be "0000", meaning the page shows the top
					// account level; any other value is refused as a child node.
					string atype = ((HiddenField)form.GetControl<HiddenField>("mAty")).Value.ToString();
					UIUtils.CheckError(parid == "00000", "不能在会计科目根节点添加数据！");
					UIUtils.CheckError(atype != "0000", "子节点不能添加信息！");

					// 生成字段值
					string typename = string.Empty;
					int isbank = 0;// 是否银行账户
					bool isOther = false;//和领域确定，这是第三类型-暂时固定，修改起来会影响很大

					int boolClass = -1;// 属于权限验证中的类型 -1：不属于权限验证中的类型

					// The first ten characters of the parent pick the account kind and the edit
					// form. "0000100002" opens the fixed-asset form, "0000100004" and "0000100003"
					// open the bank form, and any other prefix opens the general item form.
					if (parid.Length >= 10)
					{
						switch (parid.Substring(0, 10))
						{
							case "0000300003":// 固定资产
								typename = "G";
								boolClass = 17;
								break;
							case "0000400003":// 应付职员款
								typename = "E";
								boolClass = 16;
								break;
							case "0000100004":// 银行账户
								typename = "B";
								isbank = 1;
								boolClass = 15;
								break;
                            case "0000100003":// 银行账户
                                typename = "B";
                                isbank = 0;
                                boolClass = 19;
                                isOther = true;
                                break;
                            case "0000100002":// 固定资产账户
								typename = "F";
								boolClass = 18;
								break;
							default:
								boolClass = -1;
								break;
						}
					}

					if (typename == "F")//选择开始固定资产
						frmAction = ObjectFactory.Create<PageAction>(typeof(Ac_FixedAssetsEditAction));
					else if (isbank == 1 || isOther)//选择银行账户
						frmAction = ObjectFactory.Create<PageAction>(typeof(Ac_BankLineEditAction));
					else
						frmAction = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsEditAction));


					// A copy source with entries gets its user code incremented for the new
					// account; otherwise the code starts empty.
					frmAction.PageParams["usercode"] = data != null && data.Count > 0 ? AutoNumber(data.GetValue<string>("usercode", "")) : "";
					frmAction.PageParams["typename"] = typename;
					frmAction.PageParams["isbank"] = isbank;
					frmAction.PageParams["parid"] = parid;
					typeindex = typename;
					swich = 0;
					break;
				case "Btype":
					string btypelx = ((HiddenField)form.GetControl<HiddenField>("BTypeLx")).Value.ToString();
					// For page type "1" a root parent is redirected to customers ("00001"); page
					// type "2" redirects a root parent to suppliers ("00002"). With a selected row
					// that is itself a customer or supplier root, the parent becomes that row's
					// code.
					bool RootChildType = (btypelx == "1" ? (parid == "00000" ? false : true) : true);
					if (!RootChildType)
						parid = "00001";
					if (btypelx == "2" && parid == "00000")
						parid = "00002";
					if (parid == "00000" && data != null && data.GetValue<string>("typeid") == "00001")
						parid = "00001";
					if (parid == "00000" && data != null && data.GetValue<string>("typeid") == "00002")
						parid = "00002";
					// Page type "3" cannot add at the root. The checks below read the first five
					// characters of parid, so parid must be at least five long here.
					UIUtils.CheckError(btypelx == "3" && parid == "00000", "该层不能添加数据！");
					UIUtils.CheckError((parid.Substring(0, 5) == "00002" && !Limit.LIMIT_SUPPLY_BASE_ADDNEW), "你没有供货商的添加权限！");
					UIUtils.CheckError((parid.Substring(0, 5) == "00001" && !Limit.LIMIT_CLIENT_BASE_ADDNEW), "你没有客户的添加权限！");
					frmAction = ObjectFactory.Create<PageAction>(typeof(BtypeEditAction));
					frmAction.PageParams.Add("flag", "0");
					XWSelectorEdit btype = frmAction.Form.FindControl("Btype") as XWSelectorEdit;
					if (parid.Substring(0, 5) == "00001" && btype != null) btype.TypeName = "rtjtype";
					if (parid.Substring(0, 5) == "00002" && btype != null) btype.TypeName = "rtgtype";
					if (UserConfig.BtypeAll && btype != null) btype.TypeName = "rtbtype";
					typeindex = "B";
					swich = 1;
					break;
				case "Employee":
					string etype = ((HiddenField)form.GetControl<HiddenField>("mEty")).Value.ToString();
					UIUtils.CheckError(etype != "00001", "子节点不能添加信息！");
					// Employees added at the root are placed under "00001".
					if (parid == "00000")
						parid = "00001";
					frmAction = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
					typeindex = "E";
					swich = 1;
					break;
				case "Dept":
					frmAction = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
					typeindex = "D";
					swich = 1;
					break;
				case "Stock":
					string stype = ((HiddenField)form.GetControl<HiddenField>("mKty")).Value.ToString();
					UIUtils.CheckError(stype != "00000", "子节点不能添加信息！");
					frmAction = ObjectFactory.Create<PageAction>(typeof(StockEditAction));
					typeindex = "K";
					swich = 1;
					break;
				case "Stype":
					string sty = ((HiddenField)form.GetControl<HiddenField>("mSty")).Value.ToString();
					UIUtils.CheckError(sty != "00000", "子节点不能添加信息！");
					frmAction = ObjectFactory.Create<PageAction>(typeof(StypeEditAction));
					typeindex = "S";
					swich = 1;
					break;
				case "Ptype":
					string ptype = ((HiddenField)form.GetControl<HiddenField>("mPty")).Value.ToString();
					UIUtils.CheckError(ptype != "00000", "子节点不能添加信息！");
					frmAction = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
					frmAction.PageParams.Add("flag", "0");
					// Without a selected row the product popup gets sort 0 and parent "00001"; it
					// also receives the grid's current rows as "ptypelist".
					int sortid = data == null ? 0 : data.GetValue<int>("sortid", 0);
					string selectrowparid = data == null ? "00001" : data.GetValue<string>("parid", "00001");
					frmAction.PageParams.Add("sortid", sortid);
					frmAction.PageParams.Add("selectrowparid", selectrowparid);
					DataGrid pg = form.GetControl<DataGrid>("grid");
					frmAction.PageParams["ptypelist"] = pg.DataSource as HashObjectList;
					typeindex = "P";
					swich = 1;
					break;
				// Asset cards leave typeindex empty, so the limit check below receives an empty
				// type with swich still 1.
				case "AssetCard":
					frmAction = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
					break;
			}

			//复制或者新增验证
			if (!UserInfo.IsSuperAdmin)
			{
				BaseUtilsClientForServer baseservice = new BaseUtilsClientForServer();
				baseservice.CheckLimitAddCopyCategory(parid, typeindex, swich);
			}

			if (baseType == "Atype")        //会计科目新增
			{
				// Accounts skip the shared setup below; ActionFormEvent handles the grid refresh
				// once the account popup closes.
				frmAction.ExecuteModal();
				new ActionFormEvent().doClosedRefreshPage(form.FindControl<DataGrid>("grid"), frmAction);
			}
			else
			{
				frmAction.PageParams["parid"] = parid;
				if (baseType == "QP_RepairAutoInfo")
				{
					int sonnum = 0;
					if (data != null)
						sonnum = data.GetValue<int>("sonnum", 0);
					// Both of these types build the new child id by appending a five-zero level to
					// the parent: "00001" becomes "0000100000".
					frmAction.PageParams["typeid"] = parid + "00000";
					//修改修理厂子节点的名字的时候不验证唯一,这里不用传编码,写死
					frmAction.PageParams["ntype"] = "a";
					frmAction.PageParams["usercode"] = "";
				}
				else if (baseType == "RItype")// 2011-2-12 添加资料类别
				{
					frmAction.PageParams["typeid"] = parid + "00000";
					frmAction.PageParams["ntype"] = "a";
					frmAction.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode", "");
				}
				else if (baseType == "AssetCard")
				{
					frmAction.PageParams["type"] = "add";
				}
				else
				{
					if (baseType == "Stock")
					{
						frmAction.PageParams["posktypeadd"] = data == null ? "" : data.GetValue<string>("posktypeadd", "");
					}
					// Products get the parent and action written into hidden fields at once; every
					// other type writes them when the popup form loads.
					if (baseType == "Ptype")
					{
						((HiddenField)frmAction.Form.GetControl<HiddenField>("edParId")).Value = parid;
						((HiddenField)frmAction.Form.GetControl<HiddenField>("edAction")).Value = "doAdd";
					}
					else
						frmAction.Form.Loaded += (sender1, e1) =>
						{
							((HiddenField)frmAction.Form.GetControl<HiddenField>("edParId")).Value = parid;
							((HiddenField)frmAction.Form.GetControl<HiddenField>("edAction")).Value = "doAdd";
						};
				}

				// Always 0 here, so PopupLoaded auto-numbers the user code whenever a selected row
				// with a code exists.
				int boolClass = 0;
				frmAction.ExecuteModal();
				//弹出form加载事件
				PopupLoaded(baseType, data, boolClass, frmAction.Form);

				//弹出form关闭事件的事件
				frmAction.Form.Closed += (sender, e) =>
				{
					try
					{
						form.GetControl<XWGrid>("stypegrid").Pager.Refresh();
					}
					catch
					{

						try
						{
							form.GetControl<XWGrid>("btypegrid").Pager.Refresh();

						}
						catch
						{
							form.GetControl<XWGrid>("grid").Pager.Refresh();
						}
					}

				};
			}
		}
		#endregion

		#region 停用方法

		/// <summary>
		/// Fixed hex colour string returned for stopped rows.
		/// </summary>
		public static string stopColor()
		{
			return "#0850f5";
		}

		/// <summary>
		/// Fixed hex colour string returned for rows with buying stopped.
		/// </summary>
		public static string stopbuyColor()
		{
			return "#FF0000";
		}
		#endregion

		#region 转义
		/// <summary>
		/// 转义
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="fieldName"></param>
		/// <param name="expression"></param>
		private void setNull(HashObject obj, string fieldName, string expression)
		{
			if (obj[fieldName].ToString() == expression)
			{
				obj[fieldName] = null;
			}
		}
		#endregion
	}
}
