// written after ReceiptForBuyBillAction, which it cannot derive from (its form is another class): only what its form wires that GoodsBillAction lacks and the values it differs in
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售发货开票 (page ~/Vch/ReceiptForSaleBill.gaml, bill type 405; menu in LimitClass): the sale
    /// side of the purchase invoice for estimated stock-in (ReceiptForBuyBillAction), whose form
    /// wires the same handlers (its load handler is named DoLoaded). Where the purchase bill names
    /// its side, this bill takes the sale one: the source bills it loads are the goods-sent bills
    /// (402 发出商品出库单, as the twin's source-name switch numbers them), the goods' default tax is
    /// the sale one (saledefaultrate), and it has no second account selector.
    /// </summary>
    public class ReceiptForSaleBillAction : GoodsBillAction<ReceiptForSaleBillForm, CarpaServer.Vch.Proxy.ReceiptForSaleBillServiceProxy>
    {

        protected override void InitlizeIniBill()
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini")=="1")
            {
                base.InitlizeIniBill();

                Form.Title = "期初未结算销售发票";
                Pack.lblTitle.Text = "期初未结算销售发票";

                Form.LoadBill.IsVisible = false;
                Form.Grid.FindColumn("completeqty").IsVisible = true;
                // ncompletetotal is made editable here and then read-only again, so only the last
                // setting applies.
                Form.Grid.FindColumn("ncompletetotal").IsReadOnly = false;
                Form.Grid.FindColumn("isgift").IsReadOnly = false;
                Form.Grid.FindColumn("ncompletetotal").IsReadOnly=true;
            }
        }

        public void doSetTax(object sender, EventArgs e)
        {
            var data = Form.DataSource as IHashObject;
            string taxValue = ((sender as DropDownEdit).Value).ToString();
            // Option 1 and any unknown option both give a 16 percent rate, and option 2 gives 4
            // percent. The rate is written to the data source, the hidden field and the visible
            // field so all three agree before the grid is recalculated.
            decimal billTax = 16;
            switch (Convert.ToInt32(taxValue))
            {                    
                case 1:
                    billTax = 16;
                    break;
                case 2:
                    billTax = 4;
                    break;
                default:
                    break;
            }
            data["tax"] = billTax;
            Form.hdTax.Value = billTax;
            Form.Tax.Value = billTax;
            GridCalcRunner._doChangeBillTax(billTax);
        }

        public void doLoadBill(object sender, EventArgs e)
        {
            IHashObject pageParms = new HashObject();
            pageParms["ntype"] = Form.BillType.Value;
            pageParms["dealbname"] = Form.Btype.Text;
            pageParms["dealbtypeid"] = Form.Btype.Value;
            pageParms["sfullname"] = Form.Subsite.Text;
            pageParms["stypeid"] = Form.Subsite.Value;

            // 解决调入单据后币种编辑项变灰问题
            pageParms["btypeid"] = Form.Denominated.Value;
            pageParms["bfullname"] = Form.Denominated.Text;
            pageParms["cid"] = Form.Currency.Value;

            IList oldGridData = Form.Grid.SaveData();
            // The branch is required only when the system uses branches, while the settlement unit
            // is always required before the source-bill picker opens.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(pageParms["stypeid"]))&&SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(pageParms["btypeid"])), "请先选择结算单位！");
            var popup =  ObjectFactory.Create<InvoiceSelectBillAction>(typeof(InvoiceSelectBillAction));
            popup.Form.Ok += (sender1, e1) =>
            {
                IList selecteddata = popup.Form.gridptype.SaveData();
                if (selecteddata != null && selecteddata.Count > 0)
                {
                    // Change triggering is switched on only while the source bill header is
                    // imported, so header controls react to the imported values. It is then
                    // switched off before the rows are appended one by one.
                    Pack.IsTriggerControlChange = true;
                    // The header is imported from the first selected row's bill as type 402,
                    // whatever bill type the other selected rows carry.
                    ImportBillLoadCustomData((BillType)402, (selecteddata[0] as HashObject).GetValue<int>("billnumberid", -1), (IHashObject)null);
                    Pack.IsTriggerControlChange = false;

                    Form.ExchangeRate.Value = (selecteddata[0] as IHashObject)["rate"];
                }
                // If the picker returns null, nothing is imported.
                if (selecteddata == null) return;
                object[] typeids = new object[selecteddata.Count];
                for (int i = 0; i < selecteddata.Count; i++)
                {
                    IHashObject modifyData = (IHashObject)(selecteddata[i]);

                    // The source line id is kept as both the main order id and the recorded item
                    // id. The duplicate check below compares recorded item ids between the old
                    // grid rows and the new rows.
                    modifyData["mainorderid"] = modifyData["id"];//将调入单据的ID作为生成单据的MAINORDERID
                    modifyData["recordeditemid"] = modifyData["id"];
                    modifyData["mainbilltype"] = modifyData["billtype"];
                    CalAllMQTY(modifyData);

                    modifyData["beforeprice"] = modifyData["discountprice"];
                    // Totals are rounded to 2 places, e.g. qty 3 at price 3.335 gives 10.005,
                    // which rounds to 10.01.
                    modifyData["beforetotal"] = Math.roundTo(modifyData.GetValue<decimal>("qty") *
                                                             modifyData.GetValue<decimal?>("discountprice"), 2);
                    // A zero or missing cost price falls back to the discounted price as the
                    // invoice cost price, so the invoice cost total is never built from a zero
                    // cost when a price exists.
                    modifyData["invoicecostprice"] = modifyData.GetValue<decimal>("costprice", 0) == 0
                                                         ? modifyData["discountprice"]
                                                         : modifyData["costprice"];
                    decimal? rate = modifyData.GetValue<decimal?>("rate", 1);
                    var rateid = new CurrencyRateUse();

                    modifyData["nbeforeprice"] = modifyData.GetValue<decimal?>("ndiscountprice");

                    modifyData["nbeforetotal"] = Math.roundTo(modifyData.GetValue<decimal>("qty") *
                                                              modifyData.GetValue<decimal?>("ndiscountprice"), 2);

                    modifyData["invoicecosttotal"] = Math.roundTo(
                        modifyData.GetValue<decimal>("qty") * modifyData.GetValue<decimal>("invoicecostprice"), 2);

                    modifyData["discounttotal"] = Math.roundTo(
                        modifyData.GetValue<decimal>("total") * modifyData.GetValue<decimal>("discount"), DigitConfig.GetRountDigit(DigitType.Total));
                    // The unit rate is read before the row is recalculated, because the
                    // auxiliary-unit step may change it, and CalAllNQTY needs the original value.
                    string unitrate = modifyData.GetValue<string>("unitrate");
                    if (modifyData.GetValue<decimal>("invoiceqty", 0) != 0)
                        GridCalcRunner.MQtyChange(modifyData);//计算数量
                    AllowCurrenyTrac(modifyData);

                    //由暂估发票带过来的商品，设置商品对应的辅助单位

                    GridCalcRunner.SetAssistantUnit(modifyData);

                    typeids[i] = modifyData["typeid"];

                    CalAllNQTY(modifyData, unitrate);

                    switch (modifyData.GetValue<int>("billtype"))
                    {
                        case 400:
                            modifyData["sourcebillname"] = "暂估入库单";
                            break;
                        case 401:
                            modifyData["sourcebillname"] = "暂估退货单";
                            break;
                        case 402:
                            modifyData["sourcebillname"] = "发出商品出库单";
                            break;
                        case 403:
                            modifyData["sourcebillname"] = "发出商品退货单";
                            break;
                        default:
                            break;
                    }

                    // A row is rejected when its goods id, source line id and source bill type all
                    // match a row already in the grid, and the new row is checked. CheckError
                    // stops the whole import at the first duplicate.
                    if (oldGridData != null && oldGridData.Count > 0)
                    {
                        //判断当前数据在表格中是否已经存在，如果存在则提示对应的单据不能调入

                        string tyId = modifyData.GetValue<string>("typeid");
                        decimal? mqty = modifyData.GetValue<decimal?>("mqty");
                        for (int j = 0; j < oldGridData.Count; j++)
                        {
                            var hashData = oldGridData[j] as HashObject;
                            if (hashData != null)
                                if (tyId.Equals(hashData.GetValue<string>("typeid"))
                                    && modifyData.GetValue<string>("recordeditemid").Equals(
                                        hashData.GetValue<string>("recordeditemid")) && modifyData.GetValue<bool>("chk")
                                    && hashData.GetValue<string>("mainbilltype").Equals(modifyData.GetValue<string>("billtype")))
                                {
                                    UIUtils.CheckError(true, string.Format("商品{0}已经调入，不能重复调入！", hashData.GetValue<string>("fullname")));
                                }
                        }
                    }

                    // Only checked rows are appended. Unchecked rows are still recalculated and
                    // their goods ids are still added to the cache refresh.
                    if (modifyData.GetValue<bool>("chk"))
                    {
                        Pack.Grid.CheckCanAppend();
                        Pack.Grid.AppendRowData(modifyData);
                    }
                    modifyData["nprice"] = modifyData["ndiscountprice"];

                    // Once any goods are imported the header partner fields are locked. They are
                    // unlocked only when every row is deleted.
                    SetHeaderEnable(false);
                    // Users without cost rights get masked footer totals as soon as imported rows
                    // appear.
                    SetReplaceText(!Limit.LIMIT_CHECKCOSTPRICE);

                }
                XWClientBaseInfoCache.UpdateCache("ptype", "typeid", typeids);
            };
               
            //往单据添加查询条件
            pageParms.CopyTo(popup.PageParams);

            popup.ExecuteModal(); //启用模窗口
            
        }

        /// <summary>
        /// 设置表头是否可用
        /// </summary>
        /// <param name="enable">是否可用</param>
        private void SetHeaderEnable(bool enable)
        {
            Form.Btype.IsReadOnly = !enable;
            Form.Denominated.IsReadOnly = !enable;
            Form.Subsite.IsReadOnly = !enable;
            
            // Currency stays read-only when the system has no foreign currency, even if the header
            // is otherwise enabled.
            Form.Currency.IsReadOnly = !enable || !SysData.IsForeignCurrency;
        }

        public void CalAllMQTY(IHashObject re)
        {
            // The auxiliary quantity is qty divided by the auxiliary unit rate, and a zero rate
            // gives 0 instead of throwing, e.g. qty 12 with rate 4 gives 3.
            if (!string.IsNullOrEmpty(re.GetValue<string>("munitrate"))) re["mqty"] =
                Convert.ToDecimal(re["munitrate"]) == 0
                    ? 0
                    : Convert.ToDecimal(re.GetValue<string>("qty", "0"))/Convert.ToDecimal(re["munitrate"]);
        }
        public void CalAllNQTY(IHashObject re, string unitrate)
        {
            // A row with no unit clears both the unit quantity and the rate. When a unit is set
            // but no rate is passed, the existing values are left as they are.
            if (string.IsNullOrEmpty(re.GetValue<string>("unitid","")))
            {
                re["nqty"] = null;
                re["unitrate"] = null;
            }
            else
            {
                if (!string.IsNullOrEmpty(unitrate))
                {
                    re["unitrate"] = unitrate;
                    re["nqty"] = Convert.ToDecimal(unitrate) == 0
                             ? 0
                             : Convert.ToDecimal(re.GetValue<string>("qty", "0")) / Convert.ToDecimal(unitrate);
                }
            }
        }

        public void DoGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // Outside opening-balance mode, cells with no row data cannot be edited.
            if (e.RowData == null && PageParams.GetValue<string>("isini", "0") == "0") e.Cancel = true;
            else
            {
                //赠品的情况下， 单价将不能编辑

                if (e.RowData != null)
                {
                    MessageBoxConfirmClosedHandler messageBoxConfirmClosedHandler = null;
                    if ((e.RowData as HashObject).GetValue<int>("isgift", 0) == 1 )
                    {
                        string listData = string.Empty;
                        // Gift rows lock their price and amount columns. In opening-balance mode
                        // only the settled total columns are locked.
                        if (PageParams.GetValue<string>("isini", "0") == "0")
                            listData = "curmsaleprice,nsaletotal,nqty,nsaleprice,unitrate,curmtaxprice,ntaxtotal,completeqty";
                        else
                            listData += "ncompletetotal,completetotal";
                        string[] attrArr = listData.Split(',');
                        foreach (var attr in attrArr)
                        {
                            if (e.Column.DataField.Equals(attr))
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                    var row = e.RowData as HashObject;
                    //不允许修改价格、金额
                    if (isShowModifyMsg)
                    {
                        isShowModifyMsg = false;
                    }
                    else
                    {
                        // Rows whose cost is still hidden ("nochange", which defaults to true) ask
                        // before a price or amount is edited. Confirming clears the cost price and
                        // recalculates the row, so hidden cost is never shown for editing.
                        if (!Limit.LIMIT_CHECKCOSTPRICE && !isShowModifyMsg && (bool)row.GetValue<bool>("nochange", true))
                        {
                            string enalble = "curmsaleprice,nsaletotal,nsaleprice,curmtaxprice,ntaxtotal";
                            if (AppUtils.CheckExists(e.Column.DataField, enalble) && !e.Column.IsReadOnly)
                            {
                                string message = "是否编辑该行成本数据？点确定会先清空该行成本数据再编辑 ！";
                                if (messageBoxConfirmClosedHandler == null)
                                    messageBoxConfirmClosedHandler = (result) =>
                                    {
                                        isShowModifyMsg = true;
                                        if (result)
                                        {
                                            SetReplaceText(false);
                                            row["nochange"] = false;
                                            row["curmsaleprice"] = null;
                                            GridCalcRunner.CurmSalePriceChange(row);
                                            Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, row, true);
                                            Form.Grid.FocusSelectedRowColumn(e.Column.DataField);
                                        }
                                        else
                                        {
                                            Form.Grid.FocusSelectedRowColumn("qty");
                                            e.Cancel = true;
                                        }
                                    };
                                MessageBox.Confirm(message, messageBoxConfirmClosedHandler);
                            }
                        }
                    }
                }
                // In all-change mode, rows already settled for goods keep their goods, price, tax
                // and amount columns locked.
                if (PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    string colname = e.Column.DataField;
                    IHashObject ihash = (HashObject)e.RowData;
                    if (ihash == null) return;
                    if (ihash.GetValue<int>("balancedforgoods", 0) == 1)
                    {
                        if (colname == "fullname"
                            || colname == "usercode"
                            || colname == "curmsaleprice"
                            || colname == "nsaletotal"
                            || colname == "nsaleprice"
                            || colname == "curmdiscountprice"
                            || colname == "ntotal"
                            || colname == "tax"
                            || colname == "curmtaxprice"
                            || colname == "discount"
                            || colname == "ntaxtotal"
                            || colname == "total"
                            || colname == "discounttotal"
                            || colname == "taxtotal"
                            || colname == "ntaxmoney")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        //删除行处理
        public void DoRowDeleted(object sender, EventArgs e)
        {
            // After a delete, the header settled total is the sum of the rows' values. A row
            // with a null value counts as zero.
            IList rows = Form.Grid.SaveData();
            if (rows.Count == 0)
            {
                SetHeaderEnable(true);
                Form.NCompleteTotal.Value = null;
            }
            else
            {
                decimal? sum = 0;
                foreach (IHashObject row in rows)
                {
                    sum = sum + (row.GetValue<decimal?>("ncompletetotal") ?? 0);
                }
                Form.NCompleteTotal.Value = sum;
            }
        }

        public void StateChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData as IHashObject;
            // Marking a row as a gift forces its price to zero and recalculates the amounts.
            if (rowData.GetValue<int>("isgift") == 1)
            {
                rowData["curmsaleprice"] = 0;
                doCurmSalePriceChange(sender, e);
            }
        }

        /// <summary>
        /// Masks the cost footers when hide is true and clears the mask when it is false.
        /// </summary>
        private void SetReplaceText(bool hide)
        {
            var grid = Form.Grid;
            string[] replaceArr = { "nsaletotal", "ntaxmoney", "ntaxtotal", "total", "taxmoney", "taxtotal", "ncompletetotal", "completetotal", "unncompletetotal","uncompletetotal" };
            foreach (string column in replaceArr)
            {
                grid.FindColumn(column).FooterReplaceText = hide ? "****" : null;
            }
        }

        //选中商品处理
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // The goods' default sale tax rate replaces the row rate only when one is set.
            if (selectedData.GetValue<string>("saledefaultrate", "") != ""
                && selectedData.GetValue<string>("saledefaultrate", "") != null)
                rowData["tax"] = selectedData.GetValue<decimal>("saledefaultrate");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 当使用第三方调用该Action时，使用的构造函数
        /// </summary>
        /// <param name="form"></param>
        public ReceiptForSaleBillAction(ReceiptForSaleBillForm form):base(form)
        {
        }

        public ReceiptForSaleBillAction()
        {
        }

        #region // Form 相关方法（创建 Form 对象和销毁）
        /// <summary>
        /// 创建 ReceiptForSaleBillForm 窗口对象
        /// </summary>
        /// <returns>返回 ReceiptForSaleBillForm 窗口对象</returns>
        protected override ReceiptForSaleBillForm CreateForm()
        {
            return GamlReader.LoadForm<ReceiptForSaleBillForm>("Vch/ReceiptForSaleBill.gaml");
        }
        #endregion
        
        private bool isShowModifyMsg = false;
    }
}
