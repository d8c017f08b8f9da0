// Moved here from SaleBillAction (.Handlers: DoExpenseBill, doGetCostPrice, doQuoteBillOrder; .4: DoQueryOrder,
// DoExpressPrintClick, DoExpressPrintSetClick; .5: ImportProduceModel; .2: SetBtypeAppend, NoPriceLimitSet) and
// SendBackBillAction (doPriceChangeBySelf, doTotalChangeBySelf; the body of its doImport as ImportSaleDetails) so
// that SendPtypeBillAction, whose form is the sale form's twin, shares them: the controls are reached through Pack by name, the sale services' calls through ISaleFormService.
using System;
using System.Collections;
using System.ComponentModel;
using SelneFen.Vch;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Print;
using CarpaClient.QP.Stat;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService>
    {
        /// <summary>
        /// 费用录入点击事件(对应菜单项FyBill)：费用单以本单数据打开。
        /// </summary>
        public void DoExpenseBill(object sender, EventArgs e)
        {
            if (Pack.FyBill.IsVisible && Pack.FyBill.IsEnabled && Pack.BillAssistant.IsVisible)
            {
                PageAction pa = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(ExpenseBillAction));
                IHashObject data = Form.SaveData().Clone();
                data["atypeid1name"] = Pack.Atypeid1CanSelect.Text.Trim();
                ActionFormEvent afe = new ActionFormEvent();
                afe.doExecuteMDI(pa, data, Form);
            }
        }

        /// <summary>
        /// 获取商品成本价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetCostPrice(object sender, System.EventArgs e)
        {
            if (!Limit.LIMIT_CHECKCOSTPRICE) return;
            if (Pack.Grid.IsReadOnly) return;
            // While a bill is being audited, the lookup only runs when the audit value is 2. The
            // cost refresh below follows the same rule.
            if (Pack._auditFlag && Pack.AuditValue != 2) return;

            IHashObject gridDetail = Pack.Grid.SelectedRowData;
            if (gridDetail == null) return;
            if (string.IsNullOrEmpty(gridDetail.GetValue<string>("typeid"))) return;
            // A warehouse is required, either the row's own ktypeid or the header stock as a
            // fallback. With neither, there is nothing to query.
            if (string.IsNullOrEmpty(System.Convert.ToString(Pack.stockEdit.Value)) && string.IsNullOrEmpty(gridDetail.GetValue<string>("ktypeid"))) return;

            HashObject postData = new HashObject();
            postData["typeid"] = gridDetail.GetValue<string>("typeid");
            postData["ktypeid"] = string.IsNullOrEmpty(gridDetail.GetValue<string>("ktypeid")) ? Pack.stockEdit.Value : gridDetail.GetValue<string>("ktypeid");
            postData["qty"] = gridDetail.GetValue<decimal>("qty");
            postData["isunittwo"] = gridDetail.GetValue<string>("isunittwo");
            postData["unitrate"] = gridDetail.GetValue<decimal>("unitrate");
            string retData;
            if (SysData.Costing == 3)
            {
                retData = gridDetail.GetValue<string>("goodsnumberprice", "");
                // In costing mode 3, the row's stored price is used instead of a server call. A
                // stored "-1" means no cost and is treated as empty.
                if (retData == "-1") retData = "";
            }
            else
            {
                retData = ((ISaleFormService)Service).GetPtypeCostPrice(postData);
            }

            decimal retPrice = new decimal(0);
            // Text that does not parse as a number gives an empty result, and the label is left
            // untouched.
            if (decimal.TryParse(retData, out retPrice))
            {
                retData = Math.roundTo(retPrice, 4).toString();
            }
            else
            {
                retData = "";
            }

            if (retData != "")
            {
                // Each successful call toggles the cost label, so the same shortcut shows it and
                // then hides it. The text is still updated when the label is hidden.
                Pack.PtypeCostPrice.IsVisible = !ifShowed;
                ifShowed = !ifShowed;
                Pack.PtypeCostPrice.Text = retData;
            }
        }

        /// <summary>
        /// 调入报价单(对应菜单项LoadQuoteAskBill，单据类型184)：选中报价单的未用数量成为明细，表头空着的职员、部门、
        /// 往来单位取第一张报价单的（SaleOrderBillAction.doQuoteBillOrder）。
        /// </summary>
        public void doQuoteBillOrder(object sender, EventArgs e)
        {
            var bill = Form.SaveData().Clone();
            if (AppUtilsClient.IsA8Version())
            {
                UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Value.ToString()), "请先选择分支机构！");
            }
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Value.ToString()), "请先选择往来单位！");
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(SelectDraftBillNewAction));
            action.PageParams["billType"] = 184;
            action.PageParams["OperateType"] = 184;
            action.PageParams["ktypeid"] = Pack.stockEdit.Value;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value;
            if (AppUtilsClient.IsA8Version())
                action.PageParams["stypeid"] = Pack.Subsite.Value;
            else
                action.PageParams["stypeid"] = "00001";
            action.PageParams["billcount"] = billDetails.Count;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2)
            {
                var stockid = Pack.stockEdit.Value.ToString();
                var stockname = Pack.stockEdit.Text.ToString();
                var findBill = action.Form.SaveData();
                var items1 = (IList)((SelectDraftBillNewAction)action).Form.SelectedBill.Value;
                for (var i = 0; i < items1.Count; i++) AllowCurrenyTrac((IHashObject)items1[i]);
                var items = (IList)findBill["SelectedItems"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    var rowData = new StatUtils().doImportBillRowData((HashObject)items[i]);
                    var data = new HashObject();
                    _initDetailData(data);
                    var newrowdata = (IHashObject)data.CombineHash(rowData);
                    // A quotation line brings over only its not-yet-used quantity.
                    newrowdata["qty"] = rowData["notuseqty"];
                    GridCalcRunner.NewQtyChange(newrowdata);
                    // The warehouse comes from the previous last line, then is overridden by the
                    // header warehouse when one is set. The first cargo of that warehouse is then
                    // used.
                    if (billDetails.Count != 0)
                    {
                        newrowdata["ktypeid"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("ktypeid") ?? "";
                        newrowdata["kfullname"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("kfullname") ?? "";
                    }
                    if (!string.IsNullOrEmpty(stockid))
                    {
                        newrowdata["ktypeid"] = stockid;
                        newrowdata["kfullname"] = stockname;
                    }
                    if (!string.IsNullOrEmpty(newrowdata.GetValue<string>("ktypeid", "")))
                    {
                        IList cargodata = Service.GetKtypeCargo(newrowdata.GetValue<string>("ktypeid", ""));
                        newrowdata["cargoid"] = (cargodata[0] as IHashObject).GetValue<int>("cargoid", 0);
                        newrowdata["cargofullname"] = (cargodata[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                    newrowdata["pricesource"] = "来自调入报价单";
                    GridCalcRunner.SetAssistantUnit(newrowdata);
                    newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));
                    billDetails.Add(newrowdata);
                }
                items = (IList)findBill["SelectedBill"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    HashObject rowData = (HashObject)items[i];
                    AllowCurrenyTrac(rowData);
                }
                // Header fields are taken from the first selected quotation, and only fill the
                // employee, department and customer when those are still empty. findData requires
                // at least one selected bill.
                var findData = items[0] as IHashObject;
                bool ifExecuteEvent = false;
                if (string.IsNullOrEmpty(Pack.Employee.Text))
                {
                    bill["etypeid"] = findData["etypeid"];
                    bill["efullname"] = ((ISaleFormService)Service).GetBaseFullName("employee", findData["etypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Pack.Department.Text))
                {
                    bill["dtypeid"] = findData["dtypeid"];
                    bill["dfullname"] = ((ISaleFormService)Service).GetBaseFullName("department", findData["dtypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Pack.Btype.Text))
                {
                    bill["dealbtypeid"] = findData["dealbtypeid"];
                    bill["dealbname"] = ((ISaleFormService)Service).GetBaseFullName("btype", findData["dealbtypeid"].ToString());
                    SetPriceReadOnly(findData);
                    SetZk(findData);
                }
                bill["explain"] = findData["explain"];
                bill["comment"] = findData["comment"];
                bill["rate"] = findData["rate"];
                bill["sysrow"] = findData["sysrow"];
                bill["details"] = billDetails;
                if (Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
                {
                    var details = Service.GetCustomerCode(bill["dealbtypeid"].ToString(), (IList)bill["details"]);
                    bill["details"] = details;
                }
                doAccountQty(bill);
                IHashObject customS = null;
                customS = this.CustomUtil.ImportCustomHeadData(BillType.SaleQuoteAsk, findData.GetValue<int>("billnumberid", -1), "", "", "", "", "", "");
                if (customS != null) foreach (var customInfo in customS) bill.Add(customInfo);
                Form.DataSource = bill;
                // ifExecuteEvent is never set, so the employee change is not raised here.
                if (ifExecuteEvent)
                { Pack.Employee.RaiseChange(); }
                _modified = true;
                // After a quotation is imported, the subsite and customer are locked. doRowDeleted
                // unlocks them when the grid becomes empty.
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            };
        }

        public void DoQueryOrder(object sender, EventArgs e)
        {
            // Users without sales order search permission get a message, and the search page is
            // never opened.
            if (!Limit.LIMIT_SALEORDER_SEARCH)
            {
                MessageBox.Show("无销售订单查询权限！");
                return;
            }
            if (Pack.QueryOrder.IsVisible && Pack.QueryOrder.IsEnabled)
            {
                HashObject param = new HashObject();
                param.Add("type", "sale");
                param.Add("billnumberid", Pack.BillNumberId.Value);
                param.Add("isshowtype",true);
                PageManager.ShowPage("~/Vch/J_SearchOrderBillBase.gaml", param);

                // After the order search page closes, a read-only host form is closed as well. Its
                // parent form is closed too, unless its title is "经营历程".
                if (Pack.Form != null)
                {
                    if (Pack.Grid.IsReadOnly)
                    {
                        Pack.Form.Close();
                        if (Pack.Form.ParentForm != null)
                        {
                            if (Pack.Form.ParentForm.Title != "经营历程")
                                Pack.Form.ParentForm.Close();
                        }
                    }
                }
            }
        }

        public void DoExpressPrintClick(object sender, EventArgs e)
        {
            // Both print-manager checks run before anything else, so the modal never opens without
            // a usable, current print manager.
            UIUtils.CheckError(!PrintUpdateHelper.IsSetupPrint(), "检测到打印管理器没有安装!请下载安装最新的打印管理器");
            UIUtils.CheckError(PrintUpdateHelper.IsRepotNeedUpdate(), "检测到打印管理器有新版本!请及时更新以保证快递单打印功能正常使用");
            string btypeID = Convert.ToString(Pack.Btype.Value);
            // A trading unit is required, because it is the only entry put into btypeList.
            UIUtils.CheckError(string.IsNullOrEmpty(btypeID), "请选择往来单位！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressModelSelectAction));
            //传入标志1，代表是快递单打印，而且不需要跳转
            action.PageParams["flag"] = "1";
            //往来单位列表
            IList BtypeList = new HashObjectList();
            HashObject aBtype = new HashObject();
            aBtype["btypeid"] = btypeID;
            BtypeList.Add(aBtype);
            //自定义信息
            IHashObject cusData = CustomUtil.Service.GetCustomList(BillType.PickBill);
            if (cusData != null && cusData.Count > 0)
            {
                var custominfo = cusData["head"] as IList;
                IHashObject headCustomData = CustomUtil.GetHeadCustomData(false, true);
                for (int i = 0; i < custominfo.Count; i++)
                {
                    IHashObject one = custominfo[i] as HashObject;
                    string key = one.GetValue<string>("columnname");
                    one[key.ToLower()] = headCustomData[key.ToLower()];
                }
                action.PageParams["custominfo"] = custominfo;
            }
            action.PageParams["etypied"] = Pack.Employee.Value;
            action.PageParams["efullname"] = Pack.Employee.Text;
            action.PageParams["btypeList"] = BtypeList;
            action.PageParams["waybillcode"] = Pack.WayBillcode.Value;
            action.PageParams["goodsnumber"] = Pack.GoodsNumber.Value;
            action.PageParams["packway"] = Pack.PackWay.Value;
            action.PageParams["tel"] = Pack.Tel.Text;
            action.PageParams["deliveryaddress"] = Pack.edAddress.Value;
            action.PageParams["explain"] = Pack.Explain.Value;
            action.PageParams["comment"] = Pack.Comment.Value;
            // btypeList is assigned twice, both times with the same list.
            action.PageParams["btypeList"] = BtypeList;
            action.ExecuteModal();
        }

        /// <summary>
        /// This builds the same parameters as express printing, but with flag "2" to open setup
        /// instead of printing.
        /// </summary>
        public void DoExpressPrintSetClick(object sender, EventArgs e)
        {
            UIUtils.CheckError(!PrintUpdateHelper.IsSetupPrint(), "检测到打印管理器没有安装!请下载安装最新的打印管理器");
            UIUtils.CheckError(PrintUpdateHelper.IsRepotNeedUpdate(), "检测到打印管理器有新版本!请及时更新以保证快递单打印功能正常使用");
            string btypeID = Convert.ToString(Pack.Btype.Value);
            UIUtils.CheckError(string.IsNullOrEmpty(btypeID), "请选择往来单位！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressModelSelectAction));
            //传入标志2，代表是快递单设置，而且不需要跳转
            action.PageParams["flag"] = "2";
            //往来单位列表
            IList BtypeList = new HashObjectList();
            HashObject aBtype = new HashObject();
            aBtype["btypeid"] = btypeID;
            BtypeList.Add(aBtype);
            //自定义信息
            IHashObject cusData = CustomUtil.Service.GetCustomList(BillType.PickBill);
            if (cusData != null && cusData.Count > 0)
            {
                var custominfo = cusData["head"] as IList;
                IHashObject headCustomData = CustomUtil.GetHeadCustomData(false, true);
                for (int i = 0; i < custominfo.Count; i++)
                {
                    IHashObject one = custominfo[i] as HashObject;
                    string key = one.GetValue<string>("columnname");
                    one[key.ToLower()] = headCustomData[key.ToLower()];
                }
                action.PageParams["custominfo"] = custominfo;
            }
            action.PageParams["etypied"] = Pack.Employee.Value;
            action.PageParams["efullname"] = Pack.Employee.Text;
            action.PageParams["btypeList"] = BtypeList;
            action.PageParams["waybillcode"] = Pack.WayBillcode.Value;
            action.PageParams["goodsnumber"] = Pack.GoodsNumber.Value;
            action.PageParams["packway"] = Pack.PackWay.Value;
            action.PageParams["tel"] = Pack.Tel.Text;
            action.PageParams["deliveryaddress"] = Pack.edAddress.Value;
            action.PageParams["explain"] = Pack.Explain.Value;
            action.PageParams["comment"] = Pack.Comment.Value;
            action.ExecuteModal();
        }

        /// <summary>
        /// 按生产领料导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportProduceModel(object sender, EventArgs e)
        {
            // Runs only when the import button is both visible and enabled.
            if (!Pack.ProduceModel.IsVisible ||
                !Pack.ProduceModel.IsEnabled)
                return;
            // Stock, customer and settlement unit are required before the template window opens.
            UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Pack.stockEdit.Value), "出库仓库不能为空！");
            UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Pack.Btype.Value), "往来单位不能为空！");
            UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Pack.Denominated.Value), "结算单位不能为空！");
            // A clone is sent, so setting atypeid1 on it does not change the form data.
            var bill = Form.SaveData().Clone();
            bill["atypeid1"] = Pack.Atypeid1CanSelect.Value;
            bill["atypeid1name"] = Pack.Atypeid1CanSelect.Text;
            var billDetails = bill["details"] as IList;
            var modelAction = ObjectFactory.Create<ImportProduceModelAction>();
            modelAction.PageParams["TempName"] = "";
            modelAction.PageParams["PtypeId"] = "";
            // The sale stock is passed as both in and out stock.
            modelAction.PageParams["instock"] = Pack.stockEdit.Value.ToString();
            modelAction.PageParams["outstock"] = Pack.stockEdit.Value.ToString();
            if (SysData.IfSType)
            {
                modelAction.PageParams["stypeid"] = Pack.Subsite.Value;
            }
            else
            {
                modelAction.PageParams["stypeid"] = "";
            }
            modelAction.ExecuteModal();
            // The import result replaces the whole grid. OriginalDetailData is stored from the
            // same list, so both start equal.
            modelAction.Form.Ok +=
                (sender1, e2) =>
                {
                    ((GoodsBillServiceProxy)Service).ImportFromProduceModel(
                       modelAction.ReturnRowData.GetValue<string>("ptemptypenid"),
                       Pack.stockEdit.Value.ToString(),
                       CarpaClient.UserInfo.UserID, false,
                       billDetails, 1.ToString(), true,
                       new Carpa.Net.WebServiceSucceedEventHandler<IList>((result =>
                       {
                           Pack.OriginalDetailData = CarpaClient.UserInfo.SerializeHashObject(result);
                           Pack.Grid.DataSource = result;
                       }))
                    );
                };
        }

        /// <summary>
        /// 选择往来单位后，带出收款天数、折扣和价格等级
        /// </summary>
        protected void SetBtypeAppend(IHashObject result, bool isdenominated)
        {
            bool cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);
                        IHashObject dataSource = (IHashObject)Pack.Form.DataSource;
            string limitfield = "arlimittime";
            if (isdenominated) limitfield = "selfarlimittime";
            DateLimitEdit alertDay = Pack.AlertDay;
            // 9999 in the customer's payment-days field means no limit, so the alert day is
            // cleared instead of being set to 9999.
            if (result.GetValue<int>(limitfield) != 9999)
            {
                alertDay.Value = result.GetValue<int>(limitfield);
                dataSource[alertDay.DataField] = result.GetValue<int>(limitfield);
            }
            else
            {
                alertDay.Value = null;
                dataSource[alertDay.DataField] = null;
            }
            // With month-day collection switched on, the payment days are recalculated from the
            // bill date and override the value above. Nothing is recalculated while the bill date
            // is empty.
            if (result.GetValue<int>("chkskmonthday") == 1)
            {
                if (Pack.BillDate.Value != null)
                {
                    int? day = ClientBillUtils.CalcAlertDay(result, DateTime.Parse(Pack.BillDate.Value.ToString()), (int)Pack.BillType);
                    alertDay.Value = day;
                    dataSource[alertDay.DataField] = day;
                }
            }
            if (isdenominated) return;

            NumberEdit discount = Pack.Discount;
            // The customer's sale discount is applied only when no exchange coupon is used and the
            // grid type is "2" or "4". The grid is only recalculated when this is not a cost-price
            // sale.
            bool noExchangeCoupon = Pack.UseExchangeCoupon == null || (int)(Pack.UseExchangeCoupon.Value ?? 0) == 0;
            if (noExchangeCoupon && result.ContainsKey("salezekou") && result["salezekou"] != null
                && (dataSource["gridtype"].ToString() == "2" || dataSource["gridtype"].ToString() == "4"))
            {
                dataSource[discount.DataField] = result["salezekou"];
                if (!Pack.costSaleCheck.IsChecked)
                    this.GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discount.Value = result["salezekou"];
            }

            DropDownEdit priceType = Pack.PriceType;
            // A price level of empty or "0" means none was set. The grid stays editable and no
            // warning is shown.
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
            {
                bool notFound = true;
                // The loop finds the customer's price level among the dropdown items. A value of
                // "0.0000000000" counts as found even when no item matches.
                for (int i = 0, count = priceType.ItemCount; i < count; i++)
                {
                    ListItem item = priceType.Items[i];
                    if (item.Value.ToString() == result["price"].ToString())
                    {
                        priceType.Value = result["price"];
                        notFound = false;
                    }
                    else if (result["price"].ToString() == "0.0000000000")
                    {
                        notFound = false;
                    }
                }
                // The grid, save and draft are locked only when the level is missing and price
                // changes are forbidden. A missing level always gives a warning.
                NoPriceLimitSet(!notFound || !cannotmodifyprice);
                UIUtils.CheckAlert(notFound, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
            }
            else
            {
                NoPriceLimitSet(true);
            }
        }

        /// <summary>
        /// 不允许修改价格后 ，保存 复核 按钮是否可用
        /// </summary>
        /// <param name="b"></param>
        protected void NoPriceLimitSet(bool b)
        {
            Pack.Grid.IsReadOnly = !b;
            Pack.VaildataSave.IsEnabled = b;
            Pack.VaildataDraft.IsEnabled = b;
        }

        /// <summary>
        /// 当开票成本单价变化的时候，重新计算成本金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPriceChangeBySelf(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowValue = Pack.Grid.SelectedRowData;
            // GetValue with a "" default yields null only when the stored value is null. In that
            // case the cost total is cleared as well, so a cleared cost price never leaves an old
            // total behind.
            if (rowValue.GetValue<string>("costprice", "") == null)
            {
                rowValue["costtotal"] = null;
            }
            else if (rowValue.GetValue<string>("costprice", "") != null && rowValue.GetValue<string>("costprice", "") != "")
            {
                // Cost total is recalculated as cost price times base quantity, for example 2.5 ×
                // 4 = 10. A missing quantity counts as 0, so the total becomes 0 rather than null.
                rowValue["costtotal"] = rowValue.GetValue<decimal>("costprice", 0) * rowValue.GetValue<decimal>("qty", 0);
            }
            Pack.Grid.ModifyRowData(Pack.Grid.SelectedRowIndex, rowValue, true);
        }

        /// <summary>
        /// 当成本金额被改变时触发，重新计算成本单价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTotalChangeBySelf(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowValue = Pack.Grid.SelectedRowData;
            if (rowValue.GetValue<string>("costtotal", "") == null)
            {
                rowValue["costprice"] = null;
            }
            else if (rowValue.GetValue<string>("costtotal", "") != null && rowValue.GetValue<string>("costtotal", "") != "" )
            {
                // Division runs only when the quantity is present and non-zero. With a zero or
                // empty quantity the old cost price stays as it was instead of raising a
                // divide-by-zero error.
                if (rowValue.GetValue<string>("qty", "") != null && rowValue.GetValue<string>("qty", "") != "" && rowValue.GetValue<decimal>("qty", 0) != 0)
                {
                    // Cost price is derived back from the total, for example 10 / 4 = 2.5. The
                    // result is not rounded here.
                    rowValue["costprice"] = rowValue.GetValue<decimal>("costtotal", 0) / rowValue.GetValue<decimal>("qty", 0);
                }
            }
            Pack.Grid.ModifyRowData(Pack.Grid.SelectedRowIndex, rowValue, true);
        }

        /// <summary>
        /// 明细导入(SendBackBillAction.doImport，发出商品退货单、发出商品出库单与销售单共用)：导入控件按单据类型与模板
        /// 收集明细，取回的行按导入的价格、辅助数量、折扣、税率算好后加到表格末尾。
        /// </summary>
        /// <param name="billType">导入数据所属的单据类型</param>
        /// <param name="template">导入模板</param>
        /// <param name="priceField">取价字段(随单据的价格类型)</param>
        protected void ImportSaleDetails(string billType, string template, string priceField)
        {
            if (!Pack.BillAssistant.IsVisible) return;
            var dbill = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(dbill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(dbill.GetValue<string>("ktypeid")), "请选择仓库！");

            // The import key joins the user ID, the bill type and the branch ID using the
            // separator characters shown. The branch part is empty when no branch is selected.
            string uID = UserInfo.UserID + "я" + billType + "#" + dbill.GetValue<string>("stypeid");

            // Staged import rows for this user and bill type are cleared both before the template
            // is sent and after the rows are merged. This keeps a later import from picking up
            // rows left over from an earlier one.
            Service.DeleteImportInfo(UserInfo.UserID, billType);

            var parameter = new HashObject();
            parameter.Add(CarpaClient.ImportOCX.ConfigKeyData.UserID, uID);
            parameter.Add("billtype", billType);
            var importRowKey = CarpaClient.ImportOCX.ImportUtils.Add(parameter);
            CarpaClient.ImportOCX.ImportUtils.SendConfigData(template, importRowKey);
            IList rows = this.Service.ShowImportInfoByPrices(UserInfo.UserID, billType, (Pack.Subsite.Value ?? string.Empty).ToString(), priceField);
            if (rows.Count > 0)
            {
                //当前单据的情况
                IList gridCurrent = Pack.Grid.SaveData();
                if (!this.isMulKtype)
                {
                    foreach (IHashObject row in gridCurrent)
                    {
                        row["accountqty"] = null;
                    }
                }
                var showpriceyh = 0;
                for (int i = 0, len = rows.Count; i < len; i++)
                {
                    HashObject row = (HashObject)rows[i];
                    row["pricesource"] = "来自单据信息导入".ToString();
                    // A null or blank strprice falls back to curmsaleprice2. Otherwise the given
                    // price becomes the pre-discount sale price.
                    if (row["strprice"] == null)
                    {
                        row["price"] = row["curmsaleprice2"];
                        row["strprice"] = row["curmsaleprice2"];
                        showpriceyh = 0;
                    }
                    else if (row["strprice"].ToString().Trim().Length == 0)
                    {
                        row["price"] = row["curmsaleprice2"];
                        row["strprice"] = row["curmsaleprice2"];
                        showpriceyh = 0;
                    }
                    else
                    {
                        row["curmsaleprice"] = row["strprice"];
                        showpriceyh = 1;
                    }

                    // Blank tax and discount cells inherit the bill-header values as entered text.
                    if (row["tax"] == null)
                    {
                        row["tax"] = Pack.Tax.Text.Trim();
                    }
                    else if (row["tax"].ToString().Trim().Length == 0)
                    {
                        row["tax"] = Pack.Tax.Text.Trim();
                    }
                    if (row["discount"] == null)
                    {
                        row["discount"] = Pack.Discount.Text.Trim();
                    }
                    else if (row["discount"].ToString().Trim().Length == 0)
                    {
                        row["discount"] = Pack.Discount.Text.Trim();
                    }
                    if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate && string.IsNullOrEmpty(row.GetValue<string>("producedate", string.Empty)))
                    {
                        row["producedate"] = Pack.BillDate.Value;
                    }
                    // The expiry date is filled only when there is a production date, a non-zero
                    // shelf-life day count, and no expiry date yet. For example, a production date
                    // plus 30 days gives the expiry date.
                    if (UserConfig.ChangeDateCalculate && UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate && !string.IsNullOrEmpty(row.GetValue<string>("producedate", string.Empty)) && row.GetValue<int>("usefullifeday") != 0 && string.IsNullOrEmpty(row.GetValue<string>("validdate", string.Empty)))
                    {
                        row["validdate"] = row.GetValue<DateTime>("producedate").AddDays(row.GetValue<int>("usefullifeday"));
                    }
                    var rowData = ToRowData(row);
                    // Each recalculation step runs only for a non-zero imported value. The order
                    // is price, then auxiliary quantity, then discount, then tax, so each later
                    // step works on amounts the earlier steps have already set.
                    if (row.GetValue<decimal>("strprice", 0) != 0)
                    {
                        rowData["curmsaleprice"] = row.GetValue<decimal>("strprice", 0);
                        this.GridCalcRunner.CurmSalePriceChange(rowData);
                    }
                    if (row.GetValue<decimal>("mqty", 0) != 0)
                    {
                        rowData["mqty"] = row.GetValue<decimal>("mqty");
                        this.GridCalcRunner.MQtyChange(rowData);
                    }
                    if (row.GetValue<decimal>("discount", 0) != 0)
                    {
                        rowData["discount"] = row.GetValue<decimal>("discount");
                        this.GridCalcRunner.AllDiscountChange(rowData);
                    }
                    if (row.GetValue<decimal>("tax", 0) != 0)
                    {
                        rowData["tax"] = row.GetValue<decimal>("tax");
                        this.GridCalcRunner.AllTaxChange(rowData);
                    }
                    //应收应付应开票的处理
                    AppBillUtils.GetGoodsOnlyCargo(Pack, null, rowData, rowData);
                    gridCurrent.Add(rowData);
                }
                Pack.Grid.DataSource = gridCurrent;
                // With a single warehouse, the header warehouse is cleared and the change handler
                // is run while IsTriggerOtherFunction is on, and then switched off again.
                if (!Pack._IfUseMulKtype)
                {
                    Pack.stockEdit.Value = "";
                    Pack.stockEdit.Text = "";
                    Pack.IsTriggerOtherFunction = true;
                    doKtypeChange(Pack.stockEdit, null);
                    Pack.IsTriggerOtherFunction = false;
                }
                Service.DeleteImportInfo(UserInfo.UserID, billType);  //删除后台备份的记录
            }
        }
    }
}
