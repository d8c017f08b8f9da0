// written after BuyBillAction's, SaleOrderBillAction's and CombinationSaleBillAction's handlers of the same names: the keys and head handlers the ask-price, return, appraisal and consignment bills wire
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region 快捷键

        private bool IsUsable(string name)
        {
            IControl control = Pack.Form.FindControl<IControl>(name);
            return control != null && control.IsVisible && control.IsEnabled;
        }

        /// <summary>快捷键：存草稿</summary>
        public void doSaveDraft(object sender, EventArgs e)
        {
            Button draft = Pack.Form.FindControl<Button>("VaildataDraft");
            if (draft != null && draft.IsEnabled)
                draft.DoClick();
        }

        /// <summary>快捷键：即时库存</summary>
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            MenuItem item = Pack.Form.FindControl<MenuItem>("StockQtyInTime");
            if (item != null && item.IsVisible)
                doStockQtyInTime(item, e);
        }

        /// <summary>快捷键：库存分布</summary>
        public void doKcfb(object sender, EventArgs e)
        {
            if (IsUsable("StockDistribute"))
                doStockDistribute(sender, e);
        }

        /// <summary>快捷键：条码核对(对照码)</summary>
        public void doTmhd(object sender, EventArgs e)
        {
            if (IsUsable("contrastMenu"))
                DoContrastClick(sender, e);
        }

        /// <summary>快捷键：历史销售情况</summary>
        public void doLsxsqk(object sender, EventArgs e)
        {
            if (IsUsable("HisSaleInof") && Pack.BillAssistant.IsVisible)
                doShowHisSaleInfo(sender, e);
        }

        /// <summary>快捷键：价格调整</summary>
        public void doJgtz(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(ServerContext["priceadjust"]) && IsUsable("PriceAdjust"))
                doPriceAdjust(sender, e);
        }

        // 本单毛利 does nothing on a goods bill, as on every bill that states the key (BuyBillAction's,
        // SaleOrderBillAction's and AllotBillAction's doBdMl).
        public void doBdMl(object sender, EventArgs e)
        {
        }

        #endregion

        #region 表头

        /// <summary>
        /// 往来单位选择器选中 (SaleBillAction's and CombinationSaleBillAction's handler of the same
        /// name): a customer that forbids price changes reprices the grid at the bill's price level;
        /// then the receivable and payable totals.
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BKTypeSelector selector = (sender as XWSelectorEdit).Selector as BKTypeSelector;
            IHashObject result = selector == null ? null : selector.SelectedData as IHashObject;
            if (result != null && result.GetValue<bool>("cannotmodifyprice", false))
            {
                IList goods = Pack.Grid.SaveData();
                if (goods != null && goods.Count > 0 && Pack.PriceType != null && Pack.PriceType.Value != null)
                    Service.GetPrice(goods, AppBillUtils.PriceType(Convert.ToInt32(Pack.PriceType.Value)), datasource => Pack.Grid.DataSource = datasource);
            }
            GetYsYfTotal();
        }

        /// <summary>
        /// 退货单的仓库改变 (CombinationSaleBackBillAction's doSaleBackKtypeChange): a new bill code
        /// where the code follows the warehouse (the bill's own GetKtypeInfo), then the rows'
        /// warehouse, cargo space, stock and prices.
        /// </summary>
        protected void BackKtypeChange(object sender, EventArgs e, Action<string, int, string, WebServiceSucceedEventHandler<IHashObject>> getKtypeInfo)
        {
            SelectorEdit edit = (SelectorEdit)sender;
            string ktypeid = Convert.ToString(edit.Value);
            getKtypeInfo(ktypeid, (int)Pack.BillType, "仓库编号", re =>
            {
                if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode(ktypeid);
                HiddenField info = Pack.Form.FindControl<HiddenField>("ktypeinfo");
                if (info != null) info.Value = re["baseinfo"];
            });
            ChangeGridKtype(edit);
            if (!UserConfig.mngcargospace) doChangeCargoSpace(edit);
            doChangeAccountQty(edit);
            RefreshPriceAfterHeadSelected(edit, e);
        }

        /// <summary>
        /// 打印前: printing stops where the bill type's print right is missing (SetPrintAllow's rule).
        /// </summary>
        public void doReportBeforeExecute(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
        }

        #endregion

        #region 导入

        /// <summary>
        /// 引入单据 (WtBackBillAction's doImportBill, BuyBillAction's list of source bill types): the rows chosen in the bill-row picker are
        /// laid over a new row's defaults and appended to the details.
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            IList details = (IList)bill["details"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = details.Count;
            action.PageParams["stypeid"] = HeadValue(Pack.Subsite);
            action.PageParams["btypeid"] = HeadValue(Pack.Btype);
            action.PageParams["ktypeid"] = HeadValue(Pack.stockEdit);
            action.ExecuteModal();
            action.Form.Ok += delegate { AppendPickedRows(bill, action.Form.SaveData()); };
        }

        /// <summary>
        /// The rows a bill-row picker returns (SelectedItems, their bills in SelectedItems1) are
        /// laid over a new row's defaults and appended to the bill's details.
        /// </summary>
        protected void AppendPickedRows(IHashObject bill, IHashObject result)
        {
            IList details = (IList)bill["details"];
            foreach (IHashObject head in (IList)result["SelectedItems1"] ?? new ArrayList())
            {
                bill["explain"] = head.GetValue<string>("explain", "");
                AllowCurrenyTrac(head);
            }
            foreach (IHashObject selected in (IList)result["SelectedItems"])
            {
                HashObject row = new HashObject();
                _initDetailData(row);
                new StatUtils().doImportBillRowData(selected).CopyTo(row, true);
                GridCalcRunner.CurrencyChange(row);
                GridCalcRunner.SetAssistantUnit(row);
                if (!Limit.LIMIT_CHECKCOSTPRICE && !result.GetValue<bool>("noprice", false))
                    row["nocostlimit"] = true;
                details.Add(row);
            }
            bill["details"] = details;
            Pack.Form.DataSource = bill;
        }

        /// <summary>
        /// 导入 (BuyBackBillAction's and SaleOrderBillAction's doImport): the rows typed into the
        /// bill's import template are read back at the bill's price type and appended to the grid.
        /// </summary>
        protected void ImportTemplateRows(string template)
        {
            IHashObject data = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("ktypeid")), "请选择仓库！");
            string billtype = ((int)Pack.BillType).ToString();
            Service.DeleteImportInfo(UserInfo.UserID, billtype);
            HashObject param = new HashObject();
            param.Add(ConfigKeyData.UserID, UserInfo.UserID + "я" + billtype + "#" + data.GetValue<string>("stypeid"));
            param.Add("billtype", billtype);
            ImportUtils.SendConfigData(template, ImportUtils.Add(param));
            string pricetype = Pack.PriceType == null || Pack.PriceType.Value == null ? string.Empty : AppBillUtils.PriceType(Convert.ToInt32(Pack.PriceType.Value));
            IList imported = Service.ShowImportInfoByPrices(UserInfo.UserID, billtype, HeadValue(Pack.Subsite), pricetype);
            if (imported.Count == 0) return;
            IList rows = Pack.Grid.SaveData();
            foreach (IHashObject item in imported)
            {
                item["pricesource"] = "来自单据信息导入";
                IHashObject row = ToRowData(item);
                row["qty"] = item["qty"];
                GridCalcRunner.QtyChange(row);
                if (item.GetValue<decimal>("strprice", 0) != 0)
                {
                    row["curmsaleprice"] = item.GetValue<decimal>("strprice", 0);
                    GridCalcRunner.CurmSalePriceChange(row);
                }
                rows.Add(row);
            }
            Pack.Grid.DataSource = rows;
            Service.DeleteImportInfo(UserInfo.UserID, billtype);
        }

        /// <summary>
        /// 期初单据导入 (BuyBillAction's ImportData): an activated account set sends the bill's
        /// import template.
        /// </summary>
        protected void SendImportTemplate(bool accountActive, string template)
        {
            UIUtils.CheckError(!accountActive, "您的账套没有被激活，不允许导入数据，请确认后重试！");
            HashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            ImportUtils.SendConfigData(template, ImportUtils.Add(param));
        }

        #endregion

        #region 载入与辅助

        /// <summary>
        /// 载入订单 (BuyBillAction's doLoadOrder): the orders of orderBillType chosen in the order
        /// picker come back through the bill's own LoadOrderBill; their rows are appended and the
        /// first order's unit, comment and currency head the bill.
        /// </summary>
        protected void LoadOrders(string orderBillType, Action<IList, WebServiceSucceedEventHandler<IList>> loadOrderBill)
        {
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            LoadOrderBillAction popup = ObjectFactory.Create<LoadOrderBillAction>(typeof(LoadOrderBillAction));
            foreach (string key in new[] { "dealbtypeid", "dealbname", "stypeid", "sfullname", "ktypeid", "kfullname" })
                popup.PageParams[key] = bill.GetValue<string>(key, "");
            popup.PageParams["billType"] = orderBillType;
            popup.PageParams["oldbilltype"] = (int)Pack.BillType;
            popup.ExecuteModal();
            popup.Form.Ok += delegate
            {
                loadOrderBill(popup.ReturnData, orders =>
                {
                    if (orders == null || orders.Count == 0) return;
                    IList rows = Pack.Grid.SaveData();
                    foreach (IHashObject order in orders)
                    {
                        AllowCurrenyTrac(order);
                        foreach (IHashObject row in order.GetValue<IList>("details"))
                            rows.Add(row);
                    }
                    IHashObject head = (IHashObject)Pack.Form.DataSource;
                    IHashObject first = (IHashObject)orders[0];
                    foreach (string key in new[] { "dealbtypeid", "dealbname", "btypeid", "bfullname", "comment", "cid", "rate" })
                        head[key] = first[key];
                    Pack.Form.DataSource = head;
                    Pack.Grid.DataSource = rows;
                    GetYsYfTotal();
                });
            };
        }

        /// <summary>
        /// 载入单据 (SaleOrderBillAction's doLoadOrder): a bill of this type chosen in the order
        /// list is loaded through the bill's own LoadOrderBill.
        /// </summary>
        protected void LoadOwnBill(Action<int, WebServiceSucceedEventHandler<IHashObject>> loadOrderBill)
        {
            SelectOrderBillAction action = ObjectFactory.Create<SelectOrderBillAction>(typeof(SelectOrderBillAction));
            action.PageParams["billType"] = (int)Pack.BillType;
            action.PageParams["stypeid"] = Pack.Subsite.Value;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value;
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                loadOrderBill(action.ReturnRowData.GetValue<int>("billnumberid"), loadBill =>
                {
                    UIUtils.CheckError(loadBill == null, "没有找到订单!");
                    doAccountQty(loadBill);
                    Pack.Form.DataSource = loadBill;
                });
            };
        }

        /// <summary>进价分析 (BuyBillAction's doBuyPriceAnalysis) of the selected row's product.</summary>
        public void doBuyPriceAnalysis(object sender, EventArgs e)
        {
            IHashObject row = SelectedGoodsRow;
            UIUtils.CheckError(row == null || row.GetValue<string>("typeid", "") == "", "没有选中商品！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.BuyPriceAnalysisAction));
            row.CopyTo(action.PageParams, true);
            action.PageParams["stypeid"] = Pack.Subsite.Value;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.ExecuteModal();
        }

        /// <summary>
        /// 多条码打印 (BuyBillAction's doMulBarPrint): the rows with a product, a barcode and a
        /// quantity of at least 0.5 go to the barcode print page, keyed "0", "1", ... in row order.
        /// </summary>
        public void doMulBarPrint(object sender, EventArgs e)
        {
            IHashObject bill = Pack.Form.SaveData().Clone();
            IList details = (IList)bill["details"];
            UIUtils.CheckError(details.Count == 0, "没有选择商品！");
            string[] fields = { "qty", "itemid", "itemname", "cargofullname", "goodsnumber", "kfullname", "producedate", "validdate" };
            string[] keys = { "qty", "itemid", "itemname", "cargofullnames", "goodsnumbers", "kfullnames", "producedates", "validdates" };
            IHashObject[] hashes = new IHashObject[fields.Length];
            for (int k = 0; k < fields.Length; k++) hashes[k] = new HashObject();
            var ptypeids = new System.Collections.Generic.List<string>();
            bool anyEntryCode = false;
            foreach (IHashObject row in details)
            {
                if (row.GetValue<string>("typeid", "") == "" || row.GetValue<string>("entrycode", "") == "") continue;
                anyEntryCode = true;
                if (row.GetValue<double>("qty", 0) < 0.5) continue;
                string index = ptypeids.Count.ToString();
                ptypeids.Add(row.GetValue<string>("typeid"));
                hashes[0][index] = row.GetValue<long>("qty", 1) == 0 ? 1 : row.GetValue<long>("qty", 1);
                for (int k = 1; k < fields.Length; k++) hashes[k][index] = row.GetValue<string>(fields[k], "");
            }
            UIUtils.CheckError(!anyEntryCode, "所选商品没有条码，不能打印！");
            UIUtils.CheckError(ptypeids.Count == 0, "没有数量四舍五入后大于或等于1且有条码的商品！");
            IHashObject param = new HashObject();
            for (int k = 0; k < keys.Length; k++) param[keys[k]] = hashes[k];
            param["billdate"] = Pack.BillDate.Value;
            param["ptypeid"] = string.Join(",", ptypeids.ToArray());
            param["frombill"] = "1";
            param["stypeid"] = bill.GetValue<string>("stypeid");
            param["sfullname"] = bill.GetValue<string>("sfullname");
            param["billtype"] = Pack.BillType;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.MultiBarcodePrintAction));
            action.Form.Width = 800;
            action.Form.Height = 600;
            new ActionFormEvent().doExecuteModal(action, param, Form);
        }

        /// <summary>
        /// 页面加载前 (PreSettlePayBillAction's doLoading): where the user config lists every
        /// unit (BtypeAll), the unit selectors do so.
        /// </summary>
        public void Form_Loading(object sender, EventArgs e)
        {
            if (!UserConfig.BtypeAll) return;
            Pack.Btype.TypeName = "btype";
            if (Pack.Denominated != null) Pack.Denominated.TypeName = "btype";
        }

        /// <summary>页面加载后: loading another bill is offered on an ordinary bill only (the services' isnormalbill).</summary>
        public void Form_Loaded(object sender, EventArgs e)
        {
            Button load = Pack.Form.FindControl<Button>("LoadBill");
            if (load != null) load.IsVisible = Convert.ToBoolean(ServerContext["isnormalbill"]);
        }

        /// <summary>商品导出: the bill's rows go to an Excel file (the grids' ExportXls).</summary>
        public void doPtypeExport(object sender, EventArgs e)
        {
            Pack.Grid.ExportXls();
        }

        /// <summary>
        /// 表体业务员 (SaleBillAction's doSalesManChange): clearing the cell clears the row's
        /// salesman code, name and id.
        /// </summary>
        public void doSalesManChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString())) return;
            DataGrid grid = ((Column)sender).OwningGrid;
            IHashObject row = grid.GetRowData(e.RowIndex);
            row["eusercode"] = "";
            row["efullname"] = "";
            row["etypeid"] = "";
            grid.ModifyRowData(e.RowIndex, row, true);
        }

        #endregion
    }
}
