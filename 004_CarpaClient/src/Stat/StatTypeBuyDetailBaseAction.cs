/*
 * Runs a purchase statistics detail report with two modes chosen by the inputType page parameter.
 * The value "G", which is also the default when the key is missing, selects the goods variant, and
 * any other value selects the supplier variant. The mode decides the titles, the report name,
 * whether the customassist column is shown, which export and print permissions apply, and the grid
 * ConfigID set in doLoading. Amount and price columns are masked unless cost viewing is permitted.
 * doBillType lets the user pick bill types in a popup and refreshes the grid pager with the
 * choice.
 */
using System;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Stat {
	/// <summary>
	/// 页面【StatTypeBuyDetailBase】的动作类
	/// </summary>
	public class StatTypeBuyDetailBaseAction : ReportBasePager<StatTypeBuyDetailBaseForm, StatTypeBuyDetailBaseServiceProxy> {
        public StatTypeBuyDetailBaseAction(StatTypeBuyDetailBaseForm form) : base(form) {
        }

        public StatTypeBuyDetailBaseAction() {
        }

        protected override StatTypeBuyDetailBaseForm CreateForm() {
            return GamlReader.LoadForm<StatTypeBuyDetailBaseForm>("Stat/StatTypeBuyDetailBase.gaml");
        }

		public override void Initialize() {
			// These flags are assigned ahead of base.Initialize, so they are already set when the
			// base setup runs.
			CsShowIndex = true;
            CsShowDetail = true;
			base.Initialize(); // 请保留

            // Only the exact value "G" or a missing key gives the goods title; for example, "J"
            // gives the supplier title.
            Form.Title = PageParams.GetValue<string>("inputType", "G") == "G" ? "商品采购统计明细表" : "供货商采购统计明细表";
            Form.lblReport.Text = PageParams.GetValue<string>("inputType", "G") == "G" ? "商品采购统计明细表" : "供货商采购统计明细表";
            Form.tReport.ReportName = PageParams.GetValue<string>("inputType", "G") == "G" ? "商品采购统计明细表" : "供货商采购统计明细表";
            // For a start of A and an end of B, the label reads "(A至B)".
            Form.lblDate.Text = "(" + PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate") + ")";
            // When LIMIT_CHECKCOSTPRICE is false, each listed price and amount column displays
            // "****" instead of its value.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["taxge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["nprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntaxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ntaxge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType; 
            Form.grid.Columns["pretotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["npretotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["discountge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["ndiscountge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["customassist"].IsVisible = PageParams.GetValue<string>("inputType", "G") == "G"; //主商品还是供货商
        }

        public override bool ExportLimit() {
            // The permission checked follows the same mode test as the title, so goods and
            // supplier exports are gated separately.
            return PageParams.GetValue<string>("inputType", "G") == "G" ? Limit.LIMIT_GOODS_BUY_STAT_EXPORT : Limit.LIMIT_SUPPLY_BUY_STAT_EXPORT;
        }

        public override bool PrintLimit() {
            return PageParams.GetValue<string>("inputType", "G") == "G" ? Limit.LIMIT_GOODS_BUY_STAT_PRINT : Limit.LIMIT_SUPPLY_BUY_STAT_PRINT;
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e) {
            IHashObject row = ((DataGrid)sender).GetRowData(e.RowIndex);
            // A missing redword counts as 0. A value of 1 colours the row text blue, 2 colours it
            // red, and any other value keeps the default colour.
            int marker = row.GetValue<int>("redword", 0);
            if (marker == 1) {
                e.TextColor = "#0000ff";
            }
            if (marker == 2) {
                e.TextColor = "#ff0000";
            }
        }

        public void doBillType(object sender, EventArgs e) {
            IHashObject data = Form.SaveData(); // 当前表单数据
            string str_billType = string.Empty;
            string str_Name = string.Empty;
            string chvSelectBillType = data.GetValue<string>("billType");
            //采购
            str_billType = "34,6";
            str_Name = "采购入库单,采购退货单";
            if ((bool)ServerContext["isnot2s"]) {
                str_billType = "34,6,161,145";
                str_Name = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            }
            // This check runs before the invoice types are appended. An empty selection therefore
            // defaults to the purchase names only, for example "采购入库单,采购退货单" when isnot2s is
            // false.
            if (chvSelectBillType == "") {
                chvSelectBillType = str_Name;
            }
            // This appends three codes and three names together, which keeps both lists the same
            // length.
            if (SysData.IsInvoice) {
                str_billType += ",400,401,404";
                str_Name += ",暂估入库单,暂估退货单,采购暂估开票";
            }
            PageAction popupAct = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));
            popupAct.PageParams.Add("selectBillType", chvSelectBillType);
            popupAct.PageParams.Add("billType", str_billType);
            popupAct.PageParams.Add("billName", str_Name);
            popupAct.ExecuteModal();
            // On Ok, the popup's billType is stored in the form's billType field and passed as
            // chvBilltype to refresh the grid pager.
            popupAct.Form.Ok += (Sso, Eso) =>
            {
                IHashObject FormData = popupAct.Form.PageParams;
                IHashObject proxyParams = new HashObject();
                proxyParams["chvBilltype"] = FormData["billType"];
                Form.billType.Value = FormData["billType"];
                Form.grid.Pager.Refresh(proxyParams); // 刷新表格
            };
        }

        public void doShowBill(object sender, EventArgs e) {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doLoading(object sender, EventArgs e) {
            int config = 0;

            // "J" gives ConfigID 1. Any other value gives 2, and in that case the ptypeid column's
            // display fields are narrowed when AllowXiWa is off.
            if (PageParams["inputType"].ToString() == "J") {
                config += 1;
            }
            else {
                if (!Form.grid.AllowXiWa)
                {
                    ((XWBaseInfoColumn)(object)Form.grid.Columns["ptypeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
                }
                config += 2;
            }
            Form.grid.ConfigID = config;
        }

        protected override void SetContrlVisbileBySystem() {
            base.SetContrlVisbileBySystem();
            // This runs after the base visibility rules and hides assistantfullname whenever
            // multi-unit display is off.
            if (this.isShowMulUnit == false) {
                Form.grid.FindColumn("assistantfullname").IsVisible = false;
            }
        }
    }
}
