// Written after InVoiceKpTjQueryBaseAction and InVoiceHkDetailBaseAction (query beside it), the bill-list
// handlers of Stock/PosAllotApplyBillListAction and Stock/StockTransportCaoGaoAction, InVoiceXsQueryBaseForm
// and InVoiceXsQueryBaseServiceProxy.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Invoice.Proxy;
using CarpaClient.AC;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Invoice
{
	// 销售/采购发票查询 (PageParams "type": "sale" or "buy")
	public class InVoiceXsQueryBaseAction : ReportBasePager<InVoiceXsQueryBaseForm, InVoiceXsQueryBaseServiceProxy>
	{
		private int rowIndex = 0;

		public override void Initialize()
		{
			base.Initialize();
			this.Form.stype.Text = this.PageParams.GetValue<string>("sfullname", "") == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
			this.Form.stype.IsVisible = SysData.IfSType;
			this.Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(this.Form.btnPrint);
		}

		private bool IsSale
		{
			get { return this.PageParams.GetValue<string>("type", "") == "sale"; }
		}

		public override bool PrintLimit()
		{
			return IsSale ? Limit.LIMIT_INVOICE_SALEBILLQUERY_PRINT : Limit.LIMIT_INVOICE_BUYBILLQUERY_PRINT;
		}

		public override bool ExportLimit()
		{
			return IsSale ? Limit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT : Limit.LIMIT_INVOICE_BUYBILLQUERY_EXPORT;
		}

		public void doLodading(object sender, EventArgs e)
		{
			// Grid layout 2 for sale invoices, 1 for purchase ones, as in the other invoice queries.
			this.Form.grid.ConfigID = IsSale ? 2 : 1;
		}

		public void doShowBill(object sender, EventArgs e)
		{
			IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null) return;
			UIUtils.CheckError(!(IsSale ? Limit.LIMIT_INVOICE_SALEBILLVIEW : Limit.LIMIT_INVOICE_BUYBILLVIEW), "您没有发票的查看权限，请确认！");
			ShowBillTraveler st = new ShowBillTraveler(EShowBillModel.AuditBill);
			st.ShowBill(this.Form.grid, 0);
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipDetailTraveler s = new SetTipDetailTraveler();
			s.Set(sender, e);
		}

		public void SelectionChanged(object sender, EventArgs e)
		{
			// The selected row is kept so that it is selected again after a refresh.
			this.rowIndex = this.Form.grid.SelectedRowIndex;
		}

		public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
		}

		public void doInput(object sender, EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceXsConditionInputAction));
			action.PageParams["type"] = this.Form.type.Value;
			action.PageParams["inputtype"] = this.PageParams["inputtype"];
			action.ExecuteModal();
		}

		/// <summary>
		/// 修改已过账发票：打开发票单据页面修改，关闭后刷新并选回原行
		/// </summary>
		public void doEdit(object sender, EventArgs e)
		{
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null) return;
			UIUtils.CheckError(row.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行修改，请确认！");
			UIUtils.CheckError(row.GetValue<int>("redword", 0) != 0, "红冲单据不能修改！");
			this.rowIndex = this.Form.grid.SelectedRowIndex;
			IHashObject formUrl = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
			UIUtils.CheckError(formUrl["url"] == null, "没有找到单据链接地址！");
			IHashObject pms = new HashObject();
			pms.Add("BillnumberId", row["billnumberid"].ToString());
			pms.Add("ModifyAuditBill", 1);
			Form form = PageManager.ShowPage(formUrl["url"].ToString(), pms);
			form.FormParams["ifClose"] = true;
			form.Closed += (sender1, e1) => RefreshKeepRow();
		}

		/// <summary>
		/// 删除选中的发票（服务端删除打印记录并更新发票状态）
		/// </summary>
		public void doDel(object sender, EventArgs e)
		{
			IList list = this.Form.grid.SelectedItems;
			UIUtils.CheckError(list == null || list.Count == 0, "请选择单据");
			string ids = string.Empty;
			foreach (IHashObject row in list)
				ids += "," + row["billnumberid"].ToString();
			IHashObject obj = new HashObject();
			obj["billnumberids"] = ids.Substring(1);
			this.Service.DelInvoice(obj, result =>
			{
				// "re" 0 means deleted; the server's "msg" says so either way.
				if (result.GetValue<int>("re", 1) == 0)
					new MessageBoxDelegate().doMessageBoxRefreshGrid(result["msg"].ToString(), this.Form.grid);
				else
					MessageBox.Show(result["msg"].ToString());
			});
		}

		/// <summary>
		/// 批量过账
		/// </summary>
		public void doBatchPass(object sender, EventArgs e)
		{
			IList list = this.Form.grid.SelectedItems;
			UIUtils.CheckError(list.Count <= 0, "请选择要过账的单据！");
			UIUtils.CheckError(list.Count > SysData.draftpassbillcount, string.Format("一次最多能过账{0}张单据！", SysData.draftpassbillcount));
			string billids = string.Empty;
			foreach (IHashObject row in list)
			{
				UIUtils.CheckError(row.GetValue<string>("billstate", string.Empty) == "2", "单据{0}已红冲，不能过账", new object[] { row["billcode"].ToString() });
				UIUtils.CheckError(row.GetValue<string>("billstate", string.Empty) == "1", "单据{0}已过账，不能过账", new object[] { row["billcode"].ToString() });
				billids += "," + row["billnumberid"].ToString();
			}
			billids = billids.Substring(1);
			this.Service.ShowWaiting(this.Form, "正在批量过账");
			this.Service.AuditingBill(billids, result =>
			{
				switch (result["type"].ToString())
				{
					case "ok":
						MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), () => this.Form.grid.Pager.Refresh());
						break;
					case "error":
						MessageBox.Show(result["message"].ToString());
						break;
				}
			});
		}

		/// <summary>
		/// 红字反冲
		/// </summary>
		public void doRedWord(object sender, EventArgs e)
		{
			this.rowIndex = this.Form.grid.SelectedRowIndex;
			IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null) return;
			UIUtils.CheckError(data.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行红字反冲，请确认！");
			UIUtils.CheckError(data.GetValue<string>("redword", "0") == "1" || data.GetValue<string>("redword", "0") == "2", "单据已经红冲，不允许再次操作！");
			UIUtils.CheckError(this.Service.HasCreateVoucher(Convert.ToInt32(data["billnumberid"])), "当前单据已进行财务核算，不能进行红冲，请联系财务人员进行凭证删除");
			UIUtils.CheckError(UserConfig.JSCannotBeRedWord && !this.Service.JSCanBeRedWord(data["billnumberid"].ToString()), string.Format("当前单据编号【{0}】已被结算，请取消结算后再执行红冲！", data["billcode"]));
			BillIndexAuditRedWordAction action = new BillIndexAuditRedWordAction();
			action.PageParams = data;
			action.ExecuteModal();
			action.Form.Ok += (sender1, e1) => RefreshKeepRow();
			action.Form.Loaded += (sender1, e1) => { action.Form.DataSource = data; };
		}

		/// <summary>
		/// 全面修改已过账单据：以草稿方式打开
		/// </summary>
		public void doModifyPassBill(object sender, EventArgs e)
		{
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null) return;
			UIUtils.CheckError(!Limit.LIMIT_BILL_ALLOWEDITOVERALLBILL, "没有全面修改单据权限！");
			UIUtils.CheckError(row.GetValue<int>("redword", 0) != 0, "红冲单据不能修改！");
			row["isallchange"] = true;
			row["ModifyAuditBill"] = 1;
			ShowBillTraveler tra = new ShowBillTraveler(EShowBillModel.DraftBill);
			tra.EShowModal = EShowModal.Mdi;
			tra.ShowBill(row, row.GetValue<int>("billtype"));
		}

		/// <summary>
		/// 汇总生成凭证
		/// </summary>
		public void doCreateVoucher(object sender, EventArgs e)
		{
			StartCreateVoucher(0);
		}

		/// <summary>
		/// 逐单生成凭证
		/// </summary>
		public void doCreateVoucherOneByOne(object sender, EventArgs e)
		{
			StartCreateVoucher(1);
		}

		private void StartCreateVoucher(int createtype)
		{
			IHashObject atid = new HashObject();
			atid["createtype"] = createtype;
			// voucherdatetype 3 asks for the voucher date first.
			if (SysData.voucherdatetype == 3)
			{
				VoucherDateInputAction action = ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
				action.Form.Ok += (sender1, e1) =>
				{
					action.saveData.CopyTo(atid);
					CreateVoucher(atid);
				};
				action.ExecuteModal();
			}
			else
			{
				CreateVoucher(atid);
			}
		}

		private void CreateVoucher(IHashObject atidObject)
		{
			IList list = this.Form.grid.SelectedItems;
			UIUtils.CheckError(list.Count <= 0, "请选择要生成凭证的单据！");
			UIUtils.CheckError(list.Count > SysData.SelectedVoucherCount, "一次最多能生成" + SysData.SelectedVoucherCount + "张单据的凭证！");
			atidObject["vouchertype"] = 0;
			int billtype = Convert.ToInt32(((IHashObject)list[0])["billtype"]);
			string billids = string.Empty;
			foreach (IHashObject row in list)
				billids += "," + row["billnumberid"].ToString();
			billids = billids.Substring(1);
			if (SysData.template == 1)
			{
				IHashObject param = new HashObject();
				param["billids"] = billids;
				param["billindextype"] = 0;
				IList lines = this.Service.AutoFinishTemplate(param);
				IHashObject line = lines[0] as IHashObject;
				if (line.GetValue<string>("mgs", "") == "1")
				{
					CallServiceVoucherCreate(atidObject, billids, billtype);
				}
				else if (line.GetValue<string>("mgs", "") == "-2")
				{
					this.Service.GetStypeID(billids, billtype, stypeList => GetSTypeTemplate(stypeList, billtype, billids, atidObject));
				}
				else
				{
					string str = string.Empty;
					foreach (IHashObject item in lines)
						str += item.GetValue<string>("mgs", "") + "\n";
					MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！", str));
				}
			}
			else
			{
				CallServiceVoucherCreate(atidObject, billids, billtype);
			}
		}

		private void GetSTypeTemplate(IList stypeList, int billtype, string billids, IHashObject atidObject)
		{
			IHashObject first = stypeList[0] as IHashObject;
			string stypeid = first["VerifyID"].ToString();
			if (first.GetValue<int>("num") > 0)
			{
				PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
				action.PageParams["billids"] = billids;
				action.PageParams["stypeid"] = stypeid;
				action.ExecuteModal();
				action.Form.Ok += (sender1, e1) =>
				{
					atidObject[stypeid] = -1;
					CallServiceVoucherCreate(atidObject, billids, billtype);
				};
			}
			else
			{
				MessageBox.Show(string.Format("分支机构【{0}】无模板可选，生成操作中止！", first.GetValue<string>("fullname")));
			}
		}

		private void CallServiceVoucherCreate(IHashObject atidObject, string billids, int billtype)
		{
			this.Service.Timeout = 999999;
			this.Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
			{
				PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
				action.PageParams["list"] = list;
				action.PageParams["createtype"] = atidObject["createtype"];
				action.PageParams["title"] = "财务凭证生成报告";
				action.Form.Closed += (sender1, e1) => RefreshKeepRow();
				action.ExecuteModal();
			});
		}

		private void RefreshKeepRow()
		{
			int index = this.rowIndex;
			((DataGrid)this.Form.grid).Pager.RefreshPage(() =>
			{
				if (((DataGrid)this.Form.grid).RecordCount > index)
					((DataGrid)this.Form.grid).SetSelectedRowIndex(index, false);
			});
		}

		public InVoiceXsQueryBaseAction(InVoiceXsQueryBaseForm form) : base(form) { }

		public InVoiceXsQueryBaseAction() { }

		protected override InVoiceXsQueryBaseForm CreateForm()
		{
			return GamlReader.LoadForm<InVoiceXsQueryBaseForm>("Invoice/InVoiceXsQueryBase.gaml");
		}
	}
}
