using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Windows;
using Carpa.Net;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Service
{
	/// <summary>
	/// 基本信息搬移 of the table the page is opened for (dbname, t: the LIMIT_MOVEDATA_QP_* menus)
	/// over DataTransferService: the generic twin of DataTransfer_KtypeAction, whose handlers these
	/// are. Ticked leaf rows of the source grid move under the node chosen in the target grid.
	/// Selection is kept in three parallel strings: typeids joined by ",", full names and user
	/// codes joined by ";".
	/// </summary>
	public class DataTransferAction : PageAction<DataTransferForm, DataTransferServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		/// <summary>
		/// Re-ticks rows whose typeid is already in valueList, so a selection survives paging or
		/// layer changes in the grid.
		/// </summary>
		public void bindHistoryData(object sender, EventArgs e)
		{
			int i, j;
			IList data = (sender as DataGrid).DataSource;
			String[] strTmpList = valueList.Split(',');
			for (i = 0; i < data.Count; i++)
			{
				IHashObject data_i = (IHashObject)data[i];
				for (j = 0; j < strTmpList.Length; j++)
				{
					if (data_i["typeid"].ToString() == strTmpList[j])
					{
						data_i["selected"] = true;
					}
				}
			}
		}
		/// <summary>
		/// Deleted rows take the stop colour ahead of stop-buy rows, so a row that is both shows as
		/// deleted.
		/// </summary>
		public void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
			{
				e.TextColor = "#0850f5"; // BaseUtilsClient.stopColor()
			}
			else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
			{
				e.TextColor = "#FF0000"; // BaseUtilsClient.stopbuyColor()
			}
		}
		public void doSelectSource(object sender, EventArgs e)
		{
			if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
			IHashObject row = (sender as DataGrid).SelectedRowData;
			if (row == null) return;
			if (row.GetValue<bool>("deleted", false))
			{
				UIUtils.CheckAlert(true, "停用的信息不能搬移");
			}
		}
		/// <summary>
		/// A double-click toggles selection only on a leaf (sonnum 0). On rows with children it
		/// falls through to the grid, which drills into the next layer.
		/// </summary>
		public void doDoubleSource(object sender, EventArgs e)
		{
			IHashObject row = Form.gridSource.SelectedRowData;
			if (row == null) return;
			if (Convert.ToInt32(row["sonnum"]) == 0)
			{
				Form.gridSource.SelectedRowSelected = !Form.gridSource.SelectedRowSelected;
				doCheckBox(sender, e);
			}
		}
		/// <summary>
		/// Stopped rows are disabled so they cannot be ticked. Rows with children get a hint that a
		/// double-click opens the next layer.
		/// </summary>
		public void bindAfterSource(object sender, EventArgs e)
		{
			IList data = (sender as DataGrid).DataSource;
			String[] strTmpList = valueList.Split(',');
			for (int i = 0; i < data.Count; i++)
			{
				IHashObject data_i = (IHashObject)data[i];
				if (data_i.GetValue<bool>("deleted", false))
				{
					Form.gridSource.SetRowEnabled(i, false);
					continue;
				}
				if (Convert.ToInt32(data_i["sonnum"]) > 0)
					Form.gridSource.SetRowHint(i, "鼠标双击进入下一层");
			}

		}
		public void doSelectTarget(object sender, EventArgs e)
		{
			if ((sender as DataGrid).OldSelectedRowIndex < 0) return;
			IHashObject row = (sender as DataGrid).SelectedRowData;
			if (row == null)
			{
			}
			else
			{
				if (row.GetValue<bool>("deleted", false))
				{
					UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");
				}
			}
		}
		/// <summary>
		/// This binds after the target grid and disables and hints its rows, by row index i.
		/// </summary>
		public void bindAfterTarget(object sender, EventArgs e)
		{
			IList data = (sender as DataGrid).DataSource;
			String[] strTmpList = valueList.Split(',');
			for (int i = 0; i < data.Count; i++)
			{
				IHashObject data_i = (IHashObject)data[i];
				if (data_i.GetValue<bool>("deleted", false))
				{
					Form.gridTarget.SetRowEnabled(i, false);
					continue;
				}
				if (Convert.ToInt32(data_i["sonnum"]) > 0)
					Form.gridTarget.SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
				else Form.gridTarget.SetRowHint(i, "鼠标双击可以选中");
			}
		}

		/// <summary>
		/// Parallel selection lists. Element i of each split belongs to the same row, so every add
		/// and remove must touch all three together.
		/// </summary>
		string valueList = "";
		string nameList = "";
		string usercodelist = "";
		System.Collections.Stack nameStack = new System.Collections.Stack();
		System.Collections.Stack CodeStack = new System.Collections.Stack();
		/// <summary>
		/// -1 means nothing is ticked yet. Otherwise it holds the iscarrier value of the first
		/// ticked row when t is "3".
		/// </summary>
		int ifcarrier = -1;//是否是承运商 用来区分承运商和供货商
		/// <summary>
		/// Adds the row to the selection lists on tick and removes it on untick. Deleted rows are
		/// always forced back to unticked.
		/// </summary>
		public void doCheckBox(object sender, EventArgs e)
		{
			string[] arrayValue, arrayName, arraycode;
			int i;
			IHashObject row = null;
			try
			{
				// Falls back to the grid's selected row when the event is not a row event, as when
				// doDoubleSource calls this with plain EventArgs.
				row = ((System.EventArgs)e as DataGridRowEventArgsBase).RowData as HashObject;
			}
			catch (Exception)
			{
				row = Form.gridSource.SelectedRowData;
			}
			if (row.GetValue<bool>("deleted", false))
			{
				row["selected"] = false;
				Form.gridSource.ModifySelectedRowData(row);
				return;
			}

			if (row.GetValue<bool>("selected"))
			{
				string[] strTmpList = valueList.Split(',');

				if (PageParams["t"].ToString() == "3")
				{
					if (ifcarrier == -1)
					{
						ifcarrier = row.GetValue<int>("iscarrier");
					}
					else {
						// Mixing iscarrier values is refused. CheckError is expected to end the
						// handler here, so the row is not appended.
						if (ifcarrier != row.GetValue<int>("iscarrier"))
						{
							row["selected"] = false;
							Form.gridSource.ModifySelectedRowData(row);
							UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
						}
					}				
				}


				if (row.GetValue<int>("sonnum") == 0)
				{
					if (valueList != "")
					{
						valueList = valueList + "," + row["typeid"].ToString();
						nameList = nameList + ";" + row["fullname"].ToString();
						usercodelist = usercodelist + ";" + row["usercode"].ToString();
					}
					else
					{
						valueList = row["typeid"].ToString();
						nameList = row["fullname"].ToString();
						usercodelist = row["usercode"].ToString();
					}
				}
				else
				{
					// A parent row is added only after the server check returns an empty result.
					// The callback runs later, so strTmpList is the snapshot taken before the
					// call.
					Service.Getsonid(row["typeid"].ToString(),
						Convert.ToString(Form.dbName.Value).ToLower(),
						delegate(string result)
						{
							if (!String.IsNullOrEmpty(result))
							{
								if (Convert.ToString(Form.dbName.Value).ToLower() == "EMPLOYEE".ToLower())
								{
									MessageBox.Show(result, delegate
									{
										row["selected"] = false;
										Form.gridSource.ModifySelectedRowData(row);
									});
								}
								return;
							}
							for (i = 0; i < strTmpList.Length; i++)
							{
								// A typeid is taken as a descendant when it starts with the
								// parent's typeid. For example "0000100002" starts with "00001",
								// so the parent tick is refused.
								if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
								{
									MessageBox.Show("子节点已经选中，不能选中父节点！", delegate
									{
										row["selected"] = false;
										Form.gridSource.ModifySelectedRowData(row);
									});
									return;
								}
							}
							if (valueList != "")
							{
								valueList = valueList + "," + row["typeid"].ToString();
								nameList = nameList + ";" + row["fullname"].ToString();
								usercodelist = usercodelist + ";" + row["usercode"].ToString();
							}
							else
							{
								valueList = row["typeid"].ToString();
								nameList = row["fullname"].ToString();
								usercodelist = row["usercode"].ToString();
							}
						}
						);
				}

			}
			else
			{
				// Rebuilds all three lists without the untick row's typeid, so the indices stay
				// aligned. Empty entries (from an empty valueList) are skipped.
				arrayValue = valueList.Split(',');
				arrayName = nameList.Split(';');
				arraycode = usercodelist.Split(';');

				string a, b, c;
				a = ""; b = ""; c = "";
				for (i = 0; i < arrayValue.Length; i++)
				if (arrayValue[i] != "")
				{
					if (arrayValue[i] != row["typeid"].ToString())
					{
						a += a != "" ? "," : "";
						b += b != "" ? ";" : "";
						c += c != "" ? ";" : "";
						a += arrayValue[i];
						b += arrayName[i];
						c += arraycode[i];
					}
				}
				valueList = a;
				nameList = b;
				usercodelist = c;
				if (PageParams["t"].ToString() == "3")
				{
					// Once the selection empties, the carrier or supplier lock is released for the
					// next tick.
					if (valueList == "") ifcarrier = -1;
				}
			}
		}
		/// <summary>
		/// Returns {bl:true, name} for the first nonblank entry equal to ptyid, else {bl:false}.
		/// </summary>
		private IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
		{
			IHashObject re = new HashObject();
			for (int i = 0; i < arrayValue.Length; i++)
			{
				if (arrayValue[i].Trim() != "")
				{
					if (arrayValue[i] == ptyid)
					{
						re.Add("bl", true);
						re.Add("name", arrayName[i]);
						return re;
					}
				}
			}
			re.Add("bl", false);
			return re;
		}
		/// <summary>
		/// Validates the selection, asks the server which ids can move, then confirms and saves.
		/// </summary>
		public void doTransfer(object sender, EventArgs e)
		{
			UIUtils.CheckError(Convert.ToString(Form.dbName.Value) == "employee" && AppUtilsClient.ListContains(this.valueList, UserInfo.UserID),
				string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));

			string[] arrayValue = this.valueList.Split(',');
			string[] arrayName = nameList.Split(';');
			string[] arraycode = usercodelist.Split(';');
			IList list = Service.removeBaseType(this.valueList, Form.dbName.Value.ToString());
			// The server count must match the local count, otherwise the selection is stale and
			// the move is refused.
			UIUtils.CheckError(arrayValue.Length != list.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");


			string valueList = "";
			int selectedCount = 0;
			Service.FindIfHaveData(Form.dbName.Value.ToString(), arrayValue, arrayName, delegate(IHashObject result)
			 {
				 if (!string.IsNullOrEmpty(result.GetValue<string>("imMsg", string.Empty)))
				 {
					 MessageBox.Show(result.GetValue<string>("imMsg", string.Empty));
					 return;
				 }
				 valueList = result.GetValue<string>("valueList", string.Empty);
				 selectedCount = result.GetValue<int>("selectedCount", 0);
				 // Drops the trailing separator from the server's list, e.g. "a,b," becomes "a,b".
				 if (valueList.Length > 0) valueList = valueList.Substring(0, valueList.Length - 1);

				 UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
				 UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0), "请选择需要搬移的源节点数据！");

				 IHashObject data;
				 IHashObject row = Form.gridTarget.SelectedRowData;
				 UIUtils.CheckError(row == null, "请选择搬移的目标节点！");
				 UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
				 UIUtils.CheckError(row.GetValue<int>("iscombinationproduct", 0) == 1
					 && Convert.ToString(Form.option.Value).ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");

				 if (PageParams["t"].ToString() == "3")
				 {
					 UIUtils.CheckError(!(ifcarrier == row.GetValue<int>("iscarrier")), "承运商与供货商不能相互搬移！");
				 }

				 string src, dst;

				 string arrayName0 = "";
				 arrayName0 =  "　　【 " + arrayName[0] + " 】" + "";
				 // The second name is shown only with three or more selected, so the prompt lists
				 // at most two plus "等".
				 if (arrayName.Length > 2)
				 {
					 arrayName0 += "\n　　【 " + arrayName[1] + " 】";
				 }
				 int option = Convert.ToInt32(Form.option.Value);
				 src = valueList;
				 dst = "　　【 " + row["fullname"] + " 】";
				 data = new HashObject();
				 data["parid"] = row["typeid"];
				 data["typeIDs"] = src;
				 string strPrint = "";
				 if (option != 1)
				 {
					 strPrint = "子级节点上";
				 }
				 else
				 {
					 // Typeids nest in 5-character segments. A same-level move targets the parent,
					 // found by cutting the last segment ("0000100003" becomes "00001"). A
					 // top-level id of length 5 maps to root "00000".
					 if (option == 1 && ((string)data["parid"]).Length == 5)
					 {
						 data["parid"] = "00000";
						 strPrint = "同级节点上";
					 }
					 else
					 {
						 data["parid"] = ((string)data["parid"]).Substring(0, ((string)data["parid"]).Length - 5); ;
						 strPrint = "同级节点上";
					 }
				 }

				 data["dbname"] = Form.dbName.Value;
				 string strPrintUserCode = "您是否要将：\n" + arrayName0 + "等\n搬移到:\n" + dst + "\n" + strPrint;
				 // For vehicle plate numbers the prompt shows user codes, not full names.
				 if (((GamlContext)ServerContext)["numCaption"].ToString().Equals("维修车辆车牌号"))
				 {
					 strPrintUserCode = "您是否要将：\n　　【 " + arraycode[0] + " 】等\n搬移到:\n　　【 " + row["usercode"] + " 】\n" + strPrint;
				 }

				 MessageBoxConfirm.ConfirmOk(strPrintUserCode,
				 delegate()
				 {
					 Transfer(data);
				 });
			 }
			);
		}
		/// <summary>
		/// Saves the move. A negative return value aborts quietly. On success it refreshes both
		/// grids and clears the selection lists.
		/// </summary>
		private void Transfer(IHashObject data)
		{
			Service.ShowWaiting(Form, "正在搬移，请稍候");
			Service.Save(
			data,
			delegate(int returnValue)
			{
				if (returnValue < 0)
				{
					return;
				}
				MessageBox.Show("数据搬移成功！",
			   delegate()
			   {
				   Form.gridSource.Pager.Refresh(
				   delegate()
				   {
					   //搬移成功之后的回调函数
					   if (Form.gridSource.RecordCount == 0)
					   {
						   // If the moved rows emptied this layer, the grid steps back to the
						   // parent layer.
						   Form.gridSource.PrevLayer();
					   }
				   });
				   Form.gridTarget.Pager.Refresh();
				   valueList = "";
				   nameList = "";
				   usercodelist = "";
			   });
			});
		}


		public void doSpecialInfo(object sender, EventArgs e)
		{
			string message = "";
			message += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
			message += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
			message += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
			message += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
			message += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
			UIUtils.CheckAlert(true, message);
		}
		/// <summary>
		/// Stops drilling into a parent row that is itself ticked, since its children could then be
		/// ticked as well.
		/// </summary>
		public void doLayerChage(object sender, XWGridLayerChangingEventArgs e)
		{
			IHashObject row = Form.gridSource.SelectedRowData;
			if (row == null) return;
			if (row.GetValue<int>("sonnum") == 0) return;
			if (row.GetValue<bool>("selected") && e.IsNext)
			{
				e.Cancel = true;
				UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
			}
		}
		/// <summary>
		/// Tracks the drill path: names and typeids are pushed on entering a layer. A null RowData
		/// is treated as going back and pops both stacks.
		/// </summary>
		public void doLayerChange(object sender, XWGridLayerChangeEventArgs e)
		{
			HashObject row = (HashObject)e.RowData;
			if (row != null)
			{
				if (e.IsNext)
				{
					nameStack.Push(row["fullname"].ToString());
					CodeStack.Push(row["typeid"].ToString());
				}
			}
			else
			{
				if (nameStack.Count > 0) nameStack.Pop();
				if (CodeStack.Count > 0) CodeStack.Pop();
			}
		}

		public void doFormLoading(object sender, EventArgs e)
		{

		}

		public DataTransferAction(DataTransferForm form) : base(form) { }
		public DataTransferAction() { }
		protected override DataTransferForm CreateForm()
		{
			return GamlReader.LoadForm<DataTransferForm>("Service/DataTransfer.gaml");
		}
	}
}
