/*
 * Runs a client-side goods bill form that moves stock from an out warehouse (row key ktypeid,
 * header StockOut) to an in warehouse (ktypeid2, header StockIn), each side with its own storage
 * location (outcargoid / incargoid). Rows reach the grid through item selection, importing other
 * bills, importing a server-side plan (doImport) or loading an apply bill (doLoadApplyBill), and
 * each path fills warehouses and locations before running GridCalcRunner recalculations. While
 * costSaleCheck is ticked, row price, msaleprice, tax and discount are forced to 0, 0, 0 and 1 and
 * recalculated, price cells refuse editing, and price and total are no longer required on save.
 * Header warehouse changes are pushed into every row by ChangeGridKtype. Many shortcut handlers
 * only forward to a form button or handler when that control is enabled or visible.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.Vch;
using CarpaClient.Common;
using Carpa.Net;
using CarpaServer.Stock.Proxy;
using System.Windows.Browser;
using System.Collections;
using CarpaClient.Plug;
using System.ComponentModel;
using CarpaClient.Utils;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using CarpaClient.ImportOCX;
using CarpaClient.Vch.PriceRules;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Form, Pack, Service, GridCalcRunner, isMulKtype and the do* handlers called here without a
    /// definition are inherited members.
    /// </summary>
    public class DeliveryBillAction : GoodsBillAction<DeliveryBillForm,DeliveryBillServiceProxy>, IDeliveryBillAction
    {
        public DeliveryBillAction(DeliveryBillForm form)
            : base(form)
        {
        }

        public DeliveryBillAction()
        {
        }

        protected override DeliveryBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DeliveryBillForm>("Stock/DeliveryBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            _doRefresh();
            // The sale price handler is built from the current Pack and GridCalcRunner, and only
            // after base.Initialize has run.
            this.PriceHandler = CarpaClient.Vch.PriceRules.SalePriceHandlerFacotry.Default.Create(this.Pack, this.GridCalcRunner);

            (Form.Grid.FindColumn("total") as Column).IsVisible = true;
        }
        public override void _doRefresh()
        {
            int IntBillCode;
            int.TryParse((Form.BillNumberId.Value ?? string.Empty).ToString(), out IntBillCode);

        }
        /// <summary>
        /// Row warehouse details are filled by FillKToTowGrid using the shared Pack.
        /// </summary>
        public override void _FillRowKinfo(IHashObject rowData)
        {
            FillKToTowGrid(Pack, rowData);
        }
        /// <summary>
        /// The base handler runs first. While cost-sale mode is on, edits to the price, msaleprice
        /// and total columns are cancelled, because those values are set to zero and recalculated
        /// by DataCalc, Modfiyprice and doQtyChangeCurr.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // IsChecked is a nullable bool, so comparing with true treats an indeterminate box as
            // unticked.
            if (Form.costSaleCheck.IsChecked == true)
            {
                if (((e.Column.DataField).CheckExists("price,msaleprice,total")))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Defaults for a blank detail row. doImportBill and doImport also combine these defaults
        /// with each imported item. Tax falls back to 0 and discount to 1 when the Pack has no
        /// value, so a new row starts untaxed and undiscounted.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            base._initDetailData(data);
            data["tax"] = Pack.Tax == null ? 0 : this.Pack.Tax.Value;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
            data["discountprice"] = 0;
            data["discount"] = Pack.Discount == null ? 1 : this.Pack.Discount.Value;
        }
        /// <summary>
        /// Enables or disables the header controls and the grid from the hidden read-only flag.
        /// </summary>
        public override void _refreshUI()
        {
            string strGridReadOnly = Form.hdnGridReadOnly.Value.ToString();
            // readOnlyValue is true when the hidden field holds anything other than "1", meaning
            // editing is allowed. With "1" the header controls are disabled, the grid becomes
            // read-only, btnClose and auditBill appear, and LoadApplyBill is hidden.
            bool readOnlyValue = strGridReadOnly != "1";
            this.BatchEnabled(new IControl[] { Form.PriceType, Form.BillDate, Form.BillCode, Form.Employee,
            Form.Department, Form.StockOut, Form.StockIn, Form.Explain, Form.Comment,
            Form.ShowHeadDetail, Form.UserCodeOrFullName, Form.QueryFilter, Form.QueryPtype, Form.btnSendMessage,
            Form.LoadAuditBill, Form.LoadDraft, Form.VaildataDraft, Form.VaildataSave, Form.ImportBill, Form.Subsite, Form.entryCode, Form.warehouseoutday, Form.linkAddr, Form.linkMan, Form.linkTel, Form.IsNeedTransport, Form.costSaleCheck }, readOnlyValue);
            // The query button appears only for a saved bill: a BillNumberId that is not an int,
            // or is null, becomes -1 through the as/?? pair and hides the button, as does a
            // missing limit flag.
            Form.btnQueryBill.IsVisible = (Form.BillNumberId.Value as int? ?? -1) != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            Form.btnClose.IsEnabled = !readOnlyValue;
            Form.Grid.IsReadOnly = !readOnlyValue;
            Form.auditBill.IsVisible = !readOnlyValue;
            Form.LoadApplyBill.IsVisible = readOnlyValue;
            _doRefresh();
        }
        protected override void doSetRelaceText(IHashObject iHashObject)
        {
            base.doSetRelaceText(iHashObject);

            if (iHashObject.GetValue<bool>("nocostlimit"))
            {
                DataGrid grid = this.Pack.Grid;
            }
        }
        #region 保存时做验证
        /// <summary>
        /// The &amp;&amp; short-circuits, so the per-row checks run only after the base checks
        /// pass.
        /// </summary>
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        /// <summary>
        /// Walks the detail rows in order and stops at the first rule that fails. It raises an
        /// alert naming the 1-based row and then moves focus to the offending cell. The checks run
        /// in this order: quantity, price, total, unit rate, and same warehouse on both sides.
        /// </summary>
        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail row = data.details[i];  

                string errorMessage = "第{0}行商品没有填写{1}！";
                // __rowIndex is zero-based, so the first row (index 0) is reported as row 1.
                if (UIUtils.CheckAlert(row.qty.HasValue == false, string.Format(errorMessage, row.__rowIndex + 1, "数量")))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, row.__rowIndex);

                /**门店配送的价格根据参数“门店配送明细价格为调价”来判断是否必录 */
                if (UIUtils.CheckAlert(Form.costSaleCheck.IsChecked == false && row.price.HasValue == false, string.Format(errorMessage, row.__rowIndex + 1, "配送价格")))
                    return CursorControl.FocusColumn(Form.Grid, "msaleprice", row.__rowIndex);

                /**门店配送的金额根据参数“门店配送明细价格为调价”来判断是否必录 */
                if (UIUtils.CheckAlert(Form.costSaleCheck.IsChecked == false && row.total.HasValue == false, string.Format(errorMessage, row.__rowIndex + 1, "金额")))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, row.__rowIndex);


                // A true result from the unit-rate check sends focus to the unit-rate column of
                // that row.
                if (ClientBillUtils.CheckGridNunitRate(row, 0))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, row.__rowIndex);



                // The two warehouses must differ only when the bill uses per-row warehouses
                // (isMulKtype). Otherwise rows are not compared here.
                if (UIUtils.CheckAlert(isMulKtype && row.ktypeid == row.ktypeid2, string.Format("第{0}行商品出库仓库和要货仓库相同！", row.__rowIndex + 1)))
                    return CursorControl.FocusColumn(Form.Grid, "ktypeid", row.__rowIndex);

            }
            // Reached only when every row passes every check. An empty details list passes.
            return true;
        }
        #endregion
        #region 代码块

        /// <summary>
        /// 当页面选择商品并回传商品信息之后
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // Order matters here. The base fill and ComputePtypePrice set the row's prices first,
            // then ModfiyCostPrice and Modfiyprice may overwrite them. Moving the zeroing step
            // earlier would let the computed price survive in cost-sale mode.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
            ModfiyCostPrice(rowData, selectedData);

            Modfiyprice(rowData, selectedData);
        }

        /// <summary>
        /// In cost-sale mode, the freshly selected item's price and msaleprice are reset to 0.
        /// Unlike DataCalc, no PriceChange recalculation follows.
        /// </summary>
        private void Modfiyprice(IHashObject data, IHashObject selectedData)
        {
            if (this.Pack.costSaleCheck.IsChecked == false)
                return;

            data["price"] = 0;
            data["msaleprice"] = 0;
        }

        private void ModfiyCostPrice(IHashObject data, IHashObject selectedData)
        {
            // The computed cost price is kept only when SysData.Costing equals 3. Any other value
            // clears it to null.
            if (SysData.Costing == 3)
                return;
            data["costprice"] = null;
        }
        #endregion

        #region 自定义

        /// <summary>
        /// Print information for the stock side is fetched directly from the service.
        /// </summary>
        public override IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return Service.GetStockPrintInfo(stockIn);

        }
        
        #endregion

        #region 快速按钮事件

        /// <summary>
        ///导入分店单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // The import works on a clone of the form data. The merged result replaces the form's
            // data only inside the Ok handler below.
            IHashObject bill = this.Form.SaveData().Clone();
            IList billDetails = bill["details"] as IList;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
            // These bill-type values, the current row count, the branch and the issale flag are
            // passed unchanged to the import page.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = this.Form.Subsite.Value;
            action.PageParams["issale"] = "2";
            action.ExecuteModal();
            // All merging happens in the Ok handler. Nothing changes on the form if the dialog is
            // dismissed another way.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Header warehouse ids and names are cleared on the copy. They are later refilled
                // from the StockOut header by ChangeGridKtype.
                bill["ktypeidin"] = null;
                bill["kfullnamein"] = null;
                bill["ktypeidout"] = null;
                bill["kfullnameout"] = null;
                if (!isMulKtype)
                {
                    //销售开关为多仓库则不让清楚数量，反之清楚账面数量
                    new CarpaClient.QP.Stat.StatUtils().ClearAccountQty(billDetails);
                }
                IHashObject result = action.Form.SaveData();
                IList selectItems = result["SelectedItems1"] as IList;
                // Each item overwrites bill["explain"], so the last selected item wins. For
                // example, items with explain "A" and then "B" leave "B".
                for (int i = 0, j = selectItems.Count; i < j; i++)
                {
                    IHashObject item1 = selectItems[i] as HashObject;
                    bill["explain"] = item1["explain"];
                    AllowCurrenyTrac(item1);
                }
                IList selectedItems = result["SelectedItems"] as IList;
                for (int i = 0, j = selectedItems.Count; i < j; i++)
                {
                    IHashObject item = selectedItems[i] as HashObject;

                    #region 导入多出的数据
                    // Each imported row is first normalised by StatUtils and then combined with a
                    // fresh default row from _initDetailData. This gives it the same base keys as
                    // a hand-entered row.
                    item = new CarpaClient.QP.Stat.StatUtils().doImportBillRowData(item);
                    HashObject baseRow = new HashObject();
                    this._initDetailData(baseRow);

                    IHashObject rowData = StringHelper.CombineHash(baseRow, item);
                    rowData["serialsel"] = rowData["serial"] ?? "";

                    // In cost-sale mode, imported rows get the same zero price, zero tax and
                    // discount 1 treatment as DataCalc, followed by a price recalculation.
                    if (this.Pack.costSaleCheck.IsChecked == true)
                    {
                        rowData["price"] = 0;
                        rowData["msaleprice"] = 0;
                        rowData["tax"] = 0;
                        rowData["discount"] = 1;

                        this.GridCalcRunner.PriceChange(rowData);
                    }
                    GridCalcRunner.CurrencyChange(rowData);
                    GridCalcRunner.SetAssistantUnit(rowData);
                    // Builds the unit conversion text. For example, munit "box", munitrate 12.5000
                    // and unit "pcs" give "1 box = 12.5 pcs", because the format drops trailing
                    // zeros. A missing rate shows as 1.
                    rowData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", rowData.GetValue<string>("munit", ""), rowData.GetValue<decimal>("munitrate", 1).ToString("0.########"), rowData.GetValue<string>("unit", ""));

                    // Rows are flagged nocostlimit when Limit.LIMIT_CHECKCOSTPRICE is false and
                    // the dialog result does not carry noprice = true.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !result.GetValue<bool>("noprice", false))
                    {
                        rowData["nocostlimit"] = true;
                    }
                    #endregion
                    // Imported rows are appended after the rows already on the bill.
                    billDetails.Add(rowData);
                }

                /**
                 * 如果单据没有多仓库的适应，则清除所有的仓库ID和名称
                 **/
                if (!this.Pack._IfUseMulKtype)
                {
                    // Applies to every row, including rows that existed before the import. Only
                    // keys already present are nulled, so no new keys are added to a row.
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        IHashObject detailItem = (IHashObject)billDetails[i];
                        if (detailItem.ContainsKey("ktypeid")) detailItem["ktypeid"] = null;
                        if (detailItem.ContainsKey("kfullname")) detailItem["kfullname"] = null;
                        if (detailItem.ContainsKey("ktypeid2")) detailItem["ktypeid2"] = null;
                        if (detailItem.ContainsKey("kfullname2")) detailItem["kfullname2"] = null;
                        if (detailItem.ContainsKey("outcargoid")) detailItem["outcargoid"] = null;
                        if (detailItem.ContainsKey("incargoid")) detailItem["incargoid"] = null;
                        if (detailItem.ContainsKey("cargofullnameout")) detailItem["cargofullnameout"] = null;
                        if (detailItem.ContainsKey("cargofullnamein")) detailItem["cargofullnamein"] = null;
                        if (detailItem.ContainsKey("cargoid")) detailItem["cargoid"] = null;
                        if (detailItem.ContainsKey("cargofullname")) detailItem["cargofullname"] = null;   
                    }
                }

                bill["details"] = billDetails;

                // Replaces the form data with the merged copy. The steps that follow refill row
                // warehouses and locations, check the bill code, and refresh quantities and
                // prices.
                this.Form.DataSource = bill;
                this.ChangeGridKtype(Form.StockOut);//添加出入库赋值默认货位
                // The service answers asynchronously whether the bill code must be fetched again.
                // A new code is requested only when it says yes.
                Service.IfReGetBillCode((int)(this.Pack.BillType), "仓库编号",
                    reget =>
                    {
                        if (reget) ButtonClickRunner.doGetNewBillCode("GET");
                    });
                this.ChangeGridKtype(Form.StockOut);//添加出入库赋值默认货位
                doChangeAccountQty(Form.StockOut);
                RefreshPrice(this.Form.Grid);
                // Marks the form as changed so the imported rows count as unsaved edits.
                this._modified = true;
            };
        }
        /// <summary>
        /// 利润分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnExplain(object sender, EventArgs e)
        {
            new StatUtils().doBtnExplain();
        }        
        /// <summary>
        /// 批价目表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPjtm(object sender, EventArgs e)
        {
   
        }
        /// <summary>
        /// 批量审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAuditBill(object sender, EventArgs e)
        {
            // The audit shortcut clicks the save-validation button only when that button is both
            // enabled and visible.
            if (this.Form.VaildataSave.IsEnabled && this.Form.VaildataSave.IsVisible)
            {

                this.Form.VaildataSave.DoClick();
                
            }
        }
        /// <summary>
        /// 条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmdh(object sender, EventArgs e)
        {
  
        }
        /// <summary>
        /// 商品要货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridFocus(object sender, EventArgs e)
        {
            this.Form.Grid.Focus();
        }        
        /// <summary>
        /// F8保存草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSaveDraft(object sender, EventArgs e)
        {
            // The draft shortcut checks only that VaildataDraft is enabled, not that it is
            // visible.
            if (this.Form.VaildataDraft.IsEnabled)
            {
                this.Form.VaildataDraft.DoClick();
            }
        }
        /// <summary>
        /// 配送结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSsFocus(object sender, EventArgs e)
        {
        }        
        /// <summary>
        /// 库存要货情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Stock quantity details open only when the StockQtyInTime control is visible.
            if (this.Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }
        }

        /// <summary>
        /// 加载草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (this.Form.LoadDraft.IsVisible)
            {
                this.Form.LoadDraft.DoClick();
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSendMsg(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 不等面料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBdMl(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 缴管存取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgck(object sender, EventArgs e)
        {
        }        
        /// <summary>
        /// 响应式订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXyed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 缴管通知单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgtz(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 批价详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPjxq(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 条码回单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmhd(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 库存负倍
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKcfb(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmdy(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 销售详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXxxx(object sender, EventArgs e)
        {
            // The head-detail view opens only when its button is both visible and enabled.
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }
        /// <summary>
        /// 进价分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJjfx(object sender, System.EventArgs e)
        {

        }        
        public void doXnkcxj(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 历史消售情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsxsqk(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 零售报价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsbj(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// 门店库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKlFocus(object sender, System.EventArgs e)
        {
        }                
        /// <summary>
        /// F5选择价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelPrice(object sender, EventArgs e)
        {
            if (this.Form.PriceType.IsVisible && this.Form.PriceType.IsEnabled)
            {
                this.Form.PriceType.Focus();
            }
        }
        /// <summary>
        /// F6导入单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDrdjmx(object sender, EventArgs e)
        {
            // The F6 import runs only when the ImportBill button is visible and enabled. It then
            // goes through the same doImportBill path as the button.
            if ((this.Form.ImportBill.IsVisible && this.Form.ImportBill.IsEnabled))
            {
                doImportBill(sender, e);
            }
        }
        /// <summary>
        /// 清除关联单据
        /// </summary>
        /// <param name="newData"></param>
        /// <param name="fullData"></param>
        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            // The base clearing runs first. The links to the source bill are dropped only when
            // both objects exist and their typeid values differ. For example, changing from "001"
            // to "002" nulls frombillnumberid and frombillid, while two missing typeids compare as
            // equal empty strings and keep the links.
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null)
                return;
            if (newData.GetValue<string>("typeid", string.Empty) == fullData.GetValue<string>("typeid", string.Empty))
                return;
            fullData["frombillnumberid"] = null;
            fullData["frombillid"] = null;
        }
        /// <summary>
        /// 成本开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCostSaleChange(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // PriceAdjust is enabled only while the cost-sale box is exactly false. A null state
            // disables it as well.
            this.Form.PriceAdjust.IsEnabled = Form.costSaleCheck.IsChecked == false;
            

            // Unticking the box stops here, after PriceAdjust is re-enabled. Prices already zeroed
            // in the rows are not restored.
            if (cb.IsChecked == false)
                return;
            // A null grid result becomes an empty list, so the row loop below is skipped when the
            // grid has no rows.
            IList data = Pack.Grid.SaveData();
            if (data == null)
            {
                data = new ArrayList();
            }
            if (data.Count > 0)
            {
                // The loop walks the grid by RecordCount and skips null rows. Each remaining row
                // is recalculated by DataCalc and written back so the grid shows the new values.
                for (int i = 0; i < Pack.Grid.RecordCount; i++)
                {
                    if (Pack.Grid.GetRowData(i) == null)
                        continue;

                    DataCalc(Pack.Grid.GetRowData(i));

                    Pack.Grid.ModifyRowData(i, Pack.Grid.GetRowData(i), true);
                    
                }
                SummaryCheckLimit(Pack.Grid);
            }
        }

        private void SummaryCheckLimit(DataGrid grid)
        {
        }
        /// <summary>
        /// Gives a row the cost-sale defaults: price and msaleprice 0, tax 0, discount 1.
        /// PriceChange then recomputes the dependent amounts from these values. Empty rows and the
        /// unticked state are left untouched.
        /// </summary>
        private void DataCalc(IHashObject data)
        {
            if (this.Pack.costSaleCheck.IsChecked == false)
                return;
            if (data.Count > 0)
            {
                data["price"] = 0;
                data["msaleprice"] = 0;
                data["tax"] = 0;
                data["discount"] = 1;
                GridCalcRunner.PriceChange(data);
            }
        }

        /// <summary>
        /// 行改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // After the base quantity handling, the row at the grid's selected index is written
            // back at e.RowIndex.
            base.doQtyChange(sender, e);
            DataGrid grid = (sender as Column).OwningGrid;
            int Index = grid.SelectedRowIndex;
            IHashObject dataobj = grid.GetRowData(Index);
            //修正合计
            Form.Grid.ModifyRowData(e.RowIndex, dataobj, true);
        }

        /// <summary>
        /// Runs the base quantity handling and writes the selected row back. In cost-sale mode it
        /// then zeroes the prices of the changed row, recalculates that row and writes it back a
        /// second time.
        /// </summary>
        public void doQtyChangeCurr(object sender, ColumnChangeEventArgs e)
        {
            base.doQtyChange(sender, e);
            CostTotalBind(sender, e);

            if (this.Form.costSaleCheck.IsChecked == false) return;

            #region 成本方式更改数据

            var row = e.RowData as HashObject;
            // Row data that is not a HashObject ends the handler without the cost-sale
            // recalculation.
            if (row == null) return;
            row["price"] = 0;
            row["msaleprice"] = 0;
            this.GridCalcRunner.PriceChange(row);
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
            #endregion
        }
        #region 方法
        /// <summary>
        /// Writes the grid's selected row back at e.RowIndex. A null selected row is skipped.
        /// </summary>
        private void CostTotalBind(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int Index = grid.SelectedRowIndex;
            IHashObject dataobj = grid.GetRowData(Index);
            if (dataobj == null)
                return;
            //修正合计
            Form.Grid.ModifyRowData(e.RowIndex, dataobj, true);
            SummaryCheckLimit(grid);
        }
        #endregion
        /// <summary>
        /// LoadDrftTakeData
        /// </summary>
        /// <param name="data"></param>
        public override void LoadDrftTakeData(IHashObject data)
        {
            base.LoadDrftTakeData(data);
        }
        /// <summary>
        /// 屏蔽成本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Masks the cost cell as "****" when Limit.LIMIT_CHECKCOSTPRICE is false and the row
            // carries a typeid key. Rows without typeid, and users who hold the limit, keep the
            // normal text.
            IHashObject row = e.RowData as IHashObject;
            if (row != null)
            {
                if (!Limit.LIMIT_CHECKCOSTPRICE && row.ContainsKey("typeid"))
                {
                    e.Text = "****";
                    return;
                }
            }
        }
        private DataGrid currentGrid;
        public void doStypeKtypeChange(object sender, EventArgs e)
        {
            this.doKtypeChange(sender, e);
        }
        public void doStypeInKtypeChange(object sender, EventArgs e)
        {
            // The sender's Value must be non-null here. The rows are updated through
            // ChangeGridKtype before any location query.
            string ktypeld = ((SelectorEdit)sender).Value.ToString();
            ChangeGridKtype((SelectorEdit)sender);
            // With location management on, the handler stops after ChangeGridKtype has set the
            // locations.
            if (UserConfig.mngcargospace == true)
            {
                return; //如果参数65启用货位管理
            }
            DataGrid grid = this.Pack.Grid;
            IList result = grid.SaveData();
            // Without location management, non-empty grids are sent to the service to look up
            // locations for the new in warehouse. The callback replaces the grid's data source
            // with the returned list.
            if (result.Count > 0)
            {
                base.Service.StockInChangeQueryCargoSpace(result, ktypeld, (resultList) =>
                {
                    grid.DataSource = resultList;
                });
            }
        }
        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            doGridStockChange(sender, e);

            if (e.Value == null)
                return;

            if (e.Value.ToString() == "")
                return;

            DataGrid grid = (sender as Column).OwningGrid;
        }

        /// <summary>
        /// Runs only in cost-sale mode. It works on a clone of the form data and first validates
        /// that every row has an out warehouse.
        /// </summary>
        public void doCaclPrice(object sender, EventArgs e)
        {
            if (Form.costSaleCheck.IsChecked == true)
            {
                IHashObject actionData = Form.SaveData().Clone();

                Containsktype(actionData);
                // An empty or missing details list raises an alert and stops before calling the
                // service.
                if (UIUtils.CheckAlert(actionData["details"] == null || (actionData["details"] as IList).Count == 0, "请选择商品！"))
                    return;

                // The service returns the detail list with costs filled in. The whole form data
                // source is then replaced, so all rows show the returned values.
                IList details = Service.GetCost(actionData["details"] as IList);
                actionData["details"] = details;

                Form.DataSource = actionData;

                doSetRelaceText(Form.DataSource as IHashObject);
                SummaryCheckLimit(Form.Grid);

                // A non-empty dispExplain wins over explain. For example, dispExplain "" and
                // explain "x" show "x". The Comment field follows the same rule for dispComment
                // and comment.
                Form.Explain.Text = string.IsNullOrEmpty(actionData.GetValue<string>("dispExplain", string.Empty)) ? actionData.GetValue<string>("explain", string.Empty) : actionData.GetValue<string>("dispExplain", string.Empty);
                Form.Comment.Text = string.IsNullOrEmpty(actionData.GetValue<string>("dispComment", string.Empty)) ? actionData.GetValue<string>("comment", string.Empty) : actionData.GetValue<string>("dispComment", string.Empty);

            }
        }
        /// <summary>
        /// Wraps the hash in a typed Bill to read its details. Each row whose ktypeid is null or
        /// empty is reported with its 1-based row number.
        /// </summary>
        private void Containsktype(IHashObject bill)
        {
            Vch.Bill wraper = new Vch.Bill();
            wraper.FromHash(bill);
            for (int i = 0; i < wraper.details.Count; i++)
            {
                BillDetail detail = wraper.details[i];
                UIUtils.CheckError((detail.ktypeid ?? "").ToString() == "", string.Format("第【{0}】行没有填写出库仓库", detail.__rowIndex + 1));
            }
        }

        #endregion
        #region 工具栏事件
        public void doInnerVaildata(object sender, EventArgs e)
        {
            base.doVaildata(sender, e);
        }
        public void DoUpFile(object sender, System.EventArgs e)
        {
            //上传附件
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                // The upload dialog opens only when btnUpFile is visible and enabled.
                DoUpFile();
            }
        }
        private void DoUpFile()
        {
            // Page parameters tell the upload page the read-only state, bill type, bill number and
            // bill GUID. billindextype is fixed at 0.
            IHashObject Param = new HashObject();
            Param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            Param["billtype"] = Form.BillType.Value;
            Param["billindextype"] = 0;
            Param["billnumberid"] = Form.BillNumberId.Value;
            Param["guid"] = Pack.BillGuid;
            QP_BillUpFileAction Page = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            Param.CopyTo(Page.PageParams);
            Page.ExecuteModal();
            // On Ok, the attachment popup is always cleared. It is recreated, and the form marked
            // changed, only when the page reports at least one uploaded file.
            Page.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject ReturnParam = Page.GetUpData;
                if (ReturnParam.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, CarpaServer.Common.Proxy.BillState.StockAccounting);
                }
            };
        }

        #endregion
    
        #region -------------------新加----------------------

        public void CurrencyChange(object sender, EventArgs e)//货币改变
        {
            SetCurrencyIsSelect();
            // The old exchange-rate text is captured before it is overwritten with the selected
            // currency's rate. Rows are recalculated only if that old text was not empty. For
            // example, a first selection into an empty rate box updates the rate but leaves the
            // rows as they are.
            string exchangerate = Form.ExchangeRate.Text;
            IHashObject currRate = Form.Currency.SelectedItem as IHashObject;
            if (currRate != null)
            {
                Form.ExchangeRate.Text = currRate["rate"].ToString().Trim();
            }
            IList rows = Form.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as HashObject;
                if (row == null)
                    continue;
                // Only rows with a non-empty msaleprice are recalculated. Each one is written back
                // and selected in turn, so the last recalculated row ends up selected.
                if ((!string.IsNullOrEmpty(row.GetValue<string>("msaleprice")) && !string.IsNullOrEmpty(exchangerate)))
                {
                    this.GridCalcRunner.CurmSalePriceChange(row);
                    this.Form.Grid.ModifyRowData(i, row, true);
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                }

            }
        }
        #endregion

        public override void doGridStockChangeToCargo(DataGrid grid, IHashObject row, ColumnChangeEventArgs e)
        {
            // The edited column decides the side: "ktypeid" fills the out location and "ktypeid2"
            // fills the in location. Any other column writes nothing.
            var fieldName = e.Column.DataField;
            var ktypeid = fieldName == "ktypeid" ? row.GetValue<string>("ktypeid", "") : row.GetValue<string>("ktypeid2", "");

            // The general stock editor is preferred over the out-stock editor. If both are null,
            // the handler does nothing.
            var stockNoCargoEdit = (Pack.stockEdit == null ? Pack.stockOutEdit : Pack.stockEdit);
            if (stockNoCargoEdit == null)
                return;
            // A row without its own warehouse borrows the header value, but only when the bill is
            // not using per-row warehouses.
            if (string.IsNullOrEmpty(ktypeid) && !isMulKtype)
            {
                ktypeid = stockNoCargoEdit.Value == null ? "" : stockNoCargoEdit.Value.ToString();
            }
            if (string.IsNullOrEmpty(ktypeid))
            {
                // With no warehouse at all, the location on the edited side is reset to id 0 and
                // an empty name.
                if (fieldName == "ktypeid")
                {
                    row["outcargoid"] = 0;
                    row["cargofullnameout"] = "";
                }
                else if (fieldName == "ktypeid2")
                {
                    row["incargoid"] = 0;
                    row["cargofullnamein"] = "";
                }
                return;
            }

            // The first entry returned for the warehouse supplies the location id and name.
            var result = Service.GetKtypeCargo(ktypeid)[0] as IHashObject;

            if (fieldName == "ktypeid")
            {
                row["outcargoid"] = result.GetValue<int>("cargoid", 0);
                row["cargofullnameout"] = result.GetValue<string>("fullname", string.Empty);
            }
            else if (fieldName == "ktypeid2")
            {
                row["incargoid"] = result.GetValue<int>("cargoid", 0);
                row["cargofullnamein"] = result.GetValue<string>("fullname", string.Empty);
            }
        }
        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            var row = Form.Grid.SelectedRowData;
            // A null or empty value resets the receiving location.
            if (e.Value == null || string.IsNullOrEmpty((e.Value).ToString()))
            {
                row["incargoid"] = 0;
                row["cargofullnamein"] = "";
            }
            else
            {
                // A null service result becomes an empty hash, so the location falls back to id 0
                // and an empty name.
                IHashObject result = Service.GetRowInCargoSpace(e.Value.ToString()) ?? new HashObject();
                row["incargoid"] = result.GetValue<int>("cargoid", 0);
                row["cargofullnamein"] = result.GetValue<string>("fullname", "");
            }
            Form.Grid.ModifySelectedRowData(row);
        }
        /// <summary>
        /// Same write-back as doQtyChange, for the auxiliary-unit quantity column.
        /// </summary>
        public void doMQtyChange(object sender, ColumnChangeEventArgs e)//行改变
        {
            base.doMQtyChange(sender, e);
            DataGrid grid = (sender as Column).OwningGrid;
            int rowindex = grid.SelectedRowIndex;
            IHashObject dataobj = grid.GetRowData(rowindex);
            Form.Grid.ModifyRowData(e.RowIndex, dataobj, true);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            //关闭单据开关时调整价禁用
            this.Form.PriceAdjust.IsEnabled = Form.costSaleCheck.IsChecked == false;
        }
        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] vStyles = new string[0];
            foreach (string vStyleName in vStyles)
            {
                if (e.GetStyleIndex(vStyleName) > 0)
                    continue;//如果已经存在
                if (e.AppendStyle(vStyleName) == -1)
                    continue;
                e.SetStyleIndex(vStyleName);
            }
        }
        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // The header warehouse is copied into every row before the inherited warehouse-change
            // handling runs.
            ChangeGridKtype((SelectorEdit)sender);
            this.doKtypeChange(sender, e);


        }
        /// <summary>
        /// Pushes the header warehouse chosen in the sender into every grid row. The sender's
        /// lower-cased name picks the side: "stockin" sets ktypeid2, kfullname2 and the in
        /// location, and "stockout" sets ktypeid, kfullname and the out location. Senders with
        /// other names change no fields, but every row is still written back.
        /// </summary>
        public override void ChangeGridKtype(SelectorEdit sender)
        {
            // A null selector value becomes an empty id, which is still written into the rows.
            string ktypeid = sender.Value == null ? string.Empty : sender.Value.ToString();
            string fullname = sender.Text.ToString();
            string senderName = sender.Name.ToLower();

            DataGrid grid = Pack.Grid;
            for (int i = 0; i < grid.RecordCount; i++)
            {
                IHashObject row = grid.GetRowData(i);
                if (row == null)
                    continue;

                if (senderName == "stockin")
                {
                    row["ktypeid2"] = ktypeid;
                    row["kfullname2"] = fullname;
                    // The location is looked up once per row. When the service returns null, the
                    // location fields are set to null rather than 0.
                    IHashObject result = Service.GetRowInCargoSpace(ktypeid);
                    if (result != null)
                    {
                        row["incargoid"] = result.GetValue<int>("cargoid", 0);
                        row["cargofullnamein"] = result.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        row["incargoid"] = null;
                        row["cargofullnamein"] = null;
                    }

                    this._InitFillCargoKidByChange(row, row);
                }
                if (senderName == "stockout")
                {
                    row["ktypeid"] = ktypeid;
                    row["kfullname"] = fullname;
                    IHashObject result = Service.GetRowInCargoSpace(ktypeid);
                    if (result != null)
                    {
                        row["outcargoid"] = result.GetValue<int>("cargoid", 0);
                        row["cargofullnameout"] = result.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        row["outcargoid"] = null;
                        row["cargofullnameout"] = null;
                    }
                    this._InitFillCargoKidByChange(row, row);
                }
                grid.ModifyRowData(i, row, true);
            }
        }
      /// <summary>
      /// 导入对方的要货计划
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            // Imports a plan file into the grid from the server. The branch must be chosen when
            // SysData.IfSType is set, and both header warehouses are required, before anything is
            // sent.
            IHashObject actionData = Pack.Form.SaveData().Clone();
            UIUtils.CheckError (string.IsNullOrEmpty(actionData.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            string B_T_N = "327";
            UIUtils.CheckError (string.IsNullOrEmpty(actionData.GetValue<string>("ktypeidout")) || string.IsNullOrEmpty(actionData.GetValue<string>("ktypeidin")),"请选择仓库！");
            // The import key joins the user id, the fixed bill-type string and the branch id with
            // fixed characters between them.
            string Userid = UserInfo.UserID + "я" + B_T_N + "#" + actionData.GetValue<string>("stypeid");

            // Earlier import data for this user and bill type is deleted before the new
            // configuration is sent. It is deleted again after a successful merge.
            Service.DeleteImportInfo(UserInfo.UserID, B_T_N);

            IHashObject importData = new HashObject();//明细数据表头数据
            importData.Add(ConfigKeyData.UserID, Userid);
            importData.Add("billtype", B_T_N);
            importData.Add("billindexStock", Form.StockOut.Value);
            importData.Add("billindexStockin", Form.StockIn.Value);

            ImportUtils.SendConfigData("门店配送单.xml", ImportUtils.Add(importData));

            //根据有限顺序返回价格
            string Pricetype = GetPricetype(Form.PriceType.Value);

            IList returnList = null;
            // The price type name from GetPricetype and the branch, or an empty string when no
            // branch is set, select which prices the service returns.
            returnList = Service.ShowImportInfoByPrices(UserInfo.UserID, B_T_N, (Form.Subsite.Value ?? string.Empty).ToString(), Pricetype,"","");

            //合并实体

            if (returnList.Count > 0) //returnList  服务端返回数据（待导入）
            {
                // New rows are appended to the rows already in the grid, not put in their place.
                IList rows = Form.Grid.SaveData();//grid中的数据

               for (int i = 0, j = returnList.Count; i < j; i++)
                {
                    IHashObject item = (HashObject)returnList[i];
                    HashObject rowEmpty = new HashObject();
                    this._initDetailData(rowEmpty);

                    // Each returned item is combined with a fresh default row. The source item's
                    // accountqty is cleared, and the new row gets discount 1, tax 0 and no in
                    // location before the quantity is recalculated.
                    IHashObject data1 = StringHelper.CombineHash(rowEmpty, item);//合并对象

                  

                    item["accountqty"] = null;
                    
                    data1["discount"] = 1;
                    data1["tax"] = 0;
                    data1["incargoid"] = null;

                    GridCalcRunner.MQtyChange(data1);

                    // In cost-sale mode, prices are zeroed through DataCalc. Otherwise msaleprice
                    // is taken from the returned strprice and the price chain is recalculated from
                    // it.
                    if (this.Pack.costSaleCheck.IsChecked == true)
                    {
                        DataCalc(data1);
                    }
                    else
                    {
                        data1["msaleprice"] = data1["strprice"];
                        this.GridCalcRunner.MPriceChange(data1);
                    }


                    data1["conversionrelationship"] = string.Format("1 {0} = {1} {2}", data1.GetValue<string>("munit", ""), data1.GetValue<decimal>("munitrate", 1).ToString("0.########"), data1.GetValue<string>("unit", ""));

                    // iscombined comes from the item's product lookup and is 0 when the lookup
                    // returns null.
                    IHashObject retProduct = Service.IsCombined(data1.GetValue<string>("ptypeid"));
                    if (retProduct == null)
                        data1["iscombined"] = 0;
                    else
                        data1["iscombined"] = retProduct.GetValue<int>("iscombinationproduct", 0);
                         
                     // Warehouses from the import win. When the item has none, the header StockOut
                     // and StockIn values and texts are used.
                     if (!string.IsNullOrEmpty(item.GetValue<string>("ktypeid")))
                        {
                            data1["ktypeid"] = item["ktypeid"];
                            data1["kfullname"] = item["kfullname"];
                        }
                        else
                        {
                            data1["ktypeid"] = Form.StockOut.Value;
                            data1["kfullname"] = Form.StockOut.Text;
                        }
                        if (!string.IsNullOrEmpty(item.GetValue<string>("ktypeidin")))
                        {
                            data1["ktypeid2"] = item["ktypeidin"];
                            data1["kfullname2"] = item["kfullnamein"];
                        }
                        else
                        {
                            data1["ktypeid2"] = Form.StockIn.Value;
                            data1["kfullname2"] = Form.StockIn.Text;
                        }

                     // The out location is resolved through a chain. It uses the item's own
                     // cargoid if present, then the item-specific location, then the product's
                     // default location in the out warehouse, and finally the warehouse's own
                     // location. The name is read from cargofullname for the first lookup and from
                     // fullname for the others.
                     if (!string.IsNullOrEmpty(item.GetValue<string>("cargoid")))
                     {
                         data1["outcargoid"] = item["cargoid"];
                         data1["cargofullnameout"] = item["cargofullname"];
                     }
                     else
                     {
                         data1["itemid"] = 0;
                         IHashObject C = Service.GetGoodsOnlyCargo(data1);
                         if (C != null)
                         {
                             data1["outcargoid"] = C.GetValue<int>("cargoid", 0);
                             data1["cargofullnameout"] = C.GetValue<string>("cargofullname", "");
                         }
                         else
                         {
                             C = Service.GetDefaultStockforPtype(data1.GetValue<string>("ptypeid"), data1.GetValue<string>("ktypeid"));
                             if (C != null)
                             {
                                 data1["outcargoid"] = C.GetValue<int>("cargoid", 0);
                                 data1["cargofullnameout"] = C.GetValue<string>("fullname", "");
                             }
                             else
                             {
                                 // This last fallback gives location id 0 and an empty name when
                                 // the warehouse has no default location.
                                 C = Service.GetRowInCargoSpace(data1.GetValue<string>("ktypeid")) ?? new HashObject();
                                 data1["outcargoid"] = C.GetValue<int>("cargoid", 0);
                                 data1["cargofullnameout"] = C.GetValue<string>("fullname", "");
                             }
                         }
                     }

                     // The in location uses the same chain. Its lookups run against ktypeid2
                     // through a separate query hash, so the row's out-side keys are not changed.
                     if (!string.IsNullOrEmpty(item.GetValue<string>("cargoidin")))
                     {
                         data1["incargoid"] = item["cargoidin"];
                         data1["cargofullnamein"] = item["cargofullnamein"];
                     }
                     else
                     {
                         HashObject data2 = new HashObject();
                         data2["itemid"] = 0;
                         data2["ktypeid"] = data1.GetValue<string>("ktypeid2");
                         data2["ptypeid"] = data1.GetValue<string>("ptypeid", "");
                         IHashObject C = Service.GetGoodsOnlyCargo(data2);
                         if (C != null)
                         {
                             data1["incargoid"] = C.GetValue<int>("cargoid", 0);
                             data1["cargofullnamein"] = C.GetValue<string>("cargofullname", "");
                         }
                         else                         
                         {
                              C = Service.GetDefaultStockforPtype(data2.GetValue<string>("ptypeid"), data2.GetValue<string>("ktypeid"));
                              if (C != null)
                              {
                                  data1["incargoid"] = C.GetValue<int>("cargoid", 0);
                                  data1["cargofullnamein"] = C.GetValue<string>("fullname", "");
                              }
                              else
                              {
                                  C = Service.GetRowInCargoSpace(data1.GetValue<string>("ktypeid2")) ?? new HashObject();
                                  data1["incargoid"] = C.GetValue<int>("cargoid", 0);
                                  data1["cargofullnamein"] = C.GetValue<string>("fullname", "");
                              }
                         }
                     }
                     // The row is added to the grid list. The grid's data source is replaced only
                     // after all items are processed.
                     rows.Add(data1);  
                }
                Form.Grid.DataSource = rows;
           
                        
                Service.DeleteImportInfo(UserInfo.UserID, B_T_N);
                // IsTriggerOtherFunction is raised only around the two warehouse-change calls and
                // lowered again right after them.
                this.Pack.IsTriggerOtherFunction = true;
                doKtypeChangeImport(Form.StockOut, null);  //赋默认仓库
                doKtypeChangeImport(Form.StockIn, null);
                this.Pack.IsTriggerOtherFunction = false;
            }
        }
        /// <summary>
        /// Maps the price-type value to the price field name the service expects. Values 1 to 5
        /// give "PreBuyPrice" plus the number, so 3 gives "PreBuyPrice3". 6 gives "TopBuyPrice", 7
        /// gives "retailprice", and anything else, including null (which Convert.ToInt32 turns into
        /// 0), gives an empty string.
        /// </summary>
        public string GetPricetype(object d)
        {
            string GetPricetype = "";
            int type = Convert.ToInt32(d);
            if (type >= 1 && type <= 5)
            {
                GetPricetype = "PreBuyPrice" + type;
            }
            else
            {
                switch (type)
                {
                    case 6:
                        GetPricetype = "TopBuyPrice";
                        break;
                    case 7:
                        GetPricetype = "retailprice";
                        break;
               }
            }
            return GetPricetype;
        }

        public void doLoadApplyBill(object sender, EventArgs e)
        {
            // Opens the apply-bill picker with fixed form and load bill-type values and the
            // current header warehouses. Nothing changes unless the picker's Ok fires and the
            // service returns a non-empty bill.
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.LoadAllotApplyBillAction));
            action.PageParams["formbilltype"] = 327;
            action.PageParams["loadbilltype"] = 326;
            action.PageParams["isauditbill"] = false;
            action.PageParams["ktypeid"] = Pack.stockOutEdit.Value;
            action.PageParams["kfullname"] = Pack.stockOutEdit.Text;
            action.PageParams["ktypeidin"] = Pack.stockInEdit.Value;
            action.PageParams["kfullnamein"] = Pack.stockInEdit.Text;
            action.PageParams["title"] = "调用要货申请单";
            action.ExecuteModal();
            action.Form.Ok += delegate(object senderOk, CancelEventArgs eOk)
            {
                var returnObj = (action as CarpaClient.Common.LoadAllotApplyBillAction).retObj;
                currentGrid = Pack.Grid;
                Service.LoadDeliveryBill(returnObj.GetValue<int>("billnumberid"), delegate(IHashObject Bill)
                {
                    if (Bill != null && Bill.Count > 0)
                    {
                        // Header warehouses, department, employee and branch are copied from the
                        // loaded bill into both the controls and the form's data controller. The
                        // source bill number is stored in the hidden FromBillNumberID field, and
                        // the bill controls are then made read-only.
                        Pack.stockOutEdit.Value = Bill.GetValue<string>("ktypeidout");
                        Pack.stockOutEdit.Text = Bill.GetValue<string>("kfullnameout");

                        Pack.stockInEdit.Value = Bill.GetValue<string>("ktypeidin");
                        Pack.stockInEdit.Text = Bill.GetValue<string>("kfullnamein");

                        Pack.Department.Value = Bill.GetValue<string>("dtypeid");
                        Pack.Department.Text = Bill.GetValue<string>("dfullname");

                        Pack.Employee.Value = Bill.GetValue<string>("etypeid");
                        Pack.Employee.Text = Bill.GetValue<string>("efullname");

                        Pack.Subsite.Value = Bill.GetValue<string>("stypeid");
                        Pack.Subsite.Text = Bill.GetValue<string>("sfullname");

                        Pack.Form.DataController.SetValue("kfullnameout", Bill.GetValue<string>("kfullnameout"));
                        Pack.Form.DataController.SetValue("kfullnamein", Bill.GetValue<string>("kfullnamein"));
                        Pack.Form.DataController.SetValue("dfullname", Bill.GetValue<string>("dfullname"));
                        Pack.Form.DataController.SetValue("efullname", Bill.GetValue<string>("efullname"));
                        Pack.Form.DataController.SetValue("sfullname", Bill.GetValue<string>("sfullname"));
                        Pack.Form.FindControl<HiddenField>("FromBillNumberID").Value = Bill.GetValue<int>("billnumberid");
                        this.InvokeDeliveryBillControlReadOnly(true);
                        IList details = Bill["details"] as IList;
                        IList rowDataList = new HashObjectList();
                        foreach (IHashObject item in details)
                        {
                            item["isLoadApply"] = 1;//负责红蓝冲的时候查询本次填充的行
                            IHashObject rowData = this.ToRowData(item);
                            // Every loaded row takes the header warehouses, whatever warehouses
                            // the apply bill's rows carried.
                            rowData["ktypeid"] = Pack.stockOutEdit.Value;
                            rowData["kfullname"] = Pack.stockOutEdit.Text;
                            rowData["ktypeid2"] = Pack.stockInEdit.Value;
                            rowData["kfullname2"] = Pack.stockInEdit.Text;

                            IList cargoinfo = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetTowKCargo(rowData);
                            // Location rows with flag 1 fill the out location and the generic
                            // cargoid and cargofullname. Rows with flag 2 fill the in location,
                            // and any other flag is ignored.
                            foreach (IHashObject cargoRow in cargoinfo)
                            {
                                if (cargoRow.GetValue<int>("flag", 0) == 1)
                                {
                                    rowData["outcargoid"] = cargoRow.GetValue<int>("cargoid", 0);
                                    rowData["cargofullnameout"] = cargoRow.GetValue<string>("fullname", string.Empty);
                                    rowData["cargoid"] = cargoRow.GetValue<int>("cargoid", 0);
                                    rowData["cargofullname"] = cargoRow.GetValue<string>("fullname", string.Empty);
                                }
                                else if (cargoRow.GetValue<int>("flag", 0) == 2)
                                {
                                    rowData["incargoid"] = cargoRow.GetValue<int>("cargoid", 0);
                                    rowData["cargofullnamein"] = cargoRow.GetValue<string>("fullname", string.Empty);
                                }
                            }
                            // The row quantity is the apply bill's outstanding quantity,
                            // notcompleteqty. Quantity and then price are recalculated from it.
                            rowData["qty"] = item["notcompleteqty"];
                            rowData["itemid"] = item["itemid"];
                            rowData["customitemfrom"] = item.GetValue<int?>("customitemfrom");
                            rowData["iscombined"] = item.GetValue<int>("customitemfrom",0);
                            rowData["itemname"] = item["itemname"];
                            rowData["price"] = item["price"];
                            rowData["DeliveryApplyBillId"] = item["id"];
                            rowData["base"] = item["comment"];//备注
                            this.GridCalcRunner.NewQtyChange(rowData);
                            this.GridCalcRunner.PriceChange(rowData);
                            rowDataList.Add(rowData);
                        }
                        Form.Grid.Refresh(rowDataList);
                        // Default goods numbers are applied only when the user configuration
                        // enables goods numbers.
                        if (UserConfig.IfUseGoodsNumber)
                        {
                            AllotApplyBillPtypeDefaultGoodsNumber();
                        }

                        // A new bill code is requested for the current bill date. The saved form
                        // data is then passed through doAccountQty, and its details become the
                        // grid's data source.
                        if (Pack.BillDate.Value != null) ButtonClickRunner.doChangeBillDateGetNewBillCode(Pack.BillDate.Value.ToString());
                        IHashObject theBillDate = Form.SaveData();
                        doAccountQty(theBillDate);
                        Form.Grid.DataSource = theBillDate.GetValue<IList>("details");
                    }
                });
            };
        }
        /// <summary>
        /// 带入商品默认的进货号
        /// </summary>
        private void AllotApplyBillPtypeDefaultGoodsNumber()
        {
            // For each grid row, the goods-number source is queried by warehouse, product, item
            // and branch. Rows with no result are skipped. Otherwise the single result is applied
            // through GoodsNumberRunner.AfterGoodsNumberSelected at the row's own index.
            IList rows = Form.Grid.SaveData();
            foreach (IHashObject row in rows)
            {
                IHashObject ktypePriceInfo = new HashObject();
                ktypePriceInfo["ktypeid"] = row.GetValue<string>("ktypeid");
                ktypePriceInfo["ptypeid"] = row.GetValue<string>("typeid");
                ktypePriceInfo["billtype"] = this.Pack.BillType;
                ktypePriceInfo["btypeid"] = string.Empty;
                ktypePriceInfo["wxproperty"] = 0;
                ktypePriceInfo["itemid"] = row.GetValue<int>("itemid");
                ktypePriceInfo["iscombined"] = row.GetValue<int>("iscombined");
                ktypePriceInfo["stypeid"] = this.Pack.Subsite.Value;
                ktypePriceInfo["alldata"] = 1;
                ktypePriceInfo["filterStr"] = string.Empty;
                IHashObject ptypeStock = new CarpaServer.Vch.Proxy.SelectGoodsNumberServiceProxy().getDataSource(ktypePriceInfo);
                if (ptypeStock == null || ptypeStock.Count == 0)
                    continue;
                IList ptypestocklist = new HashObjectList();
                ptypestocklist.Add(ptypeStock);
                CarpaClient.Vch.GoodsNumberRunner.AfterGoodsNumberSelected(this.Pack, this.Pack.Grid, row, ptypestocklist, row.GetValue<int>("__rowIndex"), 0, false);

            }
        }
    }
    
}
