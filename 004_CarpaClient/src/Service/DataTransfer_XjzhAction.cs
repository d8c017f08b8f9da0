/*
 * Drives a page that moves ticked nodes of a code tree under a chosen target node. Ticks in the
 * source grid build three parallel lists in the fields: type ids joined by commas, and full names
 * and user codes joined by semicolons. doTransfer checks these lists with the service, asks for
 * confirmation and then passes the request to Transfer, which saves it. When PageParams["t"] is
 * "3", ifcarrier holds the iscarrier flag of the first tick, so suppliers and carriers cannot be
 * mixed. It goes back to -1 once the selection is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
	public class DataTransfer_XjzhAction : PageAction<DataTransfer_XjzhForm, DataTransfer_XjzhServiceProxy>
	{
		/// <summary>
		/// Holds the ticked type ids joined by commas. Entry i here matches entry i of nameList and
		/// usercodelist, and "" means nothing is ticked.
		/// </summary>
		private string valueList = "";
		private string nameList = "";
		private string usercodelist = "";
		System.Collections.Stack nameStack = new System.Collections.Stack();
		System.Collections.Stack CodeStack = new System.Collections.Stack();
		/// <summary>
		/// -1 means no supplier/carrier kind has been fixed yet; otherwise it holds the iscarrier
		/// value of the first ticked row.
		/// </summary>
		int ifcarrier = -1;
        public DataTransfer_XjzhAction(DataTransfer_XjzhForm form)
            : base(form)
        { }
		public DataTransfer_XjzhAction()
        { }
		protected override DataTransfer_XjzhForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<DataTransfer_XjzhForm>("Service/DataTransfer_Xjzh.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();           
		}

		//绑定历史数据
		public void bindHistoryData(object sender, EventArgs e)
		{
			IList dataList = (sender as DataGrid).DataSource;
			string[] valueStr = valueList.Split(',');			
			for (int i = 0; i < dataList.Count; i++)
			{
				IHashObject obj = (IHashObject)dataList[i];
				for (int j = 0; j < valueStr.Length; j++)
				{
					if (obj["typeid"].ToString() == valueStr[j])
					{
						obj["selected"] = true;
					}
				}
			}
		}
		//呈现的时候变色
		public void doRending(Object sender, DataGridRowRenderingEventArgs e)
		{
			if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
			{
				e.TextColor = BaseUtilsClient.stopColor();
			}
			else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
			{
				e.TextColor = BaseUtilsClient.stopbuyColor();
			}
		}
		//双击源数据
		public void doSelectSource(object sender, EventArgs e)
		{
			// A negative OldSelectedRowIndex means no row was selected before, so the handler does
			// nothing.
			if ((sender as DataGrid).OldSelectedRowIndex < 0)
				return;
			IHashObject row = (sender as DataGrid).SelectedRowData;
			if (row == null)
				return;
			if (row.GetValue<bool>("deleted", false))
			{
				UIUtils.CheckAlert(true, "停用的信息不能搬移");
			}

			
		}

		//源数据双击
		public void doDoubleSource(object sender, EventArgs e)
		{
			IHashObject row = ((DataGrid)Form.gridSource).SelectedRowData;
			if (row == null)
				return;
			// Only leaf rows (sonnum 0) are toggled here; double-clicking a parent row is left to
			// layer navigation.
			if ((Int32)(row["sonnum"]) == 0)
			{
				((DataGrid)Form.gridSource).SelectedRowSelected = !((DataGrid)Form.gridSource).SelectedRowSelected;
				doCheckBox(sender, e);
			}
		}
		//绑定源数据
		public void bindAfterSource(object sender, EventArgs e)
		{
			IList dataList = (sender as DataGrid).DataSource;
			string[] valueStr = valueList.Split(',');
			for (int i = 0; i < dataList.Count; i++)
			{
				IHashObject obj = (IHashObject)dataList[i];
				// Deleted rows are disabled and skip the hint, so only active parent rows are told
				// they can be entered.
				if (obj.GetValue<bool>("deleted",false))
				{
					((DataGrid)Form.gridSource).SetRowEnabled(i, false);
					continue;
				}
				if ((Int32)(obj["sonnum"]) > 0) ((DataGrid)Form.gridSource).SetRowHint(i, "鼠标双击进入下一层");
			}
		}
		//双击目标数据
		public void doSelectTarget(object sender, EventArgs e)
		{
			if ((sender as DataGrid).OldSelectedRowIndex < 0)
				return;
			IHashObject row = (sender as DataGrid).SelectedRowData;
			if (row == null)
				return;
			else if (row.GetValue<bool>("deleted", false))
			{
				UIUtils.CheckAlert(true, "此叶子节点已停用！\n源节点不能搬移到此叶子节点下面");					
			}
		}
		//绑定目标
		public void bindAfterTarget(object sender, EventArgs e)
		{
			IList dataList = (sender as DataGrid).DataSource;
			string[] valueStr = valueList.Split(',');
			for (int i = 0; i < dataList.Count; i++)
			{
				IHashObject obj = (IHashObject)dataList[i];
				if (obj.GetValue<bool>("deleted", false))
				{
					((DataGrid)Form.gridTarget).SetRowEnabled(i, false);
					continue;
				}
				// Parent rows in the target grid can be selected through the selected column or
				// entered through any other column.
				if ((Int32)(obj["sonnum"]) > 0) ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击‘选中’字段可以选中；鼠标双击其他字段进入下一层");
				else ((DataGrid)Form.gridTarget).SetRowHint(i, "鼠标双击可以选中");
			}
		}
		//选择页面
		public void doCheckBox(object sender, EventArgs e)
		{
			string tmpValueList = "", tmpNameList = "", tmpUserCodeList = "";
			int i = 0;
			IHashObject row = null;
			try
			{
				// When e is not a row event, as when doDoubleSource calls this method, the cast
				// gives null and reading RowData throws. The catch then falls back to the source
				// grid's selected row.
				row = (e as DataGridRowEventArgsBase).RowData as HashObject;
			}
			catch (Exception ex)
			{
				row = ((DataGrid)Form.gridSource).SelectedRowData;
			}
			if (row.GetValue<bool>("deleted",false))
			{
				row["selected"] = false;
				((DataGrid)Form.gridSource).ModifySelectedRowData(row);
				return;
			}
			if (row.GetValue<bool>("selected"))
			{
				WebServiceSucceedEventHandler<String> handler = null;
				string[] strTmpList = valueList.Split(',');
				if (PageParams["t"].ToString() == "3")//供货商或承运商
				{
					// The first ticked row fixes the kind, and a later row of the other kind is
					// unticked before the error is reported.
					if (ifcarrier == -1)
					{
						ifcarrier = row.GetValue<int>("iscarrier");
					}
					else if (ifcarrier != row.GetValue<int>("iscarrier"))
					{
						row["selected"] = false;
						((DataGrid)Form.gridSource).ModifySelectedRowData(row);
						UIUtils.CheckError(true, "不能同时搬移供货商和承运商，请重新勾选！");
					}
				}
				// A leaf is appended at once. The first entry starts each list without a
				// separator, so the lists stay index-aligned.
				if (row.GetValue<int>("sonnum") == 0)
				{
					//如果是叶子级商品类别
					if (valueList != "")
					{
						valueList += ","+ row["typeid"].ToString();
						nameList += ";" + row["fullname"].ToString();
						usercodelist += ";" + row["usercode"].ToString();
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
					//检查所选中节点的子节点是否已经被选中
					Service.Getsonid(row["typeid"].ToString(), Convert.ToString(((EditControl)Form.dbName).Value).ToLower(), handler ?? (handler = returnValue =>
					{
						if (!string.IsNullOrEmpty(returnValue))
						{
							if (Convert.ToString(((EditControl)Form.dbName).Value).ToLower() == "EMPLOYEE".ToLower())
							{
								MessageBox.Show(returnValue, () =>
								{
									row["selected"] = false;
									((DataGrid)Form.gridSource).ModifySelectedRowData(row);
								});
							}
						}
						else
						{
							for (i = 0; i < strTmpList.Length; i++)
							{
								// Ids are read as prefixes of their descendants. If parent "00001"
								// is ticked while "0000100003" is already in the list, IndexOf
								// returns 0 and the parent is unticked.
								if (strTmpList[i].IndexOf(row["typeid"].ToString()) == 0)
								{
									MessageBox.Show("子节点已经选中，不能选中父节点！", () =>
									{
										row["selected"] = false;
										((DataGrid)Form.gridSource).ModifySelectedRowData(row);
									});
									return;
								}
							}//for循环结束
							if (valueList != "")
							{
								valueList += "," + row["typeid"].ToString();
								nameList += ";" + row["fullname"].ToString();
								usercodelist += ";" + row["usercode"].ToString();
							}
							else
							{
								valueList = row["typeid"].ToString();
								nameList = row["fullname"].ToString();
								usercodelist = row["usercode"].ToString();
							}
						}
					}));
				}
			}
			else//点击取消按钮的时候
			{
				// Rebuilds all three lists without the unticked typeid and skips blank entries.
				// For example, "a,b,c" with b removed gives "a,c", and the same index is dropped
				// from names and codes.
				string[] arrayValue = valueList.Split(',');
				string[] arrayName = nameList.Split(';');
				string[] arrayCode = usercodelist.Split(';');
				tmpValueList = "";
				tmpNameList = "";
				tmpUserCodeList = "";
				for (i = 0; i < arrayValue.Length; i++)
				{
					if (arrayValue[i] != "")
					{
						if (arrayValue[i] != row["typeid"].ToString())
						{
							tmpValueList += tmpValueList != "" ? "," : "";
							tmpNameList += tmpNameList != "" ? ";" : "";
							tmpUserCodeList += tmpUserCodeList != "" ? ";" : "";
							tmpValueList += arrayValue[i];
							tmpNameList += arrayName[i];
							tmpUserCodeList += arrayCode[i];
						}
					}
				}
				valueList = tmpValueList;
				nameList = tmpNameList;
				usercodelist = tmpUserCodeList;

				if (PageParams["t"].ToString() == "3")//供货商或承运商
				{
					if (valueList == "")
						ifcarrier = -1;
				}
			}
		}

		/// <summary>
		/// Returns a HashObject whose "bl" is true and whose "name" comes from the first non-blank
		/// entry equal to ptyid, or whose "bl" is false when no entry matches.
		/// </summary>
		IHashObject FindPtyid(string[] arrayValue, string[] arrayName, string ptyid)
		{
			IHashObject result = new HashObject();
			for (int i = 0; i < arrayValue.Length; i++)
			{
				if (arrayValue[i].Trim() != "")
				{
					if (arrayValue[i] == ptyid)
					{
						result.Add("bl", true);
						result.Add("name", arrayName[i]);
						return result;
					}
				}
			}
			result.Add("bl", false);
			return result;
		}
		//搬移
		public void doTransfer(object sender, EventArgs e)
		{
			// A user cannot move the employee record they are logged in as.
			UIUtils.CheckError(Convert.ToString(((EditControl)Form.dbName).Value) == "employee" && AppUtilsClient.ListContains(this.valueList, UserInfo.UserID), string.Format("职员【{0}】目前正在使用此系统，将不能搬移！", UserInfo.UserName));
			//得到所有想要搬移的节点id
			string[] arrayValue = this.valueList.Split(',');
			string[] arrayName = nameList.Split(';');			
			string[] arraycode = usercodelist.Split(';');
			// A count that differs from the number of ids means the stored data no longer matches
			// the selection, so the page must be refreshed.
			IList result = Service.removeBaseType(this.valueList, ((EditControl)Form.dbName).Value.ToString());
			UIUtils.CheckError(arrayValue.Length != result.Count, "选择的数据已经产生变动，请刷新页面重新选择数据搬移！");

			// This local valueList hides the field and holds the id list returned by
			// FindIfHaveData.
			string valueList = "";
			int selectedCount = 0;
			Service.FindIfHaveData(((EditControl)Form.dbName).Value.ToString(), arrayValue, arrayName, (result2) =>
			{
				if (!string.IsNullOrEmpty(result2.GetValue<string>("imMsg", string.Empty)))
				{
					MessageBox.Show(result2.GetValue<string>("imMsg", string.Empty));
					return;
				}

				valueList = result2.GetValue<string>("valueList", string.Empty);
				selectedCount = result2.GetValue<int>("selectedCount", 0);


				// Drops the last character of the returned list, the trailing separator it is
				// expected to carry.
				if (valueList.Length > 0) valueList = valueList.Substring(0, valueList.Length - 1);
			

				UIUtils.CheckError(selectedCount == 0, "请选择需要搬移的源节点数据！");
				UIUtils.CheckError(!(arrayValue != null || arrayValue.Length != 0) || (arrayValue != null && arrayValue.Length == 0), "请选择需要搬移的源节点数据！");


				IHashObject row = ((DataGrid)Form.gridTarget).SelectedRowData;
				UIUtils.CheckError(row == null, "请选择搬移的目标节点！");

				UIUtils.CheckError(row.GetValue<bool>("deleted", false), "不能将数据搬移到【已停用】的节点！");
				UIUtils.CheckError(row.GetValue<int>("iscombinationproduct", 0) == 1 && ((EditControl)Form.option).Value.ToString() == "0", "不能把其他商品搬移到组合品商品下作为组合品的子类！");
				if (PageParams["t"].ToString() == "3")//供货商承运商
				{
					UIUtils.CheckError(ifcarrier != row.GetValue<int>("iscarrier"), "承运商与供货商不能相互搬移！");
				}

				string arrayValuestr = "";
				string arrayNamestr = "";
				arrayNamestr += "　　【 " + arrayName[0] + " 】";
				// With three or more names the prompt shows the first two; with one or two names
				// it shows only the first.
				if (arrayName.Length > 2)
				{
					arrayNamestr += "\n　　【 " + arrayName[1] + " 】";
				}

				int Parent = Convert.ToInt32(((EditControl)Form.option).Value);
				arrayValuestr = valueList;
				String TargetName = "　　【 " + row["fullname"] + " 】";
				IHashObject data = new HashObject();
				data["parid"] = row["typeid"];
				data["typeIDs"] = arrayValuestr;

				string TargetLevel;
				// With option 1 the nodes go beside the target, so the parent is found by cutting
				// the last five characters: target "0000100002" gives parid "00001". A
				// five-character target gives "00000".
				if (Parent != 1)
				{
					//搬移到子级节点上
					TargetLevel = "子级节点上";
				}
				else if ((data["parid"] as String).Length == 5)
				{
					data["parid"] = "00000";
					TargetLevel = "同级节点上";
				}
				else
				{
					data["parid"] = (data["parid"] as String).Substring(0, (data["parid"] as String).Length - 5);
					TargetLevel = "同级节点上";
				}


				data["dbname"] = ((EditControl)Form.dbName).Value;

				string strMsg = "您是否要将：\n" + arrayNamestr + "等\n搬移到:\n" + TargetName + "\n" + TargetLevel;
				// For this caption the prompt shows user codes instead of full names.
				if (((GamlContext)this.ServerContext)["numCaption"].ToString().Equals("维修车辆车牌号"))
				{
					strMsg = "您是否要将：\n　　【 " + arraycode[0] + " 】" + "等\n搬移到:\n　　【 " + row["usercode"] + " 】\n" + TargetLevel;
				}
				MessageBoxConfirm.ConfirmOk(strMsg, () =>
				{
					Transfer(data);
				});
			});
		}
		/// <summary>
		/// Saves the request built by doTransfer. On a non-negative result it refreshes both grids
		/// and empties the selection lists.
		/// </summary>
		private void Transfer(IHashObject data)
		{

			this.Service.ShowWaiting(this.Form, "正在搬移，请稍候");
			this.Service.Save(data, returnValue =>
			{
				if (returnValue >= 0)
				{

					string strMsg = "数据搬移成功！";
					MessageBox.Show(strMsg, () =>
					{

						((DataGrid)Form.gridSource).Pager.Refresh(() =>
						{
							// If the moved nodes were the last ones in the current source layer,
							// the grid steps back up a layer.
							if (((DataGrid)Form.gridSource).RecordCount == 0)
							{
								Form.gridSource.PrevLayer();
							}
						});
						((DataGrid)Form.gridTarget).Pager.Refresh();
						// The selection is cleared after a successful move, together with
						// usercodelist and ifcarrier.
						valueList = "";
						nameList = "";
						usercodelist = "";
						ifcarrier = -1;

					});
				}
			});
		}
		public void doSpecialInfo(object sender, EventArgs e)
		{
			string strMsg = "";
			strMsg += "    1、本系统功能是方便用户确需调整基本信息的情况下，特别开发的。在运用此功能时，务请谨慎。\n\n";
			strMsg += "    2、如果某条基本信息（如某个商品）的相关经营历程（如销售出库）特别多，请不要轻意搬移。当搬移基本信息时，系统";
			strMsg += "将会自动在数据库中去查询有关此条信息的记录，并全部更新过来，若数据量很大，系统处理的时间就会很长，有可能超时。\n\n";
			strMsg += "    3、会计科目信息请不要轻意搬动。会计科目数据的正确性是本系统财务数据正确的保证。请慎用。\n\n";
			strMsg += "    4、基本信息搬移时，建议让其他操作员退出系统，以免发生系统错误。\n\n";
			UIUtils.CheckAlert(true, strMsg);
		}
		/// <summary>
		/// Stops the grid from opening the children of a ticked parent, which keeps a parent and
		/// its children from both being selected.
		/// </summary>
		public void doLayerChage(Object sender, XWGridLayerChangingEventArgs e)
		{
			IHashObject row = ((DataGrid)Form.gridSource).SelectedRowData;
			if (row == null || row.GetValue<int>("sonnum") == 0) return;
			if (row.GetValue<bool>("selected") && e.IsNext)
			{
				e.Cancel = true;
				UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
			}
		}

		/// <summary>
		/// Moving down pushes the entered row's name and id; a null row is treated as moving back
		/// and pops both stacks when they are not empty.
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
				if (nameStack.Count > 0)
					nameStack.Pop();
				if (CodeStack.Count > 0)
					CodeStack.Pop();
			}
		}
		public void doFormLoading(object sender, EventArgs e)
		{

		}
	}
}
