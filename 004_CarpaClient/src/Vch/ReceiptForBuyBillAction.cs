/*
 * Drives the buy-side invoice bill form. It sets up the grid and header, decides what can be
 * edited from a hidden field and from page parameters, and responds to grid, selector and button
 * events. doLoadBill opens a picker of source bills. It recalculates each picked row, appends the
 * checked rows to the grid and then locks the header with SetHeaderEnable(false); DoRowDeleted
 * unlocks it when the grid is empty again. When page parameter "isini" is "1", an opening-balance
 * mode opens extra columns and changes the titles and edit rules. While the cost-price limit is
 * off, cost figures show as "****" until a row's nochange flag is cleared.
 */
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
    /// Binds the generic goods bill base to the receipt-for-buy form and its service proxy.
    /// </summary>
    public class ReceiptForBuyBillAction : GoodsBillAction<ReceiptForBuyBillForm, CarpaServer.Vch.Proxy.ReceiptForBuyBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Stops the grid from adding a blank row by itself; doLoadBill appends the imported
            // rows explicitly.
            Form.Grid.AutoAppendRow = false;

            // Opening-balance mode makes the key product and location columns editable, which the
            // normal mode does not do here.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                SetInitColumnEnable();
            }

            // On load, an alert-day value of 9999 is shown as empty. BindBillInfo and
            // doBtypeSelectorSelected apply the same rule to loaded bills and to selector data.
            Form.Loaded += (sender, args) =>
            {
                if (Form.AlertDay.Value == null)
                    return;
                if (Form.AlertDay.Value.ToString() == "9999")
                {
                    Form.AlertDay.Value = null;
                }

            };

            Form.Grid.RowDeleting+=new EventHandler<DataGridRowDeletingEventArgs>(Grid_RowDeleting);
        }

        private void SetInitColumnEnable()
        {
            // These six columns become editable. FindColumn must find each name, because its
            // result is used without a null check.
            string iniColumn = "usercode,fullname,itemid,goodsnumber,ktypeid,cargoid";
            string[] iniColumnArr = iniColumn.Split(',');
            foreach (string column in iniColumnArr)
            {
                Form.Grid.FindColumn(column).IsReadOnly = false;
            }
        }

        /// <summary>
        /// The bill is editable unless the hidden field hdnGridReadOnly holds "1"; isallchange = 1
        /// makes it editable anyway. Close, audit and the unsettled-total columns appear only when
        /// the bill is read-only.
        /// </summary>
        public override void _refreshUI()
        {
            // Starts from an unlocked header. The draft check further down can lock the branch,
            // settlement unit and denominated fields again.
            SetHeaderEnable(true);

            var form = Form;
            string GridReadOnly = form.hdnGridReadOnly.Value.ToString();
            bool isEnabled = (GridReadOnly != "1") ;
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                isEnabled = true;
            }
            // These header controls and buttons are all enabled or disabled together with the
            // grid's editing state.
            IControl[] barArr = { form.Tax, form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Explain, form.Comment, form.btnSendMessage, form.LoadDraft, form.VaildataDraft, form.Denominated, form.Currency, form.FaPiaoType, form.FaPiaoCode, form.AlertDay, form.Atypeid1CanSelect, form.Atypeid2CanSelect, form.LoadBill, form.NCompleteTotal };
            BatchEnabled(barArr, isEnabled);

            // Close, grid read-only and audit take the opposite of the editing state, so they
            // apply only when the bill is read-only.
            form.btnClose.IsEnabled = !isEnabled;
            form.Grid.IsReadOnly = !isEnabled;
            form.auditBill.IsVisible = !isEnabled;
            string columnNames="unncompletetotal,uncompletetotal";
            string[] columnsArr = columnNames.Split(',');
            foreach (string column in columnsArr)
            {
                var col = form.Grid.FindColumn(column);
                // A column also needs the server flag named column + "Visible", for example
                // "unncompletetotalVisible". The cast requires that key to hold a bool.
                col.IsVisible = (bool)ServerContext[column + "Visible"] && !isEnabled;
            }
            
            // Three conditions lock the three header fields: the bill type loads drafts, the
            // service says the branch cannot change for this bill number and edit type, and the
            // form is not in opening-balance mode.
            if (BillTypeExt.isLoadBillDraft((BillType)Form.BillType.Value) && !Service.IfStypeCanModify(Form.BillNumberId.Value.ToString(), Pack.BillTypeEdit.Value.ToString()) && PageParams.GetValue<string>("isini")!="1")
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
                Pack.Denominated.IsReadOnly = true;
            }
            // A bill number id of -1 hides the query button. Any other id shows it only when the
            // user has the bill-check limit.
            if ((int)Form.BillNumberId.Value!=-1)
            {
                form.btnQueryBill.IsVisible =Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            }
            else
            {
                form.btnQueryBill.IsVisible = false;
            }

            // The settlement-style control appears when ischeck = 1, or in opening-balance mode
            // while the bill is read-only.
            if ((PageParams.ContainsKey("ischeck") && PageParams.GetValue<int>("ischeck", 0) == 1) || (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && !isEnabled))
            {
                form.jsstyle.IsVisible = true;
            }

            // This can only hide the red-word control, never show it: it stays visible only if it
            // already was and the red-bill limit is granted.
            form.RedWord.IsVisible = form.RedWord.IsVisible && Limit.LIMIT_BETYPOT_RECEIPTBILLRED;

            // Rate visibility is recalculated only while the bill is editable.
            if (isEnabled) RateVisible();
        }

        
        protected override void InitlizeIniBill()
        {
            // All of this runs only in opening-balance mode; otherwise the base setup is skipped
            // too.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini")=="1")
            {
                base.InitlizeIniBill();

                Form.Title = "期初未结算采购发票";
                Pack.lblTitle.Text = "期初未结算采购发票";
                // The second account selector is enabled and its label drawn blue for opening
                // bills.
                Pack.Atypeid2CanSelect.IsEnabled = true;
                Pack.Atypeid2CanSelect.LabelTextColor = "blue";

                // Importing source bills is not offered in opening-balance mode, and the settled
                // quantity column is shown.
                Form.LoadBill.IsVisible = false;
                Form.Grid.FindColumn("completeqty").IsVisible = true;
                Form.Grid.FindColumn("ncompletetotal").IsReadOnly = false;
                Form.Grid.FindColumn("isgift").IsReadOnly = false;
                Form.Grid.FindColumn("ncompletetotal").IsReadOnly=true;
            }
        }

        /// <summary>
        /// 往来单位选中时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            {
                // Serves both the settlement-unit and the denominated selector. The edit's name
                // decides which payment-term field fills the alert day.
                bool isDenominated = e.Edit.Name.ToLower() == "denominated";
                string tempstr = "paymentltime";
                if (isDenominated) tempstr = "selfpaymentltime";
                BGTypeSelector selector = ((sender as XWSelectorEdit).Selector as BGTypeSelector);
                IHashObject hash = selector.SelectedData as IHashObject;
                var fkmonthday=Form.AlertDay;
                // A term of 9999 clears the alert day instead of showing the number.
                if (hash.GetValue<int>(tempstr) != 9999)
                {
                    fkmonthday.Value = hash.GetValue<int>(tempstr);
                }
                else
                {
                    fkmonthday.Value = null;
                }

                // When chkfkmonthday is 1, the term is replaced by the days from the bill date to
                // the monthly settlement day fkmonthday. Bill day 10 and settlement day 25 give 25
                // - 10 = 15; equal days give 0.
                if (hash.GetValue<int>("chkfkmonthday") == 1)
                {
                    if (Form.BillDate.Value != null)
                    {
                        DateTime billdate = DateTime.Parse(Form.BillDate.Value.ToString());
                        if (billdate.Day <= hash.GetValue<int>("fkmonthday"))
                        {
                            fkmonthday.Value = hash.GetValue<int>("fkmonthday")-billdate.Day;
                        }
                        else
                        {
                            // When the bill day is past the settlement day, the days left in the
                            // month are added to the settlement day. The month length comes from
                            // the bill date, e.g. a 31-day month, bill day 28
                            // and settlement day 5 give 31 - 28 + 5 = 8.
                            int day = DateTime.DaysInMonth(billdate.Year,billdate.Month);
                            fkmonthday.Value = day-billdate.Day + hash.GetValue<int>("fkmonthday");
                        }
                    }
                    
                }
            }
        }



        /// <summary>
        /// Turns the tax drop-down choice into a rate: 1 gives 16, 2 gives 4, and any other value
        /// keeps the default 16. The rate goes to the data source, the hidden and visible tax
        /// fields, and then to _doChangeBillTax.
        /// </summary>
        public void doSetTax(object sender, EventArgs e)
        {
            var data = Form.DataSource as IHashObject;
            string taxValue = ((sender as DropDownEdit).Value).ToString();
            decimal billTax = 16;
            // A value that is not an integer string makes Convert.ToInt32 throw before anything is
            // written.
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
            // The picker is filtered by the current bill type, settlement unit, branch,
            // denominated unit and currency, which are passed as its page parameters.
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

            // The grid's current rows are saved before the picker opens, so the import can reject
            // rows that were already imported.
            IList oldGridData = Form.Grid.SaveData();
            // The branch is required only when the system uses branches; the denominated unit is
            // always required. Both checks run before the picker is created.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(pageParms["stypeid"]))&&SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(pageParms["btypeid"])), "请先选择结算单位！");
            var popup =  ObjectFactory.Create<InvoiceSelectBillAction>(typeof(InvoiceSelectBillAction));
            // Runs when the picker confirms: it fills the header from the first picked row, then
            // prepares each picked row and appends the checked ones.
            popup.Form.Ok += (sender1, e1) =>
            {
                IList selecteddata = popup.Form.gridptype.SaveData();
                if (selecteddata != null && selecteddata.Count > 0)
                {
                    // Loads the first row's source bill into the header as bill type 400.
                    // Pack.IsTriggerControlChange is raised only around that load.
                    Pack.IsTriggerControlChange = true;
                    ImportBillLoadCustomData((BillType)400, (selecteddata[0] as HashObject).GetValue<int>("billnumberid", -1), (IHashObject)null);
                    Pack.IsTriggerControlChange = false;

                    // The exchange rate comes from the first picked row only.
                    Form.ExchangeRate.Value = (selecteddata[0] as IHashObject)["rate"];
                }
                // If the picker returns null, nothing is imported.
                if (selecteddata == null) return;
                // Collects the product ids of all picked rows, checked or not, so the product
                // cache can be refreshed once at the end.
                object[] typeids = new object[selecteddata.Count];
                for (int i = 0; i < selecteddata.Count; i++)
                {
                    IHashObject modifyData = (IHashObject)(selecteddata[i]);



                    // The source detail id goes into both mainorderid and recordeditemid.
                    // recordeditemid is what the duplicate check below compares.
                    modifyData["mainorderid"] = modifyData["id"];//将调入单据的ID作为生成单据的MAINORDERID
                    modifyData["recordeditemid"] = modifyData["id"];
                    modifyData["mainbilltype"] = modifyData["billtype"];
                    CalAllMQTY(modifyData);

                    modifyData["beforeprice"] = modifyData["discountprice"];
                    // beforetotal is qty × discountprice rounded to 2 places; for example, 3 ×
                    // 1.333 = 3.999 gives 4.00.
                    modifyData["beforetotal"] = Math.roundTo(modifyData.GetValue<decimal>("qty") *
                                                             modifyData.GetValue<decimal?>("discountprice"), 2);
                    // The invoice cost price falls back to the discount price when the cost price
                    // is zero or absent.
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

                    // Unlike the other totals, discounttotal is rounded to the configured number
                    // of total digits.
                    modifyData["discounttotal"] = Math.roundTo(
                        modifyData.GetValue<decimal>("total") * modifyData.GetValue<decimal>("discount"), DigitConfig.GetRountDigit(DigitType.Total));
                    // unitrate is read before the recalculations below, so CalAllNQTY receives the
                    // source row's value.
                    string unitrate = modifyData.GetValue<string>("unitrate");
                    // The secondary-quantity recalculation runs only when the row carries a
                    // non-zero invoice quantity.
                    if (modifyData.GetValue<decimal>("invoiceqty", 0) != 0)
                        GridCalcRunner.MQtyChange(modifyData);//计算数量
                    AllowCurrenyTrac(modifyData);

                    //由暂估发票带过来的商品，设置商品对应的辅助单位

                    GridCalcRunner.SetAssistantUnit(modifyData);

                    typeids[i] = modifyData["typeid"];

                    CalAllNQTY(modifyData, unitrate);

                    // Source bill types 400 to 403 get a display name; any other type leaves
                    // sourcebillname unset.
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

                    // A row counts as already imported when its product id, recordeditemid and
                    // source bill type match an existing row and the new row is checked. In that
                    // case CheckError reports the product name.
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

                    // Only checked rows are appended, and CheckCanAppend runs before each append.
                    if (modifyData.GetValue<bool>("chk"))
                    {
                        Pack.Grid.CheckCanAppend();
                        Pack.Grid.AppendRowData(modifyData);
                    }
                    modifyData["nprice"] = modifyData["ndiscountprice"];

                    // The header is locked after import. DoRowDeleted unlocks it once the grid
                    // becomes empty.
                    SetHeaderEnable(false);
                    // Footer totals are masked when the user lacks the cost-price limit.
                    SetReplaceText(!Limit.LIMIT_CHECKCOSTPRICE);

                }
                XWClientBaseInfoCache.UpdateCache("ptype", "typeid", typeids);
            };
               
            //往单据添加查询条件
            pageParms.CopyTo(popup.PageParams);
            

            // The picker's parameters are copied in before it is shown modally, so its query uses
            // the current header values.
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
            
            // Currency stays read-only unless foreign currency is enabled, even when the header is
            // unlocked.
            Form.Currency.IsReadOnly = !enable || !SysData.IsForeignCurrency;
        }

        /// <summary>
        /// Sets mqty to qty / munitrate when munitrate has a value, so qty 12 with munitrate 4
        /// gives 3. A rate of 0 gives 0 instead of dividing, and text that is not numeric makes
        /// Convert.ToDecimal throw.
        /// </summary>
        public void CalAllMQTY(IHashObject re)
        {
            if (!string.IsNullOrEmpty(re.GetValue<string>("munitrate"))) re["mqty"] =
                Convert.ToDecimal(re["munitrate"]) == 0
                    ? 0
                    : Convert.ToDecimal(re.GetValue<string>("qty", "0"))/Convert.ToDecimal(re["munitrate"]);
        }
        /// <summary>
        /// Without a unit id, nqty and unitrate are cleared. With a unit and a non-empty unitrate,
        /// nqty = qty / unitrate, and 0 when the rate is 0. With a unit but an empty unitrate, the
        /// row is left as it is.
        /// </summary>
        public void CalAllNQTY(IHashObject re, string unitrate)
        {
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

        /// <summary>
        /// Invoice amounts are recalculated on a currency change only in opening-balance mode.
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                //根据没结算数量计算
                SetInvoiceMoney();
            }
        }

        public void DoGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // Outside opening-balance mode, editing a cell with no row data is cancelled.
            if (e.RowData == null && PageParams.GetValue<string>("isini", "0") == "0") e.Cancel = true;
            else
            {
                //赠品的情况下， 单价将不能编辑

                if (e.RowData != null)
                {
                    MessageBoxConfirmClosedHandler messageBoxConfirmClosedHandler = null;
                    // Gift rows cannot edit price and amount columns in normal mode, or the
                    // settled totals in opening-balance mode.
                    if ((e.RowData as HashObject).GetValue<int>("isgift", 0) == 1 )
                    {
                        string listData = string.Empty;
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
                    // The cost-edit prompt below uses this flag. After a confirmation closes, the
                    // next begin-edit passes without asking again and resets the flag.
                    var row = e.RowData as HashObject;
                    //不允许修改价格、金额
                    if (isShowModifyMsg)
                    {
                        isShowModifyMsg = false;
                    }
                    else
                    {
                        // When the cost-price limit is off and the row's nochange is not false,
                        // editing an editable price or total column first asks for confirmation.
                        // OK clears nochange and curmsaleprice, recalculates, writes the row back
                        // and refocuses the column; Cancel moves focus to qty.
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
                // With isallchange = 1, rows marked balancedforgoods = 1 keep their product,
                // price, tax, discount and total columns locked.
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
            // An empty grid unlocks the header and clears the settled total.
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

        

        protected override void BindBillInfo(IHashObject loadBill)
        {
            // A stored alert day of 9999 is cleared before the base binds the bill, matching the
            // on-load rule in Initialize.
            if (loadBill.GetValue<int>("alertday", 0) == 9999)
            {
                loadBill["alertday"] = null;
            }
            base.BindBillInfo(loadBill);

        }

        public void doAuditBill(object sender, EventArgs e)
        {
            // Audit acts by clicking the save-check button, and only while that button is enabled
            // and visible.
            if (Form.VaildataSave.IsEnabled && Form.VaildataSave.IsVisible) Form.VaildataSave.DoClick();//审核方法
        }
        /// <summary>
        /// Keeps nsaleprice fixed through the base quantity recalculation: if the base changed it,
        /// the old price is restored and NSalePriceChange recalculates from it. The three qty-based
        /// totals are then rebuilt at 2 places, so qty 4 with invoicecostprice 2.5 gives 10.00.
        /// </summary>
        public void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null)
            {
            }
            else
            {
                decimal changeBeforeValue = rowData.GetValue<decimal>("nsaleprice", 0);
                base.doMQtyChange(sender, e);

                // The row is read again from the selected grid row after the base call, and that
                // row is what gets compared and modified.
                rowData = Form.Grid.SelectedRowData;
                decimal changeAfterValue = rowData.GetValue<decimal>("nsaleprice", 0);

                if (changeBeforeValue != changeAfterValue)
                {
                    rowData["nsaleprice"] = changeBeforeValue;
                    GridCalcRunner.NSalePriceChange(rowData);
                    Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
                }

                rowData["invoicecosttotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("invoicecostprice"), 2);
                rowData["beforetotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("beforeprice"), 2);
                rowData["nbeforetotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("nbeforeprice"), 2);
                Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
            }
        }
        protected override bool doSaveCheck(Bill data)
        {
            // The detail checks run only if the base check passes.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        private bool CheckDetailsData(Bill data)
        {
            IList<BillDetail> details = data.details;
            for (int i = 0; i < details.Count; i++)
            {
                BillDetail d = details[i];
                // Messages number rows from 1, while __rowIndex counts from 0.
                string msg1 = string.Format("第{0}行商品没有填写", d.__rowIndex + 1);
                string msg2 = string.Format("第{0}行商品", d.__rowIndex + 1);

                //原币结算金额与价税合计必须同+或同-
                if (UIUtils.CheckAlert(!AppUtils.IsNullOrZero(d.ncompletetotal)&&(d.taxtotal*d.ncompletetotal < 0), msg2 + "已结算原币金额与价税合计正负不一致！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.NCompleteTotal, d.__rowIndex);



                //结算数量与数量必须同+或同-
                if (UIUtils.CheckAlert(!AppUtils.IsNullOrZero(d.completeqty) && (d.completeqty*d.qty<0), msg2 + "已结算数量与采购数量正负不一致！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.CompleteQty, d.__rowIndex);

                               

            }
            return true;
        }
        /// <summary>
        /// Works like doMQtyChange, but for the main quantity column.
        /// </summary>
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null)
            {
            }
            else
            {
                decimal changeBeforeValue = rowData.GetValue<decimal>("nsaleprice", 0);
                base.doQtyChange(sender, e);

                rowData = Form.Grid.SelectedRowData;
                decimal changeAfterValue = rowData.GetValue<decimal>("nsaleprice", 0);

                if (changeBeforeValue != changeAfterValue)
                {
                    rowData["nsaleprice"] = changeBeforeValue;
                    GridCalcRunner.NSalePriceChange(rowData);
                    Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
                }

                rowData["invoicecosttotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("invoicecostprice"), 2);
                rowData["beforetotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("beforeprice"), 2);
                rowData["nbeforetotal"] = Math.roundTo(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("nbeforeprice"), 2);
                Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
            }
        }
       
        public void StateChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData as IHashObject;
            // Marking a row as a gift sets its price to 0 and recalculates through the
            // price-change handler.
            if (rowData.GetValue<int>("isgift") == 1)
            {
                rowData["curmsaleprice"] = 0;
                doCurmSalePriceChange(sender, e);
            }
        }

        

        public void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            base.doNoCostDisplayText(sender, e);
            var data = e.RowData as IHashObject;
            // Masks every cell of a non-empty row when the cost-price limit is off and the row's
            // nochange is not false.
            if (data != null && data.Count != 0 && !Limit.LIMIT_CHECKCOSTPRICE && data.GetValue<bool>("nochange", true))
            {
                
                e.Text = "****";
            }
        }


        protected override void doSetRelaceText(IHashObject iHashObject)
        {
            // Footers are masked only for data that has details and whose nochange is not false.
            if (!Limit.LIMIT_CHECKCOSTPRICE && iHashObject.ContainsKey("details") && (bool)iHashObject.GetValue<bool>("nochange", true))
            {
                SetReplaceText(true);
            }
        }

        /// <summary>
        /// Masks the cost footers when hide is true and clears the mask when it is false.
        /// </summary>
        private void SetReplaceText(bool hide)
        {
            var grid = Form.Grid;
            // The unsettled totals in this list are the same columns that _refreshUI shows or
            // hides.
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
            // The product's default buy tax rate overrides the row tax only when it is non-empty;
            // otherwise the base's value stays.
            if (selectedData.GetValue<string>("buydefaultrate", "") != ""
                && selectedData.GetValue<string>("buydefaultrate", "") != null)
                rowData["tax"] = selectedData.GetValue<decimal>("buydefaultrate");
        }

        internal void DoLoad(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// 当使用第三方调用该Action时，使用的构造函数
        /// </summary>
        /// <param name="form"></param>
        public ReceiptForBuyBillAction(ReceiptForBuyBillForm form):base(form)
        {
        }

        public ReceiptForBuyBillAction()
        {
        }

        #region // Form 相关方法（创建 Form 对象和销毁）
        /// <summary>
        /// 创建 ReceiptForBuyBillForm 窗口对象
        /// </summary>
        /// <returns>返回 ReceiptForBuyBillForm 窗口对象</returns>
        protected override ReceiptForBuyBillForm CreateForm()
        {
            // The form layout is loaded from the GAML file at this relative path.
            return GamlReader.LoadForm<ReceiptForBuyBillForm>("Vch/ReceiptForBuyBill.gaml");
        }
        #endregion
        /// <summary>
        /// Applies the same 9999-to-empty alert-day rule as the Loaded handler in Initialize.
        /// </summary>
        private void dyg(object sender, EventArgs args) 
        {
            if (Form.AlertDay.Value == null)
                return;
            if (Form.AlertDay.Value.ToString() == "9999")
            {
                Form.AlertDay.Value = null;
            }
        }
        
        /// <summary>
        /// Set by the confirm callback in DoGridCellBeginEdit and reset by the next begin-edit, so
        /// the reopened edit does not prompt again.
        /// </summary>
        private bool isShowModifyMsg = false;
    }
}
