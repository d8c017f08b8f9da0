/*
 * Drives a gift bill form on the client: it loads the form layout, switches editing on or off from
 * a hidden read-only flag, and checks header and detail data before saving. It also handles form
 * events: opening the source sales bill, uploading attachments, pulling rows in from other bills,
 * and reading rows from an external import tool. Imported rows get new-row defaults,
 * assistant-unit data and a conversion text before they are added to the detail list. At the end,
 * the form or grid is given that list again so the new data is shown.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Login;
using CarpaClient.Print;
using CarpaClient.QP;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using System.Collections;
namespace CarpaClient.Vch
{
	/// <summary>
	///     赠送单 - 动作
	/// </summary>
	public class GiveBillAction : GoodsBillAction<GiveBillForm, CarpaServer.Vch.Proxy.GiveBillServiceProxy>
	{
		public GiveBillAction(GiveBillForm form) : base(form)
		{
		}

		public GiveBillAction()
		{
		}

		/// <summary>
		/// Builds the form from its GAML layout resource whenever the action needs a new form.
		/// </summary>
		protected override GiveBillForm CreateForm()
		{
			return GamlReader.LoadForm<GiveBillForm>("Vch/GiveBill.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void _refreshUI()
		{
			var form = this.Form;

			// The hidden flag is compared as text: only "1" means read-only, so any other value,
			// including an empty one, leaves the bill editable.
			var gridReadonly = form.hdnGridReadOnly.Value.ToString();
			var hdnOpen = gridReadonly != "1";

			BatchEnabled(new IControl[]
			             {
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department,
                form.Btype, form.Stock, form.Explain, form.Comment, form.ShowHeadDetail,

                form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, form.btnSendMessage,
                form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave,
                form.BuyBillInfo, form.ImportBill, form.Denominated, form.entryCode, form.RefreashAccountQty,form.warehouseoutday,
							 form.linkAddr, form.linkMan, form.linkTel,form.IsNeedTransport,form.Importbillinfo
			             }, hdnOpen);

			// These three work the other way round from the batch above: the close button, the
			// read-only grid and the audit control are on only while the bill is read-only.
			form.btnClose.IsEnabled = !hdnOpen;
			form.Grid.IsReadOnly = !hdnOpen;
			form.auditBill.IsVisible = !hdnOpen;
		}

		protected override bool doSaveCheck(Bill data)
		{
			// The && means detail checks run only after every header check has passed.
			return CheckHeadData(data) && CheckDetailsData(data);
		}

		private bool CheckHeadData(Bill data)
		{
			// The older cursor check runs first. Each later failure shows an alert, moves focus to
			// the matching editor and returns false, so only the first problem found is reported.
			if (!CursorControl.doSaveCheckOld(data, this.Pack))
				return false;
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid), "出库仓库不能为空！"))
			{
				this.Pack.stockEdit.Focus();
				return false;
			}
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
			{
				this.Pack.Denominated.Focus();
				return false;
			}
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
			{
				this.Pack.Btype.Focus();
				return false;
			}
            // Address, receiver and phone are needed only when the system uses transport and this
            // bill asks for it. Each check is skipped when its editor is not on the form.
            if (SysData.UseTransport && data.isneedtransport)
            {
                if (UIUtils.CheckAlert(Pack.LinkAddr != null && string.IsNullOrEmpty(data.linkaddr), "地址不能为空！"))
                {
                    this.Pack.LinkAddr.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(Pack.LinkMan != null && string.IsNullOrEmpty(data.linkman), "收货人不能为空！"))
                {
                    this.Pack.LinkMan.Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(Pack.LinkTel != null && string.IsNullOrEmpty(data.linktel), "联系电话不能为空！"))
                {
                    this.Pack.LinkTel.Focus();
                    return false;
                }
            }

			// A null details list goes on to true. An empty one raises the alert, and the result
			// then comes from CheckPtype on the grid, not a plain false.
			if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写商品！"))
				return CursorControl.CheckPtype(this.Form.Grid);
			return true;
		}

		private bool CheckDetailsData(Bill data)
		{
			return CursorControl.CheckQtyAndUnitrate(data, this.Form.Grid);
		}

		public override void _doRefresh()
		{
			var buySaleBillId = this.Form.BuySaleBillId.Value;
			// Hides the source-bill link when the bill has no source sales bill id.
			if (AppUtils.ObjIsNullOrEmpty(buySaleBillId))
				this.Form.BuyBillInfo.IsVisible = false;
		}

		public void doShowSaleBil(object sender, EventArgs e)
		{
			// Stops a shortcut or other trigger from acting while the link is hidden or disabled.
			if (!this.Form.BuyBillInfo.IsVisible || !this.Form.BuyBillInfo.IsEnabled)
				return;

			var form = this.Form;

			var buySaleBillId = form.BuySaleBillId.Value;
			if (buySaleBillId != null)
			{
				// The lookup returns a hash with the page url and an optional width and height.
				// Without a url the user is alerted and nothing opens.
				var hash = CarpaClient.Common.CommonUtils.doReturnVchUrl(11);
				if (hash["url"] == null)
				{
					UIUtils.CheckAlert(true, "没有找到单据链接地址！");
					return;
				}

				var args = new HashObject();
				args.Add("BillnumberId", buySaleBillId);
				args.Add("showsourcebill", 1);
				args.Add("ischeck", 1);

				// Width and height are nullable, so a missing size is passed on as null to the
				// modal call.
				var width = hash.GetValue<Nullable<double>>("width");
				var height = hash.GetValue<Nullable<double>>("height");
				PageManager.ShowModal(hash["url"].ToString(), args, width, height);
			}
		}

		#region 初始化数据

		protected override void _initDetailData(IHashObject data)
		{
			// Defaults for a new detail row: a single unit with rate 1, no serial, empty unit
			// names, zero cost fields and goodsnumberprice -1. doImportBill also uses them as the
			// base that imported values are merged over.
			data["isunittwo"] = 0;
			data["unitrate"] = 1;
			data["ifserial"] = 0;
			data["serial"] = "";
			data["unitone"] = "";
			data["unittwo"] = "";
			data["inputcostprice"] = 0;
			data["goodsnumberprice"] = -1;
			data["handzerocost"] = 0;
		}

		#endregion

		#region GAML事件
		public void doStockInTimeQty(object sender, EventArgs e)
		{
			// Shows in-time stock quantities only when that control is visible on this form.
			if (this.Form.StockQtyInTime.IsVisible)
			{
				this.doStockQtyInTime(sender, e);
			}
		}

		public void doGridFocus(object sender, EventArgs e)
		{
			this.Form.Grid.Focus();
		}

		public void DoUpFile(object sender, EventArgs e)
		{
			// Does nothing while the upload button is hidden or disabled.
			if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled)
				return;

			// The upload page gets the read-only flag, bill type, bill number id and bill guid so
			// its files are tied to this bill.
			var upargs = new HashObject();
			upargs["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
			upargs["billtype"] = this.Form.BillType.Value;
			upargs["billindextype"] = 0;
			upargs["billnumberid"] = this.Form.BillNumberId.Value;
			upargs["guid"] = this.Pack.BillGuid;

			var upAction = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
			upargs.CopyTo(upAction.PageParams);
			upAction.ExecuteModal();
			// On OK the attachment popup is always cleared. It is rebuilt in the attached state,
			// and the form is marked changed, only when the upload reports a count above zero.
			upAction.Form.Ok += (s1, e1) =>
				                    {
					                    FloatingControlImplement.ClearInCludeFilePopup(Form);

					                    var data = upAction.GetUpData;
                                        if (data.GetValue<int>("count", 0) > 0)
                                        {
						                    doFormChange(Form, null);
						                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, CarpaServer.Common.Proxy.BillState.已附件);
                                        }
				                    };
		}
		public void doImportBill(object sender, EventArgs e)
		{
			// Works on a clone of the saved form data. The form shows the changes only when the
			// clone is assigned back as the data source at the end.
			var bill = this.Form.SaveData(true).Clone();
			var billDetails = (IList) bill["details"];
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
            
			// Bill types the import page may offer as sources, passed on as one comma-separated
			// string.
			action.PageParams["billtypes"] = "301,34,6,144,146,305,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
			// The current row count is passed so the import page knows how many rows the bill
			// already has.
			action.PageParams["billcount"] = billDetails.Count;
			action.PageParams["stypeid"] = this.Form.Subsite.Value;
			action.PageParams["btypeid"] = this.Form.Btype.Value;
			action.PageParams["ktypeid"] = this.Form.Stock.Value;
			action.PageParams["issale"] = "1";

			action.ExecuteModal();

			action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
			                  	{
			                  		// The header warehouse is cleared in the copy and in the
			                  		// editor. The grid's warehouse column is then refreshed, and
			                  		// account quantities on existing rows are cleared, before new
			                  		// rows come in.
			                  		bill["ktypeid"] = "";
			                  		bill["kfullname"] = "";
			                  		this.Form.Stock.Value = "";
			                  		this.Form.Stock.Text = "";
			                  		// 刷新表格仓库
			                  		new StatUtils().RefreshGridKtype(this.Form.Stock, this.Form.Grid);
			                  		// 清空账面数量
			                  		new StatUtils().ClearAccountQty(billDetails);
                                    var conf = action.Form.SaveData();
			                  		// SelectedItems1 holds the chosen source bills. Each one
			                  		// overwrites the bill's explain field, so the last one wins,
			                  		// and each is passed to AllowCurrenyTrac.
			                  		var newItems = (IList) conf["SelectedItems1"];
			                  		for (var i = 0; i < newItems.Count; i++)
			                  		{
			                  			var item = (HashObject) newItems[i];
										bill["explain"] = item["explain"];
				                        this.AllowCurrenyTrac(item);
			                  		}

			                  		// SelectedItems holds the rows to add. Each row is changed by
			                  		// StatUtils, laid over a fresh set of new-row defaults, and
			                  		// given currency and assistant-unit data.
			                  		var items = (IList) conf["SelectedItems"];
			                  		for (var i = 0; i < items.Count; i++)
			                  		{
			                  			IHashObject newData = (HashObject) items[i];

			                  			newData = new StatUtils().doImportBillRowData(newData);

			                  			var temp = new HashObject();
			                  			this._initDetailData(temp);
			                  			var combineHash = CarpaClient.Utils.StringHelper.CombineHash(temp, newData);
			                  			// A row added while the header warehouse text is empty
			                  			// gets zero account quantity and no cargo space.
			                  			if (string.IsNullOrEmpty(this.Form.Stock.Text))
			                  			{
			                  				combineHash["accountqty"] = 0;
			                  				combineHash["cargospace"] = string.Empty;
			                  			}
			                  			this.GridCalcRunner.CurrencyChange(combineHash);

			                  			this.GridCalcRunner.SetAssistantUnit(combineHash);
			                  			// Example: munit "box", munitrate 12.5000 and unit "pcs"
			                  			// give "1 box = 12.5 pcs", because the format drops
			                  			// trailing zeros.
			                  			combineHash["conversionrelationship"] = string.Format("1 {0} = {1} {2}", combineHash.GetValue<string>("munit", ""),
			                  			                                                      combineHash.GetValue<decimal>("munitrate", 1).ToString("0.########"),
			                  			                                                      combineHash.GetValue<string>("unit", ""));

			                  			// Rows are marked free of the cost limit when cost-price
			                  			// checking is off and the import page did not set noprice.
			                  			if (!Limit.LIMIT_CHECKCOSTPRICE && !conf.GetValue<bool>("noprice", false))
			                  			{
			                  				combineHash["nocostlimit"] = true;
			                  			}
			                  			billDetails.Add(combineHash);
			                  		}
			                  		// Without multiple warehouses, every row, old or new, has its
			                  		// warehouse, cargo and in/out cargo keys set to null. Only
			                  		// keys the row already has are touched.
			                  		if (!this.Pack._IfUseMulKtype)
			                  		{
			                  			for (var i = 0; i < billDetails.Count; i++)
			                  			{
			                  				var rowData = (IHashObject) billDetails[i];

			                  				if (rowData.ContainsKey("ktypeid"))
			                  					rowData["ktypeid"] = null;
			                  				if (rowData.ContainsKey("kfullname"))
			                  					rowData["kfullname"] = null;

			                  				if (rowData.ContainsKey("ktypeid2"))
			                  					rowData["ktypeid2"] = null;
			                  				if (rowData.ContainsKey("kfullname2"))
			                  					rowData["kfullname2"] = null;

			                  				if (rowData.ContainsKey("outcargoid"))
			                  					rowData["outcargoid"] = null;

			                  				if (rowData.ContainsKey("incargoid"))
			                  					rowData["incargoid"] = null;

			                  				if (rowData.ContainsKey("cargofullnameout"))
			                  					rowData["cargofullnameout"] = null;
			                  				if (rowData.ContainsKey("cargofullnamein"))
			                  					rowData["cargofullnamein"] = null;
			                  				if (rowData.ContainsKey("cargoid"))
			                  					rowData["cargoid"] = null;
			                  				if (rowData.ContainsKey("cargofullname"))
			                  					rowData["cargofullname"] = null;
			                  			}
			                  		}

			                  		bill["details"] = billDetails;
			                  		this.Form.DataSource = bill;

			                  		// Asks the service whether the bill code should be fetched
			                  		// again for the changed warehouse. If it says yes, a new code
			                  		// is requested.
			                  		this.Service.IfReGetBillCode((int) this.Pack.BillType, "仓库编号",
			                  		                             delegate(bool result)
			                  		                             	{
			                  		                             		if (result)
			                  		                             			this.ButtonClickRunner.doGetNewBillCode("GET");
			                  		                             	});

			                  		// After the data source is replaced, the grid warehouse,
			                  		// account quantities and prices are worked out again, and the
			                  		// bill is flagged as modified.
			                  		this.ChangeGridKtype(this.Form.Stock);
			                  		this.doChangeAccountQty(this.Form.Stock);
			                  		//价格调用
			                  		this.RefreshPrice(this.Form.Grid);

			                  		this._modified = true;
			                  	};
		}
		public void CurrencyChange(object sender, EventArgs e)
		{
			// Copies the chosen currency's rate, trimmed, into the exchange-rate text. With
			// nothing selected the text is left as it was.
			var temp = ((IHashObject) this.Form.Currency.SelectedItem);
			if (temp != null)
			{
				this.Form.ExchangeRate.Text = temp["rate"].ToString().Trim();
			}
		}
		#endregion
		public override void ClearFullData(IHashObject newData, IHashObject fullData)
		{
			// The base clearing always runs first. If either hash is null the method stops there.
			base.ClearFullData(newData, fullData);
			if (newData == null || fullData == null)
				return;
			// Keeps the cargo space of the new data when the full data has none, copying both the
			// id and the name.
			if (!fullData.ContainsKey("cargoid") && newData.ContainsKey("cargoid"))
			{
				fullData["cargoid"] = newData["cargoid"];
				fullData["cargofullname"] = newData["cargofullname"];
			}
		}
		#region 单据信息导入

		public void doImport(object sender, EventArgs e)
		{
			// Import works only while the bill assistant is visible. CheckError stops it when the
			// branch is missing and branches are in use, or when no warehouse is chosen.
			if (this.Form.BillAssistant.IsVisible == false)
				return;
			var data = Pack.Form.SaveData().Clone();
			UIUtils.CheckError((string.IsNullOrEmpty(data.GetValue<string>("stypeid"))
			                    && SysData.IfSType), "请先选择分支机构！");
			UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("ktypeid")), "请选择仓库！");
			IsPriceTrackForImport();
			//调用取得导入数据功能
			var userID = UserInfo.UserID + "я139" + "#" + data.GetValue<string>("stypeid");
			// Pending import records for this user and bill type are removed before the import and
			// again after the rows are added, so the list holds only this import's rows.
			Service.DeleteImportInfo(UserInfo.UserID, "139");
			var configData = new HashObject();
			configData.Add(CarpaClient.ImportOCX.ConfigKeyData.UserID, userID);
			configData.Add("billtype", "139");
			configData.Add("stypeid", this.Form.Subsite.Value);
			configData.Add("btypeid", this.Form.Btype.Value);
			configData.Add("denominated", this.Form.Denominated.Value);
			configData.Add("operator", UserInfo.UserID);
			// Sends the settings and template name to the import tool, then reads back the rows it
			// stored.
			CarpaClient.ImportOCX.ImportUtils.SendConfigData("赠送单模版.xml", CarpaClient.ImportOCX.ImportUtils.Add(configData));
			var list = Service.ShowImportInfoGiveBill(UserInfo.UserID, "139", this.Form.Subsite.Value.ToString());
			if (list.Count > 0)
			{
				// Imported rows are added after the rows already in the grid, not in place of
				// them.
				var billDetails = this.Form.Grid.SaveData();
				for (var i = 0; i < list.Count; i++)
				{
					var hashData = list[i] as HashObject;

					this.GridCalcRunner.SetAssistantUnit(hashData);
					hashData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", hashData.GetValue<string>("munit", ""),
					                                                   hashData.GetValue<decimal>("munitrate", 1).ToString("0.########"),
					                                                   hashData.GetValue<string>("unit", ""));
					// When the settings say so, a missing production date takes the bill date.
					if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate
					    && string.IsNullOrEmpty(hashData.GetValue<string>("producedate", string.Empty)))
					{
						hashData["producedate"] = this.Form.BillDate.Value;
					}
					// A missing valid date is set to the production date plus the shelf-life days.
					// For example, 30 days gives a date 30 days after production.
					if (UserConfig.ChangeDateCalculate && UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate
					    && !string.IsNullOrEmpty(hashData.GetValue<string>("producedate", string.Empty)) && hashData.GetValue<int>("usefullifeday") != 0
					    && string.IsNullOrEmpty(hashData.GetValue<string>("validdate", string.Empty)))
					{
						hashData["validdate"] = hashData.GetValue<DateTime>("producedate").AddDays(hashData.GetValue<int>("usefullifeday"));
					}

					hashData["pricesource"] = "来自单据信息导入";
					var row = ToRowData(hashData);
					// Each row's warehouse is asked for its default cargo space, which is put on
					// the row.
					var defcargo = (this.Pack.Form.Service as CarpaServer.Vch.Proxy.GoodsBillServiceProxy).GetDefaultCargo(row.GetValue<string>("ktypeid"));
					row["cargoid"] = defcargo.GetValue<string>("cargoid");
					row["cargofullname"] = defcargo.GetValue<string>("cargofullname");
					if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate
					    && string.IsNullOrEmpty(row.GetValue<string>("producedate", string.Empty)))
					{
						row["producedate"] = this.Form.BillDate.Value;
					}
					// When a main-unit quantity is given, qty and mqty are both copied over, and
					// MQtyChange then works out the linked quantities again.
					if (hashData.GetValue<decimal>("mqty", 0) != 0)
					{
						row["qty"] = hashData.GetValue<decimal>("qty", 0);
						row["mqty"] = hashData.GetValue<decimal>("mqty");
						this.GridCalcRunner.MQtyChange(row);

					}
					// The sale-unit quantity is emptied before CalcUnitQty works out the unit
					// quantities again.
					row["saleunitqty"] = "";
					ClientBillUtils.CalcUnitQty(row);
					billDetails.Add(row);
				}

				// Giving the grid its data source again shows the added rows.
				this.Form.Grid.DataSource = billDetails;
				//导入后删除临时表数据、
				Service.DeleteImportInfo(UserInfo.UserID, "139");
			}
		}

		#endregion
	}
}
