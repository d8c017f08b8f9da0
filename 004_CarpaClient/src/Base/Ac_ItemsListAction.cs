/*
 * Drives a layered list page of account items. It loads its form from a GAML file, enables toolbar
 * buttons and print/export according to permission flags picked by the form's typename value, and
 * passes grid events on to the service proxy. Add, copy, edit, double-click and category actions
 * all go through DoAddOrEdit with an integer mode that decides which edit page opens and what it
 * receives. Start, stop and delete share DoUpdate, which runs a sync check, then a confirmation,
 * then the server update. Form.parid holds the current layer's parent id; layer changes and
 * drill-downs keep it current, and later adds and path lookups read it.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
	/// <summary>
	/// The generic arguments bind this page to its form type and to the proxy type reached through
	/// Service.
	/// </summary>
	public class Ac_ItemsListAction : PageAction<Ac_ItemsListForm, CarpaServer.Base.Proxy.Ac_ItemsListServiceProxy>
	{
		/// <summary>
		/// Toggled by doShowStopped and read by SummaryLimit, so btnStart is only shown while
		/// stopped rows are listed.
		/// </summary>
		public bool showStopped = false;
		/// <summary>
		/// Used only by doPre, with the grid passed in at call time.
		/// </summary>
		private LayerTraveler t = new LayerTraveler("sonnum", "ac_items", "typeid");
		#region Constructors

		public Ac_ItemsListAction(Ac_ItemsListForm form) : base(form) { }
		public Ac_ItemsListAction() { }

		protected override Ac_ItemsListForm CreateForm()
		{
			return GamlReader.LoadForm<Ac_ItemsListForm>("Base/Ac_ItemsList.gaml");
		}

		#endregion

		public override void Initialize()
		{
			base.Initialize();
			// Permissions are applied once here. Later code only changes the buttons' visibility
			// and never re-evaluates their IsEnabled flags.
			btnEnable();//设置按钮权限

			// The details grid stays hidden until GetDetails finds a selected row with no
			// children.
			Form.gridDetails.IsVisible = false;
		}

		private void btnEnable()
		{
			// Typename values are handled in pairs: G/E, C/L and F/B each pick the first or second
			// flag set. Any other value, including root, falls to the summary flags. Copy always
			// reuses the add-new flag.
			string typename = Form.typename.Value.ToString();

			if (typename == "G" || typename == "E")
			{
				Form.btnAddNew.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_ADDNEW : Limit.LIMIT_EXPENSE_BASE_ADDNEW;
				Form.btnCopy.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_ADDNEW : Limit.LIMIT_EXPENSE_BASE_ADDNEW;
				Form.btnEdit.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_EDIT : Limit.LIMIT_EXPENSE_BASE_EDIT;
				Form.btnStop.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_STOP : Limit.LIMIT_EXPENSE_BASE_STOP;
				Form.btnDelete.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_DELETE : Limit.LIMIT_EXPENSE_BASE_DELETE;
				Form.Ac_Items.AllowPrint = typename == "G" ? Limit.LIMIT_INCOME_BASE_PRINT : Limit.LIMIT_EXPENSE_BASE_PRINT;
				Form.Ac_Items.AllowExport = typename == "G" ? Limit.LIMIT_INCOME_BASE_EXPORT : Limit.LIMIT_EXPENSE_BASE_EXPORT;
				Form.grid.AllowExport = typename == "G" ? Limit.LIMIT_INCOME_BASE_EXPORT : Limit.LIMIT_EXPENSE_BASE_EXPORT;
				Form.btnCatetory.IsEnabled = typename == "G" ? Limit.LIMIT_INCOME_BASE_ADDSORT : Limit.LIMIT_EXPENSE_BASE_ADDSORT;
			}
			else if (typename == "C" || typename == "L")
			{
				Form.btnAddNew.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_ADDNEW : Limit.LIMIT_FIXED_FZ_ADDNEW;
				Form.btnCopy.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_ADDNEW : Limit.LIMIT_FIXED_FZ_ADDNEW;
				Form.btnEdit.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_EDIT : Limit.LIMIT_FIXED_FZ_EDIT;
				Form.btnStop.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_STOP : Limit.LIMIT_FIXED_FZ_STOP;
				Form.btnDelete.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_DELETE : Limit.LIMIT_FIXED_FZ_DELETE;
				Form.Ac_Items.AllowPrint = typename == "C" ? Limit.LIMIT_FIXED_ZC_PRINT : Limit.LIMIT_FIXED_FZ_PRINT;
				Form.Ac_Items.AllowExport = typename == "C" ? Limit.LIMIT_FIXED_ZC_EXPORT : Limit.LIMIT_FIXED_FZ_EXPORT;
				Form.grid.AllowExport = typename == "C" ? Limit.LIMIT_FIXED_ZC_EXPORT : Limit.LIMIT_FIXED_FZ_EXPORT;
				Form.btnCatetory.IsEnabled = typename == "C" ? Limit.LIMIT_FIXED_ZC_ADDSORT : Limit.LIMIT_FIXED_FZ_ADDSORT;
			}
			else if (typename == "F" || typename == "B")
			{
				Form.btnAddNew.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_ADDNEW : Limit.LIMIT_BANK_BASE_ADDNEW;
				Form.btnCopy.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_ADDNEW : Limit.LIMIT_BANK_BASE_ADDNEW;
				Form.btnEdit.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_EDIT : Limit.LIMIT_BANK_BASE_EDIT;
				Form.btnStop.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_STOP : Limit.LIMIT_BANK_BASE_STOP;
				Form.btnDelete.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_DELETE : Limit.LIMIT_BANK_BASE_DELETE;
				Form.Ac_Items.AllowPrint = typename == "F" ? Limit.LIMIT_FIXED_BASE_PRINT : Limit.LIMIT_BANK_BASE_PRINT;
				Form.Ac_Items.AllowExport = typename == "F" ? Limit.LIMIT_FIXED_BASE_EXPORT : Limit.LIMIT_BANK_BASE_EXPORT;
				Form.grid.AllowExport = typename == "F" ? Limit.LIMIT_FIXED_BASE_EXPORT : Limit.LIMIT_BANK_BASE_EXPORT;
				Form.btnCatetory.IsEnabled = typename == "F" ? Limit.LIMIT_FIXED_BASE_ADDSORT : Limit.LIMIT_BANK_BASE_ADDSORT;
			}
			else
			{
				Form.btnAddNew.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
				Form.btnCopy.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_ADDNEW;
				Form.btnEdit.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_EDIT;
				Form.btnCatetory.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_ADDSORT;
				Form.btnStop.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_STOP;
				Form.btnDelete.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_DELETE;
				Form.Ac_Items.AllowPrint = Limit.LIMIT_ITEMS_SUMMARY_PRINT;
				Form.Ac_Items.AllowExport = Limit.LIMIT_ITEMS_SUMMARY_EXPORT;
				Form.grid.AllowExport = Limit.LIMIT_ITEMS_SUMMARY_EXPORT;
			}
			// btnStart always starts hidden; only doShowStopped or SummaryLimit can reveal it.
			Form.btnStart.IsVisible = false;
		}

		/// <summary>
		/// 鼠标移动到每行上时
		/// </summary>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			// A row that is not a HashObject becomes null here, so it gets no hint.
			IHashObject data = e.RowData as HashObject;
			if (data != null && data.Count > 0)
			{
				// A row with children always gets the drill-down hint. For leaf rows the checks
				// run in order: deleted first, then sysrow, then isuse, and the first match sets
				// the hint.
				if (data.GetValue<int>("sonnum") > 0)
				{
					e.Hint = "鼠标双击既可进入子层";
				}
				else
				{
					if (data["deleted"].ToString() == "1")
					{
						e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
					}
					else if (data["sysrow"].ToString() == "1")
					{
						e.Hint = "系统内置项目，不能删除";
					}
					else if (data["isuse"].ToString() == "1" || data.GetValue<int>("sonnum") != 0)
					{
						e.Hint = "此行信息已经使用";
					}
					else
						e.Hint = "鼠标双击可以编辑该信息";
				}
			}
		}

		/// <summary>
		/// 双击行时进
		/// </summary>
		public void RowDoubleClick(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			// A row with children drills into the next layer, and parid moves to that row's
			// typeid.
			if (Convert.ToInt32(data["sonnum"]) > 0)
			{
				Form.parid.Value = data["typeid"];
				Form.grid.NextLayer();
			}
			else
			{
				// Picks the edit flag the same way btnEnable does, except that only the exact
				// value root maps to the summary flag. Any other unknown typename leaves isEdit
				// false. With the permission, doEdit reads the selection again and uses mode 3;
				// without it, mode 5 is used.
				string typename = Form.typename.Value.ToString();
				bool isEdit = false;
				if (typename == "G" || typename == "E")
					isEdit = typename == "G" ? Limit.LIMIT_INCOME_BASE_EDIT : Limit.LIMIT_EXPENSE_BASE_EDIT;
				else if (typename == "C" || typename == "L")
					isEdit = typename == "C" ? Limit.LIMIT_FIXED_ZC_EDIT : Limit.LIMIT_FIXED_FZ_EDIT;
				else if (typename == "F" || typename == "B")
					isEdit = typename == "F" ? Limit.LIMIT_FIXED_BASE_EDIT : Limit.LIMIT_BANK_BASE_EDIT;
				else if (typename == "root")
					isEdit = Limit.LIMIT_ITEMS_SUMMARY_EDIT;

				if (isEdit) doEdit(sender, e);
				else DoAddOrEdit(data, 5);
			}
		}

		public void doRending(object sender, DataGridCellRenderingEventArgs e)
		{
			IHashObject data = e.RowData as IHashObject;
			if (data == null || data.Count < 0)
				return;
			// A row with deleted equal to 1 is drawn in the stopped color.
			if (data.GetValue<int>("deleted") == 1)
			{
				e.TextColor = BaseUtilsClient.stopColor();
			}
		}

		/// <summary>
		/// Modes: 1 add, 2 copy, 3 edit, 4 category (from doCategory), 5 double-click without edit
		/// permission. The server first resolves which typename the target belongs to, and that
		/// choice picks the page to open.
		/// </summary>
		public void DoAddOrEdit(IHashObject data, int type)
		{
			string typename = "";
			string parid = Form.parid.Value.ToString();
			HashObject hash2 = new HashObject();
			hash2["type"] = type;
			// For add, or for copy with no row selected, the lookup uses the current parid. For
			// example, add under parid 00012 sends type 1 and typeid 00012. Every other case uses
			// the selected row's typeid.
			hash2["typeid"] = type == 1 || (type == 2 && data == null) ? parid : data["typeid"];
			// For add and copy, CheckLimitAddCopyCategory runs before any page is created.
			typename = Service.GetTypNameByParID(hash2).GetValue<string>("typename");if (type == 1 || type == 2) {Service.CheckLimitAddCopyCategory(parid, typename,0);}
			PageAction action = null;
			// F opens the fixed-asset editor, B opens the bank-line editor, and everything else
			// opens the generic item editor.
			if (typename == "F") action = ObjectFactory.Create<PageAction>(typeof(Ac_FixedAssetsEditAction));
			else if(typename=="B")
				action = ObjectFactory.Create<PageAction>(typeof(Ac_BankLineEditAction));
			else
				action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsEditAction));
			if (type == 1)
			{
				// Add proposes the next code from the selected row's usercode via AutoNumber, or
				// an empty code when nothing is selected.
				action.PageParams["usercode"] = data == null || data.Count <= 0 ? "" : BaseUtilsClient.AutoNumber(data["usercode"].ToString());
				action.PageParams["parid"] = Form.parid.Value;
			}
			else if (type == 2)
			{
				if (data != null && data.Count > 0)
				{
					// Copy changes the selected row's hash in place and hands it over as the page
					// parameters. The detail rows are fetched by nid before nid is removed, so
					// these two steps must stay in this order.
					data["usercode"] = BaseUtilsClient.AutoNumber(data["usercode"].ToString());
					data["griddata"] = Service.GetDetails(data["nid"]);
					data.Remove("nid");
					data["edittype"] = "copy";
					data["sysrow"] = "0";//此参数只在进到行资料前有，在页面中不用设定，所以不会丢列
					data["ismodify"] = "1";
					data["deleted"] = 0;
					action.PageParams = data;
				}
				else action.PageParams["usercode"] = "";
			}
			else if (type == 3 || type == 5)
			{
				if (data == null || data.Count <= 0)
					return;
				data["edittype"] = "edit";
				action.PageParams = data;
			}
			else if (type == 4)
			{
				// In category mode the new page's parent is the selected row, so a new entry is
				// created under it.
				action.PageParams["parid"] = data["typeid"];
			}
			// These two keys are written last, so they overwrite any same-named keys carried in
			// from the copied or edited row.
			action.PageParams["typename"] = typename;
			action.PageParams["type"] = type;
			// The page opens modally before the handlers are attached. Mode 3 refreshes the
			// current page on Ok; every other mode refreshes through the page's closed event.
			action.ExecuteModal();
			if (type == 3)
				action.Form.Ok += (sender1, e1) => { Form.grid.Pager.RefreshPage(); };
			else//动态刷新
				new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }

		public void doAdd(object sender, EventArgs e)
		{
			if (Form.typename.Value.ToString() == "B")
			{
				// For bank lists, the condition given to CheckError is true at the top level, that
				// is when parid is null, empty or 00001.
				UIUtils.CheckError(Form.parid.Value == null || Form.parid.Value.ToString() == ""
				|| Form.parid.Value.ToString() == "00001", "本级不能新增项目信息，请在下层新增！");
			}
			DoAddOrEdit(Form.grid.SelectedRowData, 1);
		}
		public void doReplicate(object sender, EventArgs e)
		{
			if (Form.typename.Value.ToString() == "B")
			{
				UIUtils.CheckError(Form.parid.Value == null || Form.parid.Value.ToString() == ""
				|| Form.parid.Value.ToString() == "00001", "本级不能新增项目信息，请在下层新增！");
			}
			DoAddOrEdit(Form.grid.SelectedRowData, 2);
		}
		public void doEdit(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			DoAddOrEdit(data, 3);
		}

		public void doShowStopped(object sender, EventArgs e)
		{
			// Each click flips the flag and reloads the grid with deleted set to 1 or 0. btnStart
			// follows the flag only when editing is enabled; otherwise it keeps whatever
			// visibility it already had.
			showStopped = !showStopped;
			Form.btnShowStopped.Text = showStopped ? "不显示停用资料" : "显示停用资料";
			IHashObject param = new HashObject();
			param["deleted"] = showStopped ? 1 : 0;
			bool isEdit = false;
			isEdit = Form.btnEdit.IsEnabled;
			if(isEdit)
			Form.btnStart.IsVisible = showStopped;
			Form.grid.Pager.Refresh(param); ;
		}
		public void doStart(object sender, EventArgs e)
		{
			DoUpdate(1);
		}

		public void doStop(object sender, EventArgs e)
		{
			DoUpdate(2);
		}

		public void doDelete(object sender, EventArgs e)
		{
			DoUpdate(3);
		}

		/// <summary>
		/// Mode 1 starts, 2 stops and 3 deletes. The row index is captured before the async calls
		/// so a delete removes the row that was selected. The selected row hash itself, tagged with
		/// type and typename, is what gets sent.
		/// </summary>
		private void DoUpdate(int type)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			int index = Form.grid.SelectedRowIndex;
			string msg = "启用";
			if (type == 2 || type == 3) msg = type == 2 ? "停用" : "删除";
			data["type"] = type;
			data["typename"] = Form.typename.Value;
			Service.SyncAccountInfo(data, delegate(string mess) {
				// A non-empty sync message asks the user first, and cancel abandons the whole
				// update. An empty message goes straight on to the confirmation step.
				if (!string.IsNullOrEmpty(mess))
				{
					string m = mess;
					m += string.Format("点击确定继续保存修改,但不会更新网店账户信息, 点击取消放弃修改！若不需要此提示，请在网店业务配置中取消【基本信息实时同步】选项！");
					MessageBox.Confirm(m, delegate(bool ok) 
					{
						if (ok)
						{
							UpdateAccountInfo(data, type, msg, index);
						}
						else {
							return; }
					});
				}
				else {
					UpdateAccountInfo(data, type, msg, index);
				}
			
			});
			
			
		}
		
		/// <summary>
		/// A second confirmation wraps the server call. A result type of ok counts as success; any
		/// other value shows the result's message.
		/// </summary>
		private void UpdateAccountInfo(IHashObject data, int type, string msg, int index)
		{
			MessageBoxConfirm.ConfirmOk(string.Format("请慎重确认是否{0}此基本信息\n\n[ 确定 ]即{0}此信息  [ 取消 ] 即放弃{0}此信息", msg), delegate()
			{
				Service.DoUpdate(data, delegate(IHashObject result)
				{
					if (result["type"].ToString() == "ok")
					{
						if (type == 3)
						{
							MessageBox.Show("信息删除成功！", delegate()
							{ 
								// After a delete, the row at the captured index is removed. If
								// that leaves the layer empty, the grid steps back one layer and
								// refreshes.
								Form.grid.DeleteRow(index, delegate()
								{ if (Form.grid.RecordCount == 0) { Form.grid.PrevLayer(); Form.grid.Pager.RefreshPage(); } });
							});
						}
						else new ShowAlertMessage(1, "1", string.Format("信息{0}成功", msg)).doShowMessageRefreshPage(1, Form.grid);
					}
					else MessageBox.Show(result["message"].ToString());
				});
			});
		}

		public void doCategory(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			IHashObject param = new HashObject();
			param["nid"] = data["nid"];
			// Only a result of -1 opens the category page; any other value does nothing here.
			Service.DoAllowCategory(param, delegate(int result)
			{
				if (result == -1) DoAddOrEdit(data, 4);
			});
		}

		public void doLine(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemLineConditionAction));
			action.PageParams["fullname"] = data["fullname"];
			// The title 所有项目 is shortened to 项目; any other title passes through unchanged.
			action.PageParams["titlename"] = Form.lblTitle.Text == "所有项目" ? "项目" : Form.lblTitle.Text;
			action.ExecuteModal();
			// The handler is attached after ExecuteModal, as in the other dialogs. Inside it,
			// action is reassigned to the line page, so the dialog must be read before that
			// reassignment.
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
			{
				IHashObject param = action.Form.SaveData(false, true);
				action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListLineAction));
				// An intvalue of 1 scopes the line view to the whole type by passing typename as
				// parid. Otherwise it is scoped to the selected row's typeid.
				if (param.GetValue<int>("intvalue") == 1)
					action.PageParams["parid"] = Form.typename.Value;
				else
					action.PageParams["parid"] = data.GetValue<string>("typeid");
				action.PageParams["typename"] = Form.typename.Value;//此处为表名，用此表名取得从程序配置的路径Config传进表名及路径url
				action.ExecuteMDI();
			};
		}

		public void doSearch(object sender, EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsCondititonAction));
			action.PageParams["typename"] = Form.typename.Value;
			action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
			{
				IHashObject param = action.Form.SaveData(false, true);
				action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsListQueryAction));
				// The saved conditions become the query page's parameters, and typename then
				// overwrites any key of the same name.
				action.PageParams = param;
				action.PageParams["typename"] = Form.typename.Value;//此处为表名，用此表名取得从程序配置的路径Config传进表名及路径url
				action.ExecuteMDI();
			};
		}

		public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
		{
			Form.parid.Value = e.ParentId;
			if (Form.Title == "所有项目")
			{
				// On the summary page the editing buttons are hidden at the root id 00000 and
				// shown on deeper layers.
				if (e.ParentId == "00000") SummaryLimit(false); else SummaryLimit(true);
			}
			// The path label is filled in asynchronously after parid has already changed.
			Service.GetPath(e.ParentId, delegate(string success)
			{
				Form.typePath.Text = success;
			});
		}
		
		public void doPre(object sender, EventArgs e)
		{
			try
			{
				t.Pre(Form.grid);
			}
			catch
			{
				// Any exception from the traveler is reported as a single data error message.
				UIUtils.CheckError(true, "数据异常，请重新打开页面！");
			}
		}
		
		public void doNext(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;
			// Only rows with children update parid; the grid itself is not moved here.
			if (Convert.ToInt32(data["sonnum"]) > 0)
			{
				Form.parid.Value = data["typeid"];
			}
		}

		public void doLoaded(object sender, EventArgs e)
		{
			string parid = Form.parid.Value.ToString();
			// At the root id the editing buttons are hidden from the start.
			if (parid=="00000") SummaryLimit(false);
			if (Form.isCheck.Value.ToString() == "False")
			{
				Form.grid.AutoWidth = true;
			}
			GetDetails();
		}
		public void SummaryLimit(bool visible)
		{
			Form.btnAddNew.IsVisible = visible;
			Form.btnCopy.IsVisible = visible;
			Form.btnEdit.IsVisible = visible;
			Form.btnStop.IsVisible = visible;
			Form.btnDelete.IsVisible = visible;
			Form.btnCatetory.IsVisible = visible;
			Form.btnShowStopped.IsVisible = visible;
			// btnStart needs all three conditions: visible buttons, stopped rows listed, and edit
			// permission.
			Form.btnStart.IsVisible = visible && showStopped && Form.btnEdit.IsEnabled;
		}
		private void GetDetails()
		{
			// When isCheck is the string False, the details pane is never used, which matches the
			// auto-width layout set in doLoaded.
			if (Form.isCheck.Value.ToString() == "False") return;
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				Form.gridDetails.IsVisible = false;
			else if (data.GetValue<int>("sonnum")>0)
			{
				Form.gridDetails.IsVisible = false;

			}
			else
			{
				if (!Form.gridDetails.IsVisible) Form.gridDetails.IsVisible=true;


				// On the root page, the column captions depend on each row's own typename. The two
				// extra columns are only touched when isUseAcSystem is the string True.
				if (Form.typename.Value.ToString() == "root")
				{
					string str=data.GetValue<string>("typename");
					if (str == "F")
					{
						Form.gridDetails.Columns["afullname"].Caption = "固定资产科目";
						if (Form.isUseAcSystem.Value.ToString()=="True"){
						Form.gridDetails.Columns["depfullname"].IsVisible = true;
						Form.gridDetails.Columns["disfullname"].IsVisible = true;}
					}
					else{
						Form.gridDetails.Columns["afullname"].Caption = "科目";
						if (Form.isUseAcSystem.Value.ToString() == "True")
						{
							Form.gridDetails.Columns["depfullname"].IsVisible = false;
							Form.gridDetails.Columns["disfullname"].IsVisible = false;
						}
					}
				}
				// A fresh proxy instance fetches the details by nid, and an empty or null result
				// clears the grid's data source.
				new CarpaServer.Base.Proxy.Ac_ItemsListServiceProxy().GetDetails(
				data.GetValue<int>("nid"), delegate(System.Collections.IList result) {
					if (result == null || result.Count <= 0)
					{
						Form.gridDetails.DataSource = null;
					}
					else Form.gridDetails.DataSource = result;
				});

			}
		}
		public void doSelectionChanged(object sender, EventArgs e)
		{
			// Every selection change reloads the details pane for the newly selected row.
			GetDetails();
		}
	}
}
