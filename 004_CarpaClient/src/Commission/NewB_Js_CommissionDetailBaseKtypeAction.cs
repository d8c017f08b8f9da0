/*
 * Shows a paged consignment stock detail report whose mode comes from the page parameter type. The
 * values "WK" and "SK" decide the title, the visible columns, the grid configuration and which
 * price columns are masked. Export and print permissions are chosen per type from four known
 * codes, and any other code is allowed. Other handlers open the bill behind the selected row, sort
 * the grid by a chosen field, and show row tooltips.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Commission.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Commission {
    public class NewB_Js_CommissionDetailBaseKtypeAction : ReportBasePager<NewB_Js_CommissionDetailBaseKtypeForm, NewB_Js_CommissionDetailBaseKtypeServiceProxy> {


        public override void Initialize() {


            // CsShowIndex is set before base.Initialize, so the base setup already sees it.
            CsShowIndex = true;
            base.Initialize();

            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // A missing type becomes an empty string. It then gets the non-WK titles and hidden
            // cost columns, but none of the SK-only masking below.
            string msg = Convert.ToString(base.PageParams.GetValue<string>("type", string.Empty));

            Form.Title = msg == "WK" ? "委托库存明细查询" : "受托库存明细查询";
            Form.lbltitle.Text = msg == "WK" ? "委托库存明细查询" : "受托库存明细查询";
            this.Form.tReport.ReportName = msg == "WK" ? "委托库存明细查询" : "受托库存明细查询";
            this.Form.lblData.Text = base.PageParams.GetValue<string>("startdate") + "至" + base.PageParams.GetValue<string>("enddate");
            this.Form.costTotal.IsVisible = msg == "WK" ? true : false;
            this.Form.costTotal100.IsVisible = msg == "WK" ? true : false;
            // Cost and margin columns appear only for WK. When shown, they are masked unless the
            // cost-price permission is set.
            Form.grid.Columns["costprice"].IsVisible = msg == "WK" ? true : false;
            Form.grid.Columns["costtotal"].IsVisible = msg == "WK" ? true : false;
            Form.grid.Columns["maoli"].IsVisible = msg == "WK" ? true : false;
            Form.grid.Columns["maolilu"].IsVisible = msg == "WK" ? true : false;
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // Sale-side price and total columns are masked only for SK without the cost-price
            // permission. For example, WK without the permission masks costprice but leaves
            // jsprice visible.
            Form.grid.Columns["jsprice"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["taxprice"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["total"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["taxge"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["taxtotal"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["nprice"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["ntaxprice"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["ntotal"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            Form.grid.Columns["ntaxtotal"].ReplaceText = (msg == "SK" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            // The second-quantity label and field follow the double-unit user setting.
            Form.NqtyLbl.IsVisible = UserConfig.DoubleUnit;
            Form.Nqty.IsVisible = UserConfig.DoubleUnit;
        }

        public override bool ExportLimit() {
            string kind = base.PageParams.GetValue<string>("type", "");
            // Besides WK and SK, the codes WB and SB map to their own permissions. Any other
            // value, including an empty one, returns true.
            if (kind == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            else if (kind == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            else if (kind == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            else if (kind == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            else
                return true;
        }

        public override bool PrintLimit() {
            string kind = base.PageParams.GetValue<string>("type", "");
            if (kind == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            else if (kind == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            else if (kind == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            else if (kind == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            else
                return true;
        }

        public void doShowBill(object sender, EventArgs e) {
            EShowBillModel model = EShowBillModel.AuditBill;
            ShowBillTraveler traveler = new ShowBillTraveler(model);
            // The selected row's bill is opened from the grid in audit mode.
            traveler.ShowBill(Form.grid, 0);
        }

        public void doOrder(object sender, EventArgs e) {
            // The display names, their indexes and the orderID field names line up by position.
            // For example, index 3 pairs the product-code option with pusercode. The order value
            // "1" is passed to the sort helper along with the hint text.
            string str = "按日期排序,按单据编号排序,按经手人,按商品编号,按商品名称,按数量,按制单人,按单据类型,按仓库编号";
              string strID = "0,1,2,3,4,5,6,7,8";
              string orderID = "billdate,billcode,etypeid,pusercode,pfullname,qty,checke,billtype,ktypeid,";
              string msg = "选中即按升序排列（缺省按降序排列）";
              string order = "1";
              SortNormalTraveler nta = new SortNormalTraveler(str, orderID, strID, msg, order);
              nta.Sort(Form.grid);
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            SetTipDetailTraveler st = new SetTipDetailTraveler();
            st.Set(sender, e);
        }
        
        public void doFormLoading(object sender, EventArgs e) {
            string type = PageParams["type"].ToString();
            int cfgid = 0;
            // Any type other than WK or SK keeps configuration 0, the same as WK.
            switch (type) {
                case "WK": cfgid = 0;break;
                case "SK": cfgid = 1;break;    
            }
            Form.grid.ConfigID = cfgid;
        }

        #region 构造函数
        public NewB_Js_CommissionDetailBaseKtypeAction(NewB_Js_CommissionDetailBaseKtypeForm form) : base(form) { }
        public NewB_Js_CommissionDetailBaseKtypeAction() : base() { }
        #endregion

        protected override NewB_Js_CommissionDetailBaseKtypeForm CreateForm() {
            return GamlReader.LoadForm<NewB_Js_CommissionDetailBaseKtypeForm>("Commission/NewB_Js_CommissionDetailBaseKtype.gaml");
        }

    }
}
