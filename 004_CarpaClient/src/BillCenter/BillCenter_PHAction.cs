/*
 * Drives a bill-center grid page: it loads the form from its gaml layout, checks the date range,
 * builds a query hash to refresh the paged grid, and runs actions on grid rows (delete, batch
 * post, convert, copy, edit or view, red-word reversal, editing the comment or summary) through
 * the service proxy. Most actions refresh the grid once the service replies.
 * PageParams["BillCenterType"] is read by ShowData, CopyBill and EditOrShowBill to pick their
 * behaviour. Batch posting keeps the loopIndex field across child-form Closed callbacks, so bills
 * are posted one after another. OnBeforeDataBind replaces totals with asterisks before rows are
 * bound, based on ServerContext permissions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.BillCenter
{
	/// <summary>
	/// The regions name the action each handler serves; nearly every row action first returns when
	/// the grid has no records or nothing is selected.
	/// </summary>
	public class BillCenter_PHAction : PageAction<BillCenter_PHForm, BillCenter_PHServiceProxy>
	{
		public BillCenter_PHAction(BillCenter_PHForm form)
			: base(form)
		{
		}

		public BillCenter_PHAction()
		{
		}

		protected override BillCenter_PHForm CreateForm()
		{
			// The form is built from its gaml layout file, so control names used below (grid,
			// startdate, Filter1, sVtype and others) must exist in that layout.
			return GamlReader.LoadForm<BillCenter_PHForm>("BillCenter/BillCenter_PH.gaml");
		}

		#region gaml事件响应

		#region LoadForm加载数据
		// 表单一启动就要做的事情
		public override void Initialize()
		{
			// Base initialization runs before the selector filter and tags below are changed.
			base.Initialize();
			//在WITHRELATION的时候，SQL中的变量无法替换成sVtype，所以实际上目前是无效的
			string sSqlForWhere = AppUtils.IsJmOperator ? "and vchtype IN (232,234)" : "and vchtype IN (212,218,230)";
			// The voucher-type selector gets a different extra WHERE clause depending on
			// AppUtils.IsJmOperator: type ids 232/234 when true, 212/218/230 otherwise.
			SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, sSqlForWhere);

			//可变库和可变供应商的处理
			if (AppUtils.IsJmOperator)
			{
                // Each Branch selector clears its dependent controls when it changes, and each
                // sKtype selector names its Branch as parent with ISMUSTPARENT=1, so a stock
                // selection stays tied to the chosen branch; Branch2 also clears Employee and the
                // five input-number boxes.
                Form.Branch2.Tag = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype2,Employee,edtInputNo1,edtInputNo2,edtInputNo3,edtInputNo4,edtInputNo5";
                Form.sKtype2.Tag = "SELECTTYPE=11|ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";

                Form.Branch.Tag = "SELECTTYPE=27|ISQUICKQUERY=1|CLEARCONTROL=sKtype";
                Form.sKtype.Tag = "SELECTTYPE=11|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";
            }

			//直接友记的时候设置门店回绘单据的权限
			IList livewareparam = new List<IHashObject>();
			livewareparam.Add(new HashObject(
				new string[] { "parentcontrolid", "selecttype" },
				new object[] { "00004","96" }));
			livewareparam.Add(new HashObject(
				new string[] { "parentcontrolid", "selecttype" },
				new object[] { "default","15" }));
		}
		#endregion

		#region ActionName=ShowData
		/// <summary>
		/// 按查询条件重刷数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void ShowData(object sender, EventArgs e)
		{

			// The start and end dates must both be set and the start must not be after the end;
			// each failure shows a message and leaves the grid as it is.
			if (Form.startdate.Value == null)
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			if (Form.enddate.Value == null)
			{
				MessageBox.Show("请正确设置结束日期！");
				return;
			}
			if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			// The query is built on a clone of the form's saved values, then given the center
			// type, both dates as strings and the current user id.
			IHashObject vars = Form.SaveData().Clone();
			vars["BillCenterType"] = (int)PageParams["BillCenterType"];
			vars["StartDate"] = Form.startdate.Value.ToString();
			vars["Enddate"] = Form.enddate.Value.ToString();
			// Type 0 sends state -1 and blanks input numbers 2 to 5; type 1 takes the state from
			// Filter1 and blanks the same boxes; type 2 takes it from Filter2 and keeps the boxes
			// as entered; any other value leaves lcbBillState as the form saved it.
			switch (Convert.ToInt32(PageParams["BillCenterType"]))
			{
				case 0:
					vars["lcbBillState"] = -1;
					vars["edtInputNo2"] = ""; vars["edtInputNo3"] = ""; vars["edtInputNo4"] = ""; vars["edtInputNo5"] = "";
					break;
				case 1:
					vars["lcbBillState"] = Form.Filter1.SelectedIndex;
					vars["edtInputNo2"] = "";
					vars["edtInputNo3"] = "";
					vars["edtInputNo4"] = "";
					vars["edtInputNo5"] = "";
					break;
				case 2:
					vars["lcbBillState"] = Form.Filter2.SelectedIndex;
					break;
			}
			//用户选择了单据类型，但却删除了单据类型的下拉文本内容，这时候自动给vtypeid一个默认值
			if (vars["vtypeid"].ToString() == "") vars["vtypeid"] = 0;
			vars["CurrOperatorID"] = AppUtils.UserID;
			// Passing vars to the pager runs the query and reloads the grid from the first result.
			Form.GetControl<DataGrid>("grid").Pager.Refresh(vars);
		}
		#endregion

		#region ActionName=DeleteBill
		/// <summary>
		/// 删除单据（1张是1张，多张只能全删）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DeleteBill(object sender, EventArgs e)
		{
			// Deletion works on the checked items, not only on the focused row.
			if (Form.grid.RecordCount < 1) return;
			IList SelectedItems = Form.grid.SelectedItems;
			if (SelectedItems.Count < 1)
			{
				MessageBox.Show("请先勾选需要删除的单据！");
				return;
			}
			string ConfirmMsg = "";
			int i = 0;
			// The confirmation lists at most ten bills as "vchname:number" lines; for example, 12
			// checked bills give 10 lines followed by the ellipsis.
			foreach (IHashObject item in SelectedItems)
			{
				if (i == 10)
				{
					ConfirmMsg += "······";
					break;
				}
				ConfirmMsg += item.GetValue<string>("vchname") + ":" + item.GetValue<string>("number") + "\n";
				i++;
			}
			MessageBox.Confirm("您确定要删除以下草稿吗：\n" + ConfirmMsg, value =>
			{
				if (value)
				{
					// The last checked item's vchcode marks the end of the loop, so the messages
					// gathered for all items are shown once, and the grid is refreshed once, when
					// that item is reached.
					int selectedvchcode = (SelectedItems[SelectedItems.Count - 1] as IHashObject).GetValue<int>("vchcode");
					string returnmsg = "";
					foreach (IHashObject item in SelectedItems)
					{
						// Each bill is deleted by its own service call whose result is read at
						// once; code 0 adds nothing, each known negative code adds its own line
						// naming the bill, and any other code adds a generic error line.
						IHashObject returnInfo = Service.DeleteBill(item);
						string vchTypeName = returnInfo["VchTypeName"].ToString();
						string BillNumber = returnInfo["BillNumber"].ToString();
						switch ((int)returnInfo["result"])
						{
							case -100:
								returnmsg += "【" + vchTypeName + "】:【" + BillNumber + "】是盘点生成的。不能在此处删除！\n";
								break;
							case -103:
								returnmsg += "【" + vchTypeName + "】:【" + BillNumber + "】是他人做的草稿，您没有删除的权限！\n";
								break;
							case -104:
								returnmsg += "【" + vchTypeName + "】:【" + BillNumber + "】是前台POS小票结存生成，不允许删除！\n";
								break;
							case -206:
								returnmsg += "【" + vchTypeName + "】:【" + BillNumber + "】已经被删除,请刷新数据！\n";
								break;
							case -207:
                                returnmsg += "【" + vchTypeName + "】:【" + BillNumber + "】已经过账或已经被删除,请刷新数据！\n";
								break;
							case 0: //删除成功
								break;
							default:
								returnmsg += "删除【" + vchTypeName + "】:【" + BillNumber + "】时发生错误，请稍候再试！\n";
								break;
						}
						if (item.GetValue<int>("vchcode") == selectedvchcode)
						{
							if (!string.IsNullOrEmpty(returnmsg)) MessageBox.Show(returnmsg);
							Form.grid.Pager.Refresh(); //为了保持选中行紧随下一行
						}
					}
				}
			});
		}

		#endregion

		#region ActionName=BatchSettled
		/// <summary>
		/// 批量过账
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void BatchSettled(object sender, System.EventArgs e)
		{
			if (Form.grid.RecordCount < 1) return;
			if (Form.grid.SelectedItems.Count < 1)
			{
				MessageBox.Show("请先勾选需要过账的单据！");
				return;
			}
			// The index and the three AppUtils counters are reset before each batch, because the
			// summary at the end reads AppUtils.PassOkNum.
			loopIndex = 0;
			AppUtils.PassAuditNum = 0;
			AppUtils.PassErrorNum = 0;
			AppUtils.PassOkNum = 0;

			OpenForm(Form.grid.SelectedItems.Count, loopIndex, Form.grid.SelectedItems);
		}
		//控制循环的方法
		private int loopIndex;
		/// <summary>
		/// Finds the row at the given position among checked rows, opens its posting form, and when
		/// that form closes either calls itself for the next position or, after count bills, shows
		/// the summary.
		/// </summary>
		private void OpenForm(int count, int position, IList data)
		{
			int pos = 0;
			IHashObject temprow = new HashObject();
			// With rows A (checked), B (unchecked), C (checked), position 1 skips A (pos becomes
			// 1), passes B without counting it, and picks C.
			foreach (IHashObject item in data)
			{
				if (pos == position && (bool)item["select"])
				{
					temprow = item;
					break;
				}
				if ((bool)item["select"])
				{
					pos++;
				}
			}
			// When no checked row sits at that position, temprow stays the empty HashObject,
			// nothing is opened and no summary is shown.
			if (temprow == null || temprow.Count == 0) return;
			string vchktype = temprow["vchtype"].ToString();
			int vchkcode = (int)temprow["vchcode"];
			Form child = VchUtils_OperateBill.PassBill(Convert.ToInt32(vchktype), vchkcode, null);
			// The index is moved on before the Closed handler runs, so the handler compares and
			// passes the next position.
			loopIndex++;
			child.Closed += delegate(object sender, EventArgs e)
			{
				if (loopIndex < count)
				{
					OpenForm(count, loopIndex, data);//递归调用自身
				}
				else
				{
					try {
						// Any exception from reactivating the page is swallowed so the summary
						// below is still shown.
						Form.IsActive = true;
					}
					catch { }
					// Unposted bills are count minus PassOkNum; for example 5 selected and 3
					// posted reports 2 not posted, and the second line is left out when all
					// succeed; the grid refreshes after the message is closed.
					MessageBox.Show("批量过账处理完毕！\n\n" + AppUtils.PassOkNum.ToString()
						+ "张单据过账成功！\n\n"
						+ ((count - AppUtils.PassOkNum == 0) ? "" : (count - AppUtils.PassOkNum).ToString() + "张单据没有过账！"), delegate
					{
						Form.grid.Pager.Refresh();
					});

				}
			};
			
		}
		#endregion

		#region ActionName=BillConvert
		/// <summary>
		/// 单据转换
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void BillConvert(object sender, System.EventArgs e)
		{
			if (Form.grid.RecordCount < 1) return;
			// Conversion uses the focused row only, not the checked items.
			IHashObject rowData = Form.grid.SelectedRowData;
			if (rowData == null) return;
			string sVchcodeList = "";
			int iGetCostFlag = Convert.ToInt32(ServerContext["GetCostFlag"]);
			int iVchcode = Convert.ToInt32(rowData["vchcode"]);
			int iVchtype = Convert.ToInt32(rowData["vchtype"]);
			string sVchName = rowData["vchname"].ToString();
			string sVchNumber = rowData["number"].ToString();
			if (iVchcode == 0) return;
			// Wrapping both the list and the id in commas makes membership exact: type 12 matches
			// ",12," but not the ",212," entry.
			if (",25,26,27,28,30,31,50,51,".Contains("," + iVchtype.ToString() + ","))
			{
				MessageBox.Show("不能操作委托、受托业务单据，请删除此类单据！");
				return;
			}
			// Convertible types are this list plus 100 and 101; anything else is refused with the
			// bill's name and number.
			if (!",34,11,6,45,21,14,9,170,14,140,141,17,12,25,13,26,27,28,30,31,24,226,212,215,227,222,224,218,234,251,252,".Contains("," + iVchtype.ToString() + ",")
				&& iVchtype != 101 && iVchtype != 100)
			{
				MessageBox.Show(sVchName + "【" + sVchNumber + "】不是可以转换的单据！");
				return;
			}
			// When the server's GetCostFlag is 1, which the message calls first-in-first-out, type
			// 24 is refused.
			if (iGetCostFlag == 1 && iVchtype == 24)
			{
				MessageBox.Show("先进先出法下，" + sVchName + "【" + sVchNumber + "】不能进行转换！");
				return;
			}
			// Rows whose account, compared in upper case, equals COMMONPOSLSJC are refused; the
			// message says they come from POS receipt closing.
			if (rowData["account"].ToString().ToUpper() == "COMMONPOSLSJC")
			{
				MessageBox.Show(sVchName + "【" + sVchNumber + "】由前台POS小票结存生成，不能进行转换！");
				return;
			}
			// The SearchDraft result blocks only types 12, 100 and 226 when it is 1, the case the
			// message calls returned goods; every other type goes on whatever the result.
			Service.SearchDraft(iVchcode.ToString(),delegate(int result) {
				if ((iVchtype == 12 || iVchtype == 100 || iVchtype == 226) && result == 1)
				{
					MessageBox.Show(sVchName + "【" + sVchNumber + "】上有退货商品，不能被转换！");
				}
				else
				{
					// Only this one vchcode is sent, with a trailing comma, as the list string
					// ConvertBill receives.
					sVchcodeList = iVchcode.ToString() + ",";
					ChangeVchAction page = new ChangeVchAction();
					page.PageParams.Add("SourceVchTypeID", rowData["vchtype"].ToString());
					page.PageParams.Add("SourceVchType", rowData["vchname"].ToString());
					page.ExecuteModal();
					// The target type id is read from the picker's sVtype selector when the user
					// confirms.
					page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
					{
						Service.ConvertBill(sVchcodeList, Convert.ToInt32(page.Form.GetControl<XWSelectorEdit>("sVtype").Value),delegate(int iReturn) {
							// Each known negative code shows its message and 0 refreshes the grid;
							// any other code shows nothing.
							switch (iReturn)
							{
								case -307:
									MessageBox.Show("选择的原始单据不完整，不能转换！");
									break;
								case -306:
									MessageBox.Show("选择单据中有不同类型的单据，不能转换！");
									break;
								case -308:
									MessageBox.Show("选择的原始单据明细上有负商品数量存在，不能转换！");
									break;
								case -206:
									MessageBox.Show("选择的单据已经被删除，不能转换！");
									break;
								case -333:
									MessageBox.Show("单据类型【" + sVchName + "】不能转换成订单！");
									break;
								case -2:
									MessageBox.Show("试用版已到期，请换正版！");
									break;
								case -3:
									MessageBox.Show("版本错误！");
									break;
								case 0:
									Form.grid.Pager.Refresh(); //为了保持选中行紧随下一行
									break;
							}
						
						});
					};
				}
			});

		}
		#endregion

		#region ActionName=CopyBill
		/// <summary>
		/// 复制单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void CopyBill(object sender, System.EventArgs e)
		{
			if (Form.grid.RecordCount < 1) return;
			IList SelectedItems =Form.grid.SelectedItems;
			if (SelectedItems.Count < 1)
			{
				MessageBox.Show("请先勾选需要复制的单据！");
				return;
			}
			//selecteditem中是否只有1条记录，如果为false，则启动批量复制，如果true，不启动批量复制
			bool IsBatchCopy = false;
			
			// More than one checked bill asks to confirm a batch copy and cancelling aborts; a
			// single bill is copied without asking.
			if (Form.grid.SelectedItems.Count > 1)
			{
				if (UIUtils.Confirm("您选择了" + Form.grid.SelectedItems.Count.ToString() + "张单据，是否要进行批量复制？确定则继续，取消则退出。"))
				{
					IsBatchCopy = true;
				}
				else
				{
					return;
				}
			}

			IList data =Form.grid.SelectedItems;
			//用于存放要复制操作选中的单据记录
			IList SelectedBills = new HashObjectList();
			int itoRow = 0;
			int iIgnoreCount = 0;
			string returnmsg = "";
			// Every checked item is either skipped, adding one to iIgnoreCount and usually a
			// reason line, or collected; itoRow counts all of them, so itoRow minus iIgnoreCount
			// is the number sent to copy.
			foreach (IHashObject item in data)
			{
				itoRow++;
				int vchcode = Convert.ToInt32(item["vchcode"]);
				int vchtype = Convert.ToInt32(item["vchtype"]);
				string vchname = item["vchname"].ToString();
				string number = item["number"].ToString();
				bool bTransportCOST = false;

				//pos小票结存的单据不允许被复制
				if (item["account"].ToString().ToUpper() == "COMMONPOSLSJC")
				{
					iIgnoreCount++;
					returnmsg += "前台POS小票结存生成的单据：【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}
				//储值的凭证单据不能被复制
				if (item["vchtype"].ToString() == "125" && Convert.ToInt32(item["vipcardid"]) != 0)
				{
					iIgnoreCount++;
					returnmsg += "储值生成的凭证单据：【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}

				if (",25,26,27,28,30,31,50,51,".Contains("," + vchtype.ToString() + ","))
				{
					iIgnoreCount++;
					returnmsg += "委托、受托业务单据：【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}

				//反冲负单据
				if (item["redword"].ToString() == "T")
				{
					iIgnoreCount++;
					returnmsg += "红字反冲单据：【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}

				//预收、预付不可以复制
				if (",230,250,224,232,".Contains("," + vchtype.ToString() + ","))
				{
					iIgnoreCount++;
					returnmsg += "【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}

				//基本工资和定额提成单据与方案是关联的,不可以复制到草稿中
				if (vchtype == 222 && bTransportCOST)
				{
					iIgnoreCount++;
					returnmsg +=
						"【" + vchname + "】【" + number + "】不允许被复制！\n";
					continue;
				}
				//do not copy only have no vchcode bill,orders will have vchcode
				if (vchcode == 0)
				{
					iIgnoreCount++;
					continue;
				}
				SelectedBills.Add(item);
			}

			if (SelectedBills.Count > 0)
			{
				// One service call copies all collected bills, and its reply carries one result
				// code plus a name and number.
				Service.CopyBill(SelectedBills, delegate(IHashObject returnInfo)
				{
					string Trvchname = returnInfo["VchName"].ToString();
					string Trnumber = returnInfo["Number"].ToString();
					switch (Convert.ToInt32(returnInfo["result"]))
					{
						case -206:
							MessageBox.Show("将【" + Trvchname + "】【" + Trnumber + "】复制为草稿时原单已经被删除，不允许复制。复制操作失败！");
							break;
						case -1:
							MessageBox.Show("将【" + Trvchname + "】【" + Trnumber + "】复制为草稿时发生错误，复制操作失败，请稍候再试！");
							break;
						case -2:
							MessageBox.Show("将【" + Trvchname + "】【" + Trnumber + "】复制为草稿时操作员不是制单人，不允许复制。复制操作失败！");
							break;
						case -22:
							MessageBox.Show("试用版已到期，请换正版！");
							break;
						case -33:
							MessageBox.Show("版本错误！");
							break;
						case 0:  //调用方法成功
							// In batch mode the reasons are followed by a total; for example 5
							// checked and 2 skipped gives "5 selected, 3 copied"; type 0 leaves
							// out the hint to look in the drafts page.
							if (IsBatchCopy)
							{
								returnmsg += IsBatchCopy ? "共选择了" + itoRow.ToString() + "张单据，" : "";
								returnmsg += ((int)PageParams["BillCenterType"] == 0) ? (itoRow - iIgnoreCount).ToString() + "张已被成功复制为草稿！\n" : (itoRow - iIgnoreCount).ToString() + "张已被成功复制为草稿，请到业务草稿中查询！\n";
								MessageBox.Show(returnmsg,
									delegate { Form.grid.Pager.Refresh(); });
							}
							else
							{
								returnmsg +=
									(int)PageParams["BillCenterType"] == 0 ?
									"【" + Trvchname + "】【" + Trnumber + "】已被成功复制为草稿！\n"
									: "【" + Trvchname + "】【" + Trnumber + "】已被成功复制为草稿，请到业务草稿中查询！\n";
								MessageBox.Show(returnmsg,
									delegate { Form.grid.Pager.Refresh(); });
							}
							break;
						default:
							MessageBox.Show("复制操作时，数据库发生错误，复制操作失败！");
							break;
					}
				});
			}
			else
			{
				// When nothing was collected only the gathered reasons are shown, with a total
				// line in batch mode.
				if (IsBatchCopy)
				{
					returnmsg += "共选择了" + itoRow.ToString() + "张单据，但均未被复制为草稿！\n";
				}
				MessageBox.Show(returnmsg);
			}
			
		}

		#endregion

		#region ActionName=EditOrShowBill
		/// <summary>
		/// 如果用户不是草稿创建者，且没有修改他人草稿的权限，则只能查看不能编辑
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void EditOrShowBill(object sender, EventArgs e)
		{
			if (Form.grid.RecordCount < 1) return;
			IHashObject rowData = Form.grid.SelectedRowData;
			if (rowData == null) return;
			string VchType = rowData["vchtype"].ToString();
			int VchCode = (int)rowData["vchcode"];
			// Type 0 lets the bill's creator, or a user with YWCG_XGTRCG, edit it and refreshes
			// afterwards; anyone else is told and then shown it read-only.
			if ((int)PageParams["BillCenterType"] == 0)
			{
				// The creator check compares the row's inputno with AppUtils.UserID as strings.
				if (AppUtils.UserID != rowData["inputno"].ToString() && !(bool)(object)ServerContext["YWCG_XGTRCG"])
				{
					MessageBox.Show("您没有修改他人草稿的权限，不能修改只能查看！",
						delegate
						{
							VchUtils_OperateBill.ShowBill(Convert.ToInt32(VchType), VchCode);
						});
					return;
				}
				int VchType1 = Convert.ToInt32(VchType);
				int VchCode1 = VchCode;
				VchUtils_OperateBill.EditBill(VchType1, VchCode1, delegate(IHashObject rdata)
				{
					Form.grid.Pager.Refresh();
				});
			}
			else
			{
				// Outside type 0, bills of an accept type open for acceptance and all others open
				// read-only.
				if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(VchType)))
				{
					VchUtils_OperateBill.AcceptBill(Convert.ToInt32(VchType), VchCode);
				}
				else
				{
					VchUtils_OperateBill.ShowBill(VchType, VchCode);
				}
			}
		}
		#endregion

		#region ActionName="SetRedWord"
		/// <summary>
		/// 红字反冲单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void SetRedWord(object sender, System.EventArgs e)
		{
			if (Form.grid.RecordCount < 1) return;
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;

			// Each CheckError call gets a rejection case and its message: type 125 with a card id,
			// rows already reversed (redold "T"), type 230 and type 57.
			UIUtils.CheckError(data.GetValue<int>("vchtype") == 125 && data.GetValue<int>("vipcardid", 0) != 0,
				"储值生成的凭证单据不能红冲！");

			UIUtils.CheckError(data.GetValue<string>("redold") == "T",
				"已红冲的单据不能再次被红冲！");

			UIUtils.CheckError(data.GetValue<int>("vchtype") == 230,
				"已经过账的差额调整单不能红冲！");

			UIUtils.CheckError(data.GetValue<int>("vchtype") == 57,
				"成本调整单不能红冲！");

			// Reversing a bill made by another user needs the JYLC_HCTRDJ permission.
			if (AppUtils.UserID != (data as IHashObject)["inputno"].ToString() && !(bool)(object)ServerContext["JYLC_HCTRDJ"])
			{
				MessageBox.Show("对不起！您没有权限红冲其它制单人的单据！");
				return;
			}

			int vchtype = data.GetValue<int>("vchtype");
			int draft = data.GetValue<int>("draft");
			string msg = "您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";

			int checkandaccept = data.GetValue<int>("checkandaccept", 0);//验收单是否已验收
			// The confirmation gains a reconciliation warning for types 222/234 already accepted
			// (checkandaccept 1), or else for types 224/232 with draft 2.
			if (checkandaccept == 1 && (vchtype == 222 || vchtype == 234))//验收单已验收
			{
				msg = "单据已验收，红冲可能会影响正常对账\n\n您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";
			}
			else if (draft == 2 && (vchtype == 224 || vchtype == 232))
			{
				msg = "入库红冲可能会影响正常对账\n\n您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";
			}
			MessageBoxConfirm.ConfirmOk(msg, delegate
			{
				Service.AutoDisableOwningForm = true;

				Service.RedWord(data, delegate(IHashObject returndata) {
					// Only re 0 reports success, adding the server's message, and reloads the
					// current page; other values show nothing here.
					if (returndata.GetValue<int>("re") == 0)
					{
						string re = "红字反冲成功！";
						re += "\n" + returndata.GetValue<string>("message", "");
						MessageBox.Show(re,
							delegate { Form.grid.Pager.RefreshPage(); });
					}
				});
			});
		}
		#endregion

		#region ActionName=MoBillComment
		/// <summary>
		/// 修改单据的附加说明
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void ModifyComment(object sender, EventArgs e)
		{
			ModifyInfo("comment");
		}

		#endregion

		#region ActionName=MoBillSummary
		/// <summary>
		/// 修改单据的摘要
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void ModifySummary(object sender, EventArgs e)
		{
			ModifyInfo("summary");
		}

		#endregion

		//修改单据的信息（目前只支持摘要和附加说明的修改）
		private void ModifyInfo(string columnName)
		{
			if (Form.grid.RecordCount < 1) return;
			IHashObject rowData = Form.grid.SelectedRowData;
			if (rowData == null) return;
			InputTextAction page = new InputTextAction();
			page.PageParams.Add("Title", columnName == "comment" ? "修改附加说明" : "修改摘要");
			page.PageParams.Add("InputInfo", rowData["number"].ToString());
			page.PageParams.Add("InputValue", rowData[columnName].ToString());
			page.ExecuteModal();
			// On Ok the edited text from the InputValue control is sent; -1 means failure, -2
			// missing permission, and any other result success followed by a refresh.
			page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
			{
				Service.ModifyInfo(rowData, columnName, (page.Form.GetControl<TextEdit>("InputValue").Value).ToString(),
					delegate(int result)
					{
						if (result == -1)
						{
							MessageBox.Show((columnName == "comment" ? "修改附加说明失败！" : "修改摘要失败！"));
						}
						else if (result == -2)
						{
							MessageBox.Show("您没有权限修改该单据的" + (columnName == "comment" ? "附加说明！" : "摘要！"));
						}
						else
						{
							string msg = "已成功修改单据的" + (columnName == "comment" ? "附加说明！" : "摘要！");
							MessageBox.Show(msg);
							Form.grid.Pager.Refresh(); //为了保持选中行不动
						}
					});
			};

		}

		#region ActionName=AuditBill
		internal void AuditBill(object sender, System.EventArgs e)
		{

		}
		#endregion

		#region ActionName=UnAuditBill
		internal void UnAuditBill(object sender, System.EventArgs e)
		{

		}
		#endregion


		#region ActionName=selectedchange
		internal void SelectedChange(object sender, System.EventArgs e)
		{
			// Toggles the check mark of the focused row.
			Form.grid.SelectedRowSelected = !Form.grid.SelectedRowSelected;
		}

		#endregion

		#region ActionName=selectedall
		internal void SelectedAll(object sender, System.EventArgs e)
		{
			Form.grid.SelectAll();
		}
		#endregion

		#region ActionName=deselectedall
		internal void DeSelectedAll(object sender, System.EventArgs e)
		{
			Form.grid.DeselectAll();
		}
		#endregion

		#region ActionName="doRowRendering"
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			(new ShowRowRenderingTraveler()).ShowRowRendering(sender, e);
		}
		#endregion

		#region ActionName=OnBeforeDataBind
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		internal void OnBeforeDataBind(object sender, System.EventArgs e)
		{
			// Before rows are bound, totals the user may not see are replaced with "****"; an
			// empty source is left alone.
			IList list = Form.grid.DataSource;
			if (list == null) return;

            IHashObject hoCost = ServerContext["VchCostLimit"] as IHashObject;
			string type = "";
            string sTotal = "****";
			foreach (IHashObject item in list)
			{
				type = item["vchtype"].ToString();
                // Types listed in VchCostLimit are masked, except 222 and 234, which are masked
                // only when AppUtils.IsJmOperator is true.
                if (hoCost.ContainsKey(type) && (!(type == "222" || type == "234") || AppUtils.IsJmOperator))
				{
                    item["total"] = sTotal;
				}
                //如果权限不匹配，那么金额要显示星号
                if (
                    ((type == "230" && !(bool)(object)ServerContext["PHYS_CETZDCBCK"]) || (type == "232" && !(bool)(object)(ServerContext["PHYS_JMPHNSDCBCK"]))) 
                   )
				{
                    // Types 230 and 232 are also masked when their own ServerContext permission
                    // flag is false.
                    item["total"] = sTotal;
				}
			}

		}
		#endregion

		#region 批量生成单据
		/// <summary>
        /// 批量生成单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        internal void BatchCreatBills(object sender, EventArgs e)
        {
            // Opens the batch creation page modally; this page's grid is not refreshed here.
            BatchCreatBillsAction page = new BatchCreatBillsAction();
            page.ExecuteModal();
        }
        #endregion
		#endregion
	}
}
