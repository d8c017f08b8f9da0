/*
 * Runs a sales cost report page. It loads its layout from "Sale/SaleCostCx.gaml" and fills the
 * date, btypeid, etypeid and ktypeid filters from the incoming page parameters. When the
 * cost-price permission flag is off, it masks the cost, maoli and maolily columns with "****". Its
 * handlers open the condition input dialog, show the bill behind the grid, set row tooltips, and
 * open two detail popups. Each detail handler writes the current filters into the selected row and
 * copies that row into the popup's page parameters before opening it modally.
 */
using System;
using SelneFen.Sale;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale;
using CarpaServer.Sale.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Sale {

	/// <summary>
	/// 页面【SaleCostCx】的动作类
	/// </summary>
	public class SaleCostCxAction : ReportBasePager<SaleCostCxForm, SaleCostCxServiceProxy> {
        public SaleCostCxAction(SaleCostCxForm form) : base(form) {
        }

        public SaleCostCxAction() {
        }

        protected override SaleCostCxForm CreateForm() {
            return GamlReader.LoadForm<SaleCostCxForm>("Sale/SaleCostCx.gaml");
        }

		public override void Initialize() {
			base.Initialize(); // 请保留
            // The start and end dates go both into the hidden filter values, which are read back
            // later by doShowMx and doShowFyMx, and into the visible labels.
            Form.startdate.Value = PageParams["startdate"].ToString();
            Form.enddate.Value = PageParams["enddate"].ToString();
            Form.startdateLabel.Text = PageParams["startdate"].ToString();
            Form.enddateLabel.Text = PageParams["enddate"].ToString();
            Form.btypeid.Value = PageParams["btypeid"].ToString();
            Form.etypeid.Value = PageParams["etypeid"].ToString();
            Form.ktypeid.Value = PageParams["ktypeid"].ToString();
            // An empty ReplaceText leaves the real value showing, while "****" hides it; the same
            // rule is applied to each of the four columns below.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maolily"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // An empty sfullname makes the label show the default text "所辖分支机构"; otherwise the
            // given name is shown.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit() {
            return Limit.LIMIT_SALE_COST_ASSAY_EXPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_SALE_COST_ASSAY_PRINT;
        }

        // 相关条件设置窗口
        public void doInput(object sender, EventArgs e) {
            PageAction popupAct = ObjectFactory.Create<PageAction>(typeof(SaleCostCxInputAction)); // 创建界面对象
           
            popupAct.ExecuteModal(); // 打开模式窗口
        }

        public void doShowBill(object sender, EventArgs e) {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doShowMx(object sender, EventArgs e) {
            // With no row selected the handler returns without opening anything.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) {
                return;
            }
            PageAction popupAct = ObjectFactory.Create<PageAction>(typeof(SaleCostCxMxAction)); // 创建界面对象
            // The current filter values are added to the row object before it is copied, so the
            // popup receives both the row's own fields and the filters that produced it.
            row["startdate"] = Form.startdate.Value;
            row["enddate"] = Form.enddate.Value;
            row["btypeid"] = Form.btypeid.Value;
            row["etypeid"] = Form.etypeid.Value;
            row["ktypeid"] = Form.ktypeid.Value;
            // The popup receives the row's totalqty value under the key qtytype.
            row["qtytype"] = row["totalqty"];
            row["sfullname"] = Form.stype.Text;
            row.CopyTo(popupAct.PageParams);
            popupAct.ExecuteModal(); // 打开模式窗口
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowFyMx(object sender, EventArgs e) {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) {
                return;
            }
            // Unlike doShowMx, only the date range and branch label are added here; the btypeid,
            // etypeid and ktypeid filters are not passed on.
            PageAction popupAct = ObjectFactory.Create<PageAction>(typeof(SaleCostFyMxAction)); // 创建界面对象
            row["startdate"] = Form.startdate.Value;
            row["enddate"] = Form.enddate.Value;
            row["sfullname"] = Form.stype.Text;
            row.CopyTo(popupAct.PageParams);
            popupAct.ExecuteModal(); // 打开模式窗口
        }
    }
}
