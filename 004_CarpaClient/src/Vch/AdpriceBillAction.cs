// written after StChangePriceBillAction: the action that AdpriceBillForm wires and that stands in no file
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 调价单 (page ~/Vch/AdpriceBill.gaml)
    /// </summary>
    public class AdpriceBillAction : GoodsBillAction<AdpriceBillForm, AdpriceBillServiceProxy>
    {
        public AdpriceBillAction(AdpriceBillForm form)
            : base(form)
        {
        }

        public AdpriceBillAction()
        {
        }

        protected override AdpriceBillForm CreateForm()
        {
            return GamlReader.LoadForm<AdpriceBillForm>("Vch/AdpriceBill.gaml");
        }

        /// <summary>用户配置: the form's UserConfig field, which the form hands over before wiring its handlers.</summary>
        internal HiddenField UserConfig;

        /// <summary>
        /// 页面加载后: what the server's AdpriceBillService puts in the context for this page
        /// (全仓调价 only with goods-by-warehouse costing, 调价比例 read-only without the cost right,
        /// 批号 shown with batch costing) is applied to the check box and the columns.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            Form.ChkAllStock.IsVisible = Convert.ToBoolean(ServerContext["ChkAllStockVisible"]);
            Form.ChkAllStockExpain.IsVisible = Form.ChkAllStock.IsVisible;
            Column adrate = Form.Grid.FindColumn("adrate");
            if (adrate != null) adrate.IsReadOnly = Convert.ToBoolean(ServerContext["adratereadonly"]);
            Column goodsnumber = Form.Grid.FindColumn("goodsnumber");
            if (goodsnumber != null) goodsnumber.IsVisible = Convert.ToBoolean(ServerContext["goodsnumvisible"]);
        }

        /// <summary>全仓调价: the header warehouse gives way to all of the branch's warehouses ("00000" to LoadPrice) and the cost prices are read again.</summary>
        public void doChkAllStock(object sender, EventArgs e)
        {
            Form.Stock.IsEnabled = !Form.ChkAllStock.IsChecked;
            doGetNewCostPrice(sender, e);
            doDataChange(sender, e);
        }

        /// <summary>全仓调价说明: the explanation the view gives the button.</summary>
        public void doShowHelp(object sender, EventArgs e)
        {
            MessageBox.Show(Convert.ToString(((System.Windows.FrameworkElement)sender).ToolTip));
        }

        /// <summary>
        /// 调价类型改变: a cost adjustment ("0") needs no unit (CursorControl's save check), any
        /// other type needs the settlement unit and the partner.
        /// </summary>
        public void doAdpriceChange(object sender, EventArgs e)
        {
            bool needUnit = Convert.ToString(Form.AdPriceType.Value) != "0";
            Form.Btype.IsEnabled = needUnit;
            Form.Denominated.IsEnabled = needUnit;
            doDataChange(sender, e);
        }

        /// <summary>
        /// 取新成本价 (AdpriceBillService.LoadPrice, 随单据商品变化而动态加载商品成本价): each row's
        /// cost price and cost total before the adjustment, from its warehouse or, with 全仓调价,
        /// from all of the branch's warehouses.
        /// </summary>
        public void doGetNewCostPrice(object sender, EventArgs e)
        {
            if (Convert.ToString(Form.hdnGridReadOnly.Value) == "1") return;
            IList rows = Form.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = (IHashObject)rows[i];
                if (string.IsNullOrEmpty(row.GetValue<string>("typeid", ""))) continue;
                IHashObject param = new HashObject();
                param["typeid"] = row["typeid"];
                param["ktypeid"] = Form.ChkAllStock.IsChecked ? "00000" : row.GetValue<string>("ktypeid", Convert.ToString(Form.Stock.Value));
                param["stypeid"] = Form.Subsite.Value;
                param["qty"] = row["qty"];
                int index = i;
                Service.LoadPrice(param, price =>
                {
                    row["beforeprice"] = price["beforeprice"];
                    row["beforetotal"] = price["beforetotal"];
                    SetAdrate(row);
                    Form.Grid.ModifyRowData(index, row, false);
                });
            }
        }

        /// <summary>成本列: hidden without the cost right while the bill adjusts cost (调价类型 "0").</summary>
        public void doCurrNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (Convert.ToString(Form.AdPriceType.Value) == "0")
                doNoCostDisplayText(sender, e);
        }

        /// <summary>调价比例改变: the new price is the old price times the rate (%).</summary>
        public void doAdrateChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            if (row == null) return;
            row["price"] = row.GetValue<decimal>("beforeprice", 0) * row.GetValue<decimal>("adrate", 0) / 100m;
            GridCalcRunner.PriceChange(row);
            Form.Grid.ModifySelectedRowData(row);
        }

        /// <summary>调价差额改变: the new total is the old total plus the edited difference; the price and rate follow.</summary>
        public void dochangeTotal(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            if (row == null) return;
            row["total"] = row.GetValue<decimal>("beforetotal", 0) + row.GetValue<decimal>(((Column)sender).DataField, 0);
            GridCalcRunner.TotalChange(row);
            SetAdrate(row);
            Form.Grid.ModifySelectedRowData(row);
        }

        /// <summary>调价比例 = price / beforeprice × 100, to 4 places (ClientBillUtils' rule); none without a price.</summary>
        private static void SetAdrate(IHashObject row)
        {
            decimal before = row.GetValue<decimal>("beforeprice", 0);
            row["adrate"] = before == 0 || string.IsNullOrEmpty(row.GetValue<string>("price", "")) ? (object)null : System.Math.Round(row.GetValue<decimal>("price") / before * 100m, 4);
        }
    }
}
