/*
 * Lists business bills by query criteria and lets the user accept, edit, view, reverse or copy
 * them. Initialize sets up the selectors differently when AppUtils.IsJmOperator is true.
 * ReQueryBill checks the date range and refreshes the pager, and most completion callbacks call it
 * to reload the list. Double-click picks an action from the row's billstate. The reversal and copy
 * handlers check the row's vchtype and flags before calling BillCenterServiceProxy.
 * OnBeforeDataBind masks totals in the loaded rows before they are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.BillCenter.Proxy;
using CarpaServer.Sale.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Selector;
using CarpaClient.vch;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Bill;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.BillCenter
{
	/// <summary>业务单据查询与验收操作</summary>
	public class BillCheckAndAcceptAction : PageAction<BillCheckAndAcceptForm, BillCheckAndAcceptServiceProxy>
	{
		public BillCheckAndAcceptAction(BillCheckAndAcceptForm form)
			: base(form)
		{
		}

		public BillCheckAndAcceptAction()
		{
		}

		protected override BillCheckAndAcceptForm CreateForm()
		{
			return GamlReader.LoadForm<BillCheckAndAcceptForm>("BillCenter/BillCheckAndAccept.gaml");
		}

		/// <summary>初始化中</summary>
		public override void Initialize()
		{
			base.Initialize();
			// Each branch selector is linked to its Ktype control as the child to clear when the
			// branch changes. Branch2's select type depends on the operator kind.
			CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.Branch, "31");
			CarpaClient.Selector.SelectorUtils.SetSelectorEditClearChildrenControls(Form.Branch, "Ktype");
			CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.Branch2, AppUtils.IsJmOperator ? "11" : "31");
			CarpaClient.Selector.SelectorUtils.SetSelectorEditClearChildrenControls(Form.Branch2, "Ktype2");
			CarpaClient.Selector.SelectorUtils.SetSelectorIsOnlyList(Form.Vtype, true);

			// The fragment starts with " and ", so it is appended to the selector's existing
			// condition. JM operators get a single vchtype and everyone else gets five.
			if (AppUtils.IsJmOperator)
				CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.Vtype, " and vchtype in (232)");
			else
				CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.Vtype, " and vchtype in (212,218,230,232,224)");

			// JM operators have InputNo and Acceptor disabled, and all four person selectors are
			// scoped to their own branchid. Other operators get fixed parent ids.
			if (AppUtils.IsJmOperator)
			{
				Form.InputNo.IsEnabled = false;
				Form.Acceptor.IsEnabled = false;
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Etype, AppUtils.branchid); //制单人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.InputNo, AppUtils.branchid); //制单人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Acceptor, AppUtils.branchid); //验收人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.InputNo4, AppUtils.branchid); //录单人
			}
			else
			{
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Etype, "00000"); //制单人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.InputNo, "00000"); //制单人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Acceptor, "00001"); //验收人
				CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.InputNo4, "00000"); //录单人
			}

		}

		/// <summary>重新查询</summary>
		internal void ReQueryBill(Object sender, EventArgs e)
		{
			//开始日期不能大于结束日期
			IHashObject paras = Form.SaveData();
			// Only a strictly later begin date is rejected, so equal dates still run the query.
			if (paras.GetValue<DateTime>("begindate") > paras.GetValue<DateTime>("enddate"))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			// The form's saved values are passed so the pager requeries with the current criteria.
			Form.grid.Pager.Refresh(paras);
		}

		/// <summary>行渲染处理</summary>
		internal void OnRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
		}

		/// <summary>双击处理 </summary>
		internal void OnRowDoubleClick(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
			if (row == null)
				return;
			// "未验收" goes to acceptance and "草稿" to editing. Any other state, including a missing
			// one, opens the bill through BillShow.
			switch (row.GetValue<string>("billstate"))
			{
				case "未验收":
					BillAccept(row);
					break;
				case "草稿":
					BillEdit(row);
					break;
				default:
					BillShow(row);
					break;

			}
		}

		/// <summary>验收单据</summary>
		private void BillAccept(IHashObject RowData)
		{
			// The button check applies here too, so a double-click cannot accept while the accept
			// button is hidden or disabled.
			if (!Form.btnAccept.IsVisible || !Form.btnAccept.IsEnabled)
				return;

			// The state is checked again because OnBillAcceptClick reaches this method without the
			// double-click dispatch.
			if (UIUtils.CheckAlert(RowData.GetValue<string>("billstate") != "未验收", "当前单据状态不符合验收标准！不能进行验收操作！"))
				return;

			// Rows with vchtype 230 are opened through EditBill instead of AcceptBill. Both paths
			// requery once their callback fires.
			if (RowData.GetValue<int>("vchtype") == 230)
			{
				int vchtype = RowData.GetValue<int>("vchtype");
				int vchcode = RowData.GetValue<int>("vchcode");
				VchUtils_OperateBill.EditBill(vchtype, vchcode, data =>
				{
					ReQueryBill(null, null);  //验收完成后
				});
			}
			else
			{
				int vchtype = RowData.GetValue<int>("vchtype");
				int vchcode = RowData.GetValue<int>("vchcode");
				VchUtils_OperateBill.AcceptBill(vchtype, vchcode, data =>
				{
					ReQueryBill(null, null);  //验收完成后
				});
			}
		}

		private void BillShow(IHashObject RowData)
		{
			// Uses the overload without a callback, so the list is not reloaded afterwards.
			VchUtils_OperateBill.AcceptBill(RowData.GetValue<int>("vchtype"), RowData.GetValue<int>("vchcode"));
		}

		private void BillEdit(IHashObject RowData)
		{

			VchUtils_OperateBill.EditBill(RowData.GetValue<int>("vchtype"), RowData.GetValue<int>("vchcode"), data =>
			{
                ReQueryBill(null, null);  //验收完成后 
			});
		}

		/// <summary>单据验收</summary>
		internal void OnBillAcceptClick(object sender, EventArgs e)
		{
			IHashObject RowData = Form.grid.SelectedRowData;
			if (RowData == null)
				return;
			BillAccept(RowData);
		}

		/// <summary>单据红冲</summary>
		internal void OnBillRedwordClick(object sender, EventArgs e)
		{

			// Same hidden-or-disabled button guard as acceptance, so the reversal cannot be
			// triggered when the button is unavailable.
			if (!Form.btnRed.IsVisible || !Form.btnRed.IsEnabled)
				return;
			IHashObject RowData = Form.grid.SelectedRowData;
			if (RowData == null)
				return;

			int vchtype = RowData.GetValue<int>("vchtype");

			// Only vchtype 212, 218, 224 and 232 pass this check.
			if (UIUtils.CheckAlert(vchtype != 212 && vchtype != 218 && vchtype != 224 && vchtype != 232, "当前仅支持同价配货单、变价配货单、加盟商配货验收单、加盟商退货验收单红冲操作！"))
				return;

			// For 212 and 218 with verifyflow 1, a checkandaccept of 1 blocks here and a value of
			// 2 blocks in the next check. The message picks its bill name from vchtype.
			if (UIUtils.CheckAlert((vchtype == 212 || vchtype == 218) &&
				RowData.GetValue<int>("verifyflow", 0) == 1 &&
				RowData.GetValue<int>("checkandaccept", 0) == 1,
				"启用验收流程所做的" + (RowData.GetValue<int>("vchtype") == 218 ? "同价配货单" : "变价配货单") + "已被验收不能红冲！"))
				return;

			if (UIUtils.CheckAlert((vchtype == 212 || vchtype == 218) &&
				RowData.GetValue<int>("verifyflow", 0) == 1 &&
				RowData.GetValue<int>("checkandaccept", 0) == 2,
				"启用验收流程所做的" + (RowData.GetValue<int>("vchtype") == 218 ? "同价配货单" : "变价配货单") + "已被拒收不能红冲！"))
				return;

			// A missing draft value defaults to 1, so 224 and 232 rows without draft equal to 2
			// are refused.
			if (UIUtils.CheckAlert((vchtype == 224 || vchtype == 232) && !(RowData.GetValue<int>("draft", 1) == 2), "加盟商配货验收单、加盟商退货验收单，未验收单据不能红冲！"))
				return;

			if (UIUtils.CheckAlert(RowData == null, "请选择需要红冲的单据！"))
				return;
			if (UIUtils.CheckAlert(RowData.GetValue<string>("redold") == "T", "已红冲的单据不能再次被红冲！"))
				return;


			// Bills entered by another user can be reversed only when the JYLC_HCTRDJ server flag
			// is true.
			if (AppUtils.UserID != RowData["inputno"].ToString() && !(bool)ServerContext["JYLC_HCTRDJ"])
			{
				MessageBox.Show("对不起！您没有权限红冲其它制单人的单据！");
				return;
			}

			string btnName = "您确定要对【" + RowData.GetValue<string>("vchname") + "】【" + RowData.GetValue<string>("number") + "】进行红冲操作吗？";
			// Every reversal needs one confirmation. Types 224 and 232 need a second one before
			// OnPressRedWord runs.
			MessageBoxConfirm.ConfirmOk(btnName, delegate
			{
				if (vchtype == 224 || vchtype == 232)
				{
					string pstypename = "加盟商配货验收单、加盟商退货验收单，红冲将影响对账不准确，仍要红冲操作吗？";
					MessageBoxConfirm.ConfirmOk(pstypename, () => OnPressRedWord(RowData));
				}
				else
					OnPressRedWord(RowData);
			});
		}

		/// <summary>红冲事件方法</summary>
		internal void OnPressRedWord(IHashObject RowData)
		{
			// Only a returned re of 0 shows a message: the success text plus any server message on
			// a new line, with ReQueryBill passed as the message box callback. Other values show
			// nothing.
			new BillCenterServiceProxy().RedWord(RowData, delegate(IHashObject returndata)
			{
				if (returndata.GetValue<int>("re") == 0)
				{
					string message = "红字反冲成功！";
					message += "\n" + returndata.GetValue<string>("message", "");

					MessageBox.Show(message, delegate() { ReQueryBill(null, null); });
				}
			});
		}

		/// <summary>单据复制</summary>
		internal void OnBillCopyClick(object sender, EventArgs e)
		{
			if (!Form.btnCopy.IsVisible || !Form.btnCopy.IsEnabled)
				return;

			IHashObject RowData = Form.grid.SelectedRowData;
			if (RowData == null)
				return;

			// Only vchtype 212 and 218 may be copied to a draft.
			if (UIUtils.CheckAlert(RowData.GetValue<int>("vchtype") != 212 && RowData.GetValue<int>("vchtype") != 218, "当前仅支持同价配货单、变价配货单复制草稿操作！"))
				return;

			if (UIUtils.CheckAlert(RowData["redword"].ToString() == "T", "红字反冲单据不能复制！"))
				return;


			// The selected row is wrapped in a one-item list because CopyBill takes a list.
			IList singleRowData = new HashObjectList();
			singleRowData.Add(RowData);
			new BillCenterServiceProxy().CopyBill(singleRowData, returnInfo =>
			{
				string VchName = returnInfo["VchName"].ToString();
				string Number = returnInfo["Number"].ToString();
				// Each known negative code gets its own message, and any code not listed falls to
				// the default message. Only 0 reloads the list.
				int result = Convert.ToInt32(returnInfo["result"]);

				switch (result)
				{
					case -206:      //原单不存在
						MessageBox.Show("将【" + VchName + "】【" + Number + "】复制为草稿时原单已经被删除，不允许复制。复制操作失败！");

						break;
					case -22:      //试用版到期
						MessageBox.Show("试用版已到期，请换正版！");

						break;
					case -2:    //操作员不是复制的原单据的操作员
						MessageBox.Show("将【" + VchName + "】【" + Number + "】复制为草稿时操作员不是制单人，不允许复制。复制操作失败！");

						break;
					case -1:    //生成草稿时发生异常
						MessageBox.Show("将【" + VchName + "】【" + Number + "】复制为草稿时发生错误，复制操作失败，请稍候再试！");

						break;
					case -33:   //服务器版本错误
						MessageBox.Show("版本错误！");
						break;
					case -601:
						MessageBox.Show("复制失败，生成订单时系统不允许可用库存为负！");
						break;
					case -602:
						MessageBox.Show("复制失败，生成草稿时系统不允许可用库存为负！");
						break;

					case 0:
						MessageBox.Show("【" + VchName + "】【" + Number + "】已成功复制为草稿，请到业务草稿中查询！");
						ReQueryBill(null, null);
						break;
					default:
						MessageBox.Show("复制操作时，数据库发生错误，复制操作失败！");
						break;
				}

			});
		}


		internal void OnBeforeDataBind(Object sender, EventArgs e)
		{
			IList ds = Form.grid.DataSource;
			if (ds == null)
				return;


			// VchCostLimit is used as a set keyed by vchtype strings. Listed types have total
			// replaced by "****" unless they are 222 or 234 or the operator is a JM operator.
			IHashObject vchtypes = ServerContext["VchCostLimit"] as IHashObject;   //过滤各业务权限，单据类型中含权限的需进行过滤处理
			string vchtype = "";      //单据类型
			string debc = "****";       //掩盖成本价
			// Rows are changed in place before binding, so the grid shows the mask instead of the
			// value.
			foreach (IHashObject hho in ds)
			{
				vchtype = hho["vchtype"].ToString();
				if (vchtypes.ContainsKey(vchtype))      //受成本限制的字段
				{
					if (vchtype != "222" && vchtype != "234" && !AppUtils.IsJmOperator)
					{
						hho["total"] = debc;
					}
				}
				// && binds tighter than ||, so this reads as (230 with PHYS_CETZDCBCK false) or
				// (232 with PHYS_JMPHNSDCBCK false). Example: a 232 row viewed by a JM operator
				// while the flag is false is masked here, even though the check above skips JM
				// operators.
				if (vchtype == "230" && (bool)ServerContext["PHYS_CETZDCBCK"] == false || vchtype == "232" && (bool)ServerContext["PHYS_JMPHNSDCBCK"] == false)
				{
					hho["total"] = debc;
				}
			}
		}


	}
}
