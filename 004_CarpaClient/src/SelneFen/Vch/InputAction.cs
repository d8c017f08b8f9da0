/*
 * Drives a goods bill form. GridRowData declares typed fields for one detail row's quantities,
 * prices, totals and tracking values. GiveMeBillAction wires the form's events, sets per-row
 * defaults in _initDetailData (which the picker import reuses), and locks or unlocks header
 * controls from a hidden read-only flag. Saving runs the base check and then a quantity and
 * unit-rate check over the grid. Rows arrive by two paths: doImportBill merges rows chosen in a
 * modal picker into a cloned bill and rebinds the form, while doImport pushes a template config to
 * the import service and appends the rows it returns to the grid.
 */
using CarpaClient;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
	/// <summary>
	/// Quantity, price and total fields are nullable decimals, so a row can hold no value instead
	/// of a zero.
	/// </summary>
	public class GridRowData : CarpaServer.Common.ObjectHashMapper
	{
		public decimal? qty;
		public decimal? mqty;
		public decimal? nqty;
		public string assistantunit;
		public string customassistantunit;
		public decimal? nsaleprice;
		public decimal? curmsaleprice;
		public decimal? price;
		public decimal? msaleprice;
		public decimal? curmdiscountprice;
		public decimal? ndiscountprice;
		public decimal? discountprice;
		public decimal? mdiscountprice;
		public decimal? curmtaxprice;
		public decimal? ntaxprice;
		public decimal? taxprice;
		public decimal? mtaxprice;
		public decimal? nsaletotal;
		public decimal? total;
		public decimal? ntotal;
		public decimal? discounttotal;
		public decimal? ntaxmoney;
		public decimal? taxmoney;
		public decimal? ntaxtotal;
		public decimal? taxtotal;
		public decimal? munitrate;
		public decimal? unitrate;
		public decimal? tax;
		public decimal? discount;
		public decimal? rate;
		public decimal? exchangeRate;
		public bool IsMult;
		public string nunit;
		public string isgift;
		public string ispromogift;
		public int pricestyle;
		public int promotype;
		public int isFillQty;
		public decimal? discounttrack;
		public decimal? discountpricetrack;
		public decimal? pricetrack;
		public decimal? taxtrack;
		public decimal? taxpricetrack;
		public int pricetracksource;
		public decimal? promoteprice;
		public decimal? vipprice;
		public decimal? vipdiscount;
		public decimal? recprice;
		public decimal? styperecprice;
		public decimal? recappraisalprice;
		public decimal? preprice5;
		public decimal? queryprice;
		public decimal? responseprice;
		public string billtype;
		public decimal? recsaleprice;
		public decimal? styperecsaleprice;
		public decimal? recsendprice;
		public decimal? invoiceqty;
		public decimal? invoicenqty;
	}

	public class GiveMeBillAction : GoodsBillAction<GiveMeBillForm, GiveMeBillServiceProxy>
	{
		#region Initialize

		public override void Initialize()
		{
			base.Initialize();
		}

		#endregion

		#region 数据初始化

		/// <summary>
		/// Seeds a new detail row: unit rate 1, no second unit, no serial tracking, empty unit
		/// names and goodsnumberprice -1. doImportBill builds a fresh hash from these defaults for
		/// every picked row before combining it with the row's data.
		/// </summary>
		protected override void _initDetailData(Carpa.Collections.IHashObject data)
		{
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

		#region 刷新控件状态

		/// <summary>
		/// 调整控件的可编辑状态.
		/// </summary>
		public override void _refreshUI()
		{
			GiveMeBillForm f = Form;

			// Only the exact string "1" makes the form read-only; any other value, including an
			// empty one, leaves it editable.
			string readOnly = f.hdnGridReadOnly.Value.ToString();

			bool editable = readOnly != "1";

			BatchEnabled(new IControl[] {
				f.BillDate
				, f.BillCode
				, f.Employee
				, f.Subsite
				, f.Department
				, f.Stock
				, f.Explain
				, f.Comment
				, f.ShowHeadDetail
				, f.UserCodeOrFullName
				, f.QueryFilter
				, f.QueryPtype
				, f.btnSendMessage
				, f.LoadAuditBill
				, f.LoadDraft
				, f.VaildataDraft
				, f.VaildataSave
				, f.Btype
				, f.BuyBillInfo
				, f.ImportBill
				, f.Denominated
				, f.entryCode,
				f.RefreashAccountQty,
				f.StockInDeadline,
				f.Importbillinfo }
				, editable);

			// The close button, grid lock and audit link follow the inverse of the header
			// controls, so they are active only while the bill is read-only.
			f.btnClose.IsEnabled = !editable;

			
			f.Grid.IsReadOnly = !editable;
			
			f.auditBill.IsVisible = !editable;

		}

		#endregion

		/// <summary>
		/// Hides the buy-bill button when there is no source bill id; this method never shows it
		/// again.
		/// </summary>
		public override void _doRefresh()
		{
			object busBillId = Form.BuySaleBillId.Value;
			if(AppUtils.ObjIsNullOrEmpty(busBillId))
			{
				Form.BuyBillInfo.IsVisible = false;
			}
		}

		#region 数据保存

		/// <summary>
		/// Base checks run first and short-circuit, so the grid quantity check is reached only when
		/// they pass.
		/// </summary>
		protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
		{
			if (base.doSaveCheck(data) == false) return false;

			if (!CheckDetailsData(data))
				return false;

			return true;
		}



		/// <summary>
		/// Delegates to CursorControl, which checks every grid row's quantity and unit rate against
		/// the bill.
		/// </summary>
		private bool CheckDetailsData(CarpaClient.Vch.Bill data)
		{
			if (!CursorControl.CheckQtyAndUnitrate(data,Form.Grid))
				return false;

			return true;
		}

		#endregion

		#region event处理函数

		public void doKtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
		{
		   
		}

		public void doDtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
		{
			
		}

		public void doBillDataSelectorInit(object sender, EventArgs e)
		{
			
		}

		public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
		{
			
		}
		#endregion

		/// <summary>
		/// Returns at once when the button is hidden or disabled, so the handler does nothing the
		/// user could not click.
		/// </summary>
		public void doShowBuyBil(object sender, EventArgs e)
		{
			if (!Form.BuyBillInfo.IsVisible || !Form.BuyBillInfo.IsEnabled)
				return;
			var f = Form;
			object id = f.BuySaleBillId.Value;
			if (id != null)
			{
				// Looks up the link configuration for the source bill; without a url it only shows
				// an alert, otherwise it opens the bill modally with the configured width and
				// height, which may be null.
				IHashObject data = CarpaClient.Common.CommonUtils.doReturnVchUrl(34);
				if (data["url"] == null)
				{
					UIUtils.CheckAlert(true, "没有找到单据链接地址！");
				}
				else
				{
					HashObject jsdata = new HashObject();
					jsdata.Add("BillnumberId", id);
					jsdata.Add("showsourcebill", 1);
					jsdata.Add("ischeck", 1);
					double? width = data.GetValue<double?>("width");
					double? height = data.GetValue<double?>("height");
					PageManager.ShowModal(data["url"].ToString(), jsdata, width, height);
				}
			}
		}


		/// <summary>
		/// Runs the stock-quantity lookup only while its button is visible.
		/// </summary>
		public void doStockInTimeQty(object sender, EventArgs e)
		{
			if (Form.StockQtyInTime.IsVisible)
			{
				doStockQtyInTime(sender, e);
			}
		}

		public void doGridFocus(object sender, EventArgs e)
		{
			Form.Grid.Focus();
		}

		public GiveMeBillAction(GiveMeBillForm form)
			: base(form)
		{ }

		public GiveMeBillAction() { }
		protected override GiveMeBillForm CreateForm()
		{

			return Galbenia.Windows.Gaml.GamlReader.LoadForm<GiveMeBillForm>("Vch/GiveMeBill.gaml");
		}

        /// <summary>
        /// Packs the bill's read-only flag, type, id and guid into the upload page's parameters and
        /// opens it modally.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
			if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled)
				return;
            var d = new Carpa.Collections.HashObject();
            d["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            d["billtype"] = Form.BillType.Value;
            d["billindextype"] = 0;
            d["billnumberid"] = Form.BillNumberId.Value;
            d["guid"] = Pack.BillGuid;
            var act = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            d.CopyTo(act.PageParams);
			act.ExecuteModal();
            // When the upload dialog confirms, the attachment popup is cleared; if at least one
            // file was uploaded, the form is marked changed and the popup is rebuilt.
            act.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var data = act.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, CarpaServer.Common.Proxy.BillState.两联单2);
                }
            };
			
        }

		public void doImportBill(object sender, EventArgs e)
		{
			// Works on a clone of the form data; billDetails is that clone's detail list, so rows
			// added later land in it before it is bound back to the form.
			Carpa.Collections.IHashObject bill = Form.SaveData(true).Clone();
			var billDetails = (IList)bill["details"];
			var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
			action.PageParams["billtypes"] = "301,34,6,144,146,305,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
			// Tells the picker how many rows the bill already has.
			action.PageParams["billcount"] = billDetails.Count;
			action.PageParams["stypeid"] = Form.Subsite.Value;
			action.PageParams["btypeid"] = Form.Btype.Value;
			action.PageParams["ktypeid"] = Form.Stock.Value;
			
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
				// On confirm, the header stock is cleared in both the bill data and the control,
				// and then the grid's stock column and the existing rows' account quantities are
				// reset to match.
				bill["ktypeid"] = "";
				bill["kfullname"] = "";
				Form.Stock.Value = "";
				Form.Stock.Text = "";
				new CarpaClient.QP.Stat.StatUtils().RefreshGridKtype(Form.Stock, Form.Grid);
				new CarpaClient.QP.Stat.StatUtils().ClearAccountQty(billDetails);
				var assistBill = action.Form.SaveData();
                IList headobj = (IList)assistBill["SelectedItems1"];
                // Each selected header overwrites explain, so with several headers the last one's
                // explain remains; each header is also passed to AllowCurrenyTrac.
                for (int i = 0, c = headobj.Count; i < c; i++)
                {
					Carpa.Collections.HashObject jobj = (Carpa.Collections.HashObject)headobj[i];
					bill["explain"] = jobj["explain"];
					AllowCurrenyTrac(jobj);
                }
                IList dbillobj = (IList)assistBill["SelectedItems"];
                for (int i = 0, c = dbillobj.Count; i < c; i++)
                {
					Carpa.Collections.IHashObject jobj = (Carpa.Collections.HashObject)dbillobj[i];
					jobj = new CarpaClient.QP.Stat.StatUtils().doImportBillRowData(jobj);
					var defaults = new Carpa.Collections.HashObject(); 
					_initDetailData(defaults);
					var c1 = CarpaClient.Utils.StringHelper.CombineHash(defaults, jobj);
					// With no header stock chosen, an imported row gets account quantity 0 and no
					// cargo space.
					if(string.IsNullOrEmpty(Form.Stock.Text))
					{
						c1["accountqty"] = 0;
						c1["cargospace"] = string.Empty;
					}
					GridCalcRunner.CurrencyChange(c1);
					GridCalcRunner.SetAssistantUnit(c1);
					// Builds a readable unit conversion, for example munit "box", munitrate 12.50
					// and unit "pc" give "1 box = 12.5 pc"; the format drops trailing zeros, and a
					// missing munitrate reads as 1.
					c1["conversionrelationship"] = string.Format("1 {0} = {1} {2}", c1.GetValue<string>("munit", ""), c1.GetValue<decimal>("munitrate", 1).ToString("0.########"), c1.GetValue<string>("unit", ""));
					// Marks the row as exempt from the cost limit only when that limit is off and
					// the picker did not set noprice.
					if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !assistBill.GetValue<bool>("noprice", false))
						c1["nocostlimit"] = true;
					billDetails.Add(c1);
				}
				// Without multi-stock mode, stock and cargo fields are nulled on every row, old
				// and new, but only where the key already exists, so no keys are added.
				if (!this.Pack._IfUseMulKtype)
				{
					 for (int i = 0; i < billDetails.Count; i++)
					{
						 Carpa.Collections.IHashObject jobj = (Carpa.Collections.IHashObject)billDetails[i];
						 if (jobj.ContainsKey("ktypeid")) jobj["ktypeid"] = null;
						 if (jobj.ContainsKey("kfullname")) jobj["kfullname"] = null;
						 if (jobj.ContainsKey("ktypeid2")) jobj["ktypeid2"] = null;
						 if (jobj.ContainsKey("kfullname2")) jobj["kfullname2"] = null;
						 if (jobj.ContainsKey("outcargoid")) jobj["outcargoid"] = null;
						 if (jobj.ContainsKey("incargoid")) jobj["incargoid"] = null;
						 if (jobj.ContainsKey("cargofullnameout")) jobj["cargofullnameout"] = null;
						 if (jobj.ContainsKey("cargofullnamein")) jobj["cargofullnamein"] = null;
						 if (jobj.ContainsKey("cargoid")) jobj["cargoid"] = null;
						 if (jobj.ContainsKey("cargofullname")) jobj["cargofullname"] = null;
					 }
				}
				// Rebinds the merged bill, asks the service whether a new bill code is needed,
				// then refreshes the grid stock, account quantities and prices, and marks the bill
				// modified.
				bill["details"] = billDetails;
				Form.DataSource = bill;
				Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", result =>
				{
					if (result)
					ButtonClickRunner.doGetNewBillCode("GET");
				});
				ChangeGridKtype(Form.Stock);
				doChangeAccountQty(Form.Stock);
				RefreshPrice(Form.Grid);
				_modified = true;

            };
		}

		public void CurrencyChange(object sender, EventArgs e)
		{
			// Copies the selected currency's rate, trimmed, into the exchange-rate box; with no
			// selection it leaves the box as it is.
			Carpa.Collections.IHashObject obj = (Carpa.Collections.IHashObject)Form.Currency.SelectedItem;
			if (obj != null)
			{
				Form.ExchangeRate.Text = obj["rate"].ToString().Trim();
			}
		}

		public void doPjtm(object sender, EventArgs e)
		{
			if (this.Form.entryCode.IsVisible && this.Form.entryCode.IsEnabled)
			{
				this.Form.entryCode.Focus();
			}
		}

		public void doGridStockChange(object sender, ColumnChangeEventArgs e)
		{
			base.doGridStockChange(sender, e);
			IHashObject row = Form.Grid.SelectedRowData;
		}

		/// <summary>
		/// Works on the grid's selected row and returns when there is none or it has no typeid.
		/// </summary>
		private void getCostPrice(IHashObject row)
		{
			row = Form.Grid.SelectedRowData;
			if (row == null || row.GetValue<string>("typeid", "") == "") return;
			// The index is captured before the asynchronous call, so the cost price is written
			// back to the row that was selected when the call began.
			int index = Form.Grid.SelectedRowIndex;
			Service.getCostPrice(row.GetValue<string>("typeid"), row.GetValue<string>("ktypeid"),
				delegate(object result)
				{
					row["costprice"] = result;
					Form.Grid.ModifyRowData(index, row, true);
				});
		}

		/// <summary>
		/// Runs only while the assistant button is visible; it requires a branch (when branches are
		/// in use) and a stock before any import work.
		/// </summary>
		public void doImport(object sender, EventArgs e)
		{
			if (!Form.BillAssistant.IsVisible) return;
			IHashObject data = Pack.Form.SaveData().Clone();
			UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
			UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("ktypeid")), "请选择仓库！");
			IsPriceTrackForImport();
			// The import key joins the user id with a fixed marker and the branch id; staged
			// import data for the user is deleted before the import and again after the rows are
			// taken.
			string userid = UserInfo.UserID + "я126#" + data.GetValue<string>("stypeid");
			Service.DeleteImportInfo(UserInfo.UserID, "126");
			IHashObject config = new Carpa.Collections.HashObject();
			config.Add(CarpaClient.ImportOCX.ConfigKeyData.UserID, userid);
			config.Add("billtype", "126");
			config.Add("stypeid", Form.Subsite.Value);
			config.Add("btypeid", Form.Btype.Value);
			config.Add("denominated", Form.Denominated.Value);
			config.Add("operator", UserInfo.UserID);
			CarpaClient.ImportOCX.ImportUtils.SendConfigData("获赠单模版.xml", CarpaClient.ImportOCX.ImportUtils.Add(config));
			IList details = Service.ShowImportInfoGiveBill(UserInfo.UserID, "126", Form.Subsite.Value.ToString());
			if (details.Count > 0)
			{
				IList grid = Form.Grid.SaveData();
				for (int i = 0; i < details.Count; i++)
				{
					IHashObject result = details[i] as Carpa.Collections.HashObject;
					this.GridCalcRunner.SetAssistantUnit(result);
					result["conversionrelationship"] = string.Format("1 {0} = {1} {2}", result.GetValue<string>("munit", ""), result.GetValue<decimal>("munitrate", 1).ToString("0.########"), result.GetValue<string>("unit", ""));
					// Derives validdate only when all three date options are on, a produce date
					// exists, usefullifeday is nonzero and no validdate is set; for example,
					// usefullifeday 30 gives a date 30 days after the produce date.
					if (CarpaClient.UserConfig.ChangeDateCalculate
						&& CarpaClient.UserConfig.IfUseProduceDate
						&& CarpaClient.UserConfig.IfUseValidDate
						&& !string.IsNullOrEmpty(result.GetValue<string>("producedate", string.Empty))
						&& result.GetValue<int>("usefullifeday") != 0
						&& string.IsNullOrEmpty(result.GetValue<string>("validdate", string.Empty)))
					{
						result["validdate"] = result.GetValue<DateTime>("producedate").AddDays(result.GetValue<int>("usefullifeday"));
					}
					result["pricesource"] = "来自单据信息导入";
					IHashObject itemdata = ToRowData(result);
					// Fetches the default cargo space for each row's own stock, so every imported
					// row makes one service call.
					IHashObject better = (Pack.Form.Service as GoodsBillServiceProxy).GetDefaultCargo(itemdata.GetValue<string>("ktypeid"));
					itemdata["cargoid"] = better.GetValue<string>("cargoid");
					itemdata["cargofullname"] = better.GetValue<string>("cargofullname");
					// When the option is on, a row without a produce date takes the bill date.
					if (CarpaClient.UserConfig.BuybillProdateUseBilldate
						&& CarpaClient.UserConfig.IfUseProduceDate
						&& string.IsNullOrEmpty(itemdata.GetValue<string>("producedate", string.Empty)))
					{

						itemdata["producedate"] = Form.BillDate.Value;
					}
					// A nonzero mqty copies both quantities onto the row and recomputes the
					// dependent values through MQtyChange; rows without mqty keep what ToRowData
					// produced.
					if (result.GetValue<decimal>("mqty", 0M) != 0M)
					{
						itemdata["qty"] = result.GetValue<decimal>("qty", 0M);
						itemdata["mqty"] = result.GetValue<decimal>("mqty");
						this.GridCalcRunner.MQtyChange(itemdata);
					}
					// buyunitqty is blanked so that CalcUnitQty recomputes it from the row's
					// quantities.
					itemdata["buyunitqty"] = "";
					CarpaClient.Vch.ClientBillUtils.CalcUnitQty(itemdata);
					grid.Add(itemdata);
				}
				// Rebinds the grid with the rows it had before plus the imported rows appended
				// after them.
				Form.Grid.DataSource = grid;
				Service.DeleteImportInfo(UserInfo.UserID, "126");
			}
		}
	}
}
