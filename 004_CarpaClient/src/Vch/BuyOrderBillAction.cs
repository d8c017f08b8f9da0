using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.AC;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using CarpaClient.Utils;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 采购订单（单据类型 301，Vch/BuyOrderBill.gaml）：销售订单（SaleOrderBillAction）的采购一方，
    /// 采购的表体处理同进货单（BuyBillAction）。
    /// </summary>
    public class BuyOrderBillAction : GoodsBillAction<BuyOrderBillForm, BuyOrderBillServiceProxy>
    {
        #region 构造函数
        public BuyOrderBillAction(BuyOrderBillForm form)
            : base(form)
        { }

        public BuyOrderBillAction()
        { }
        #endregion

        protected override BuyOrderBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyOrderBillForm>("Vch/BuyOrderBill.gaml");
        }

        #region 界面事件
        public void doFormLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(delegate { });
            if ((int)(Form.BillNumberId.Value) == -1 || (!(Form.IfAudit.Value == null || ((bool)Form.IfAudit.Value)) && Convert.ToInt32(Form.AuaditValue.Value) != -9))
            {
                Form.PreSettle.IsEnabled = false;
            }
        }

        /// <summary>
        /// 选中供应商：带出采购折扣、进价类型，重取应收应付
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var selector = (XWSelector)(object)((XWSelectorEdit)sender).Selector;
            var result = (IHashObject)(object)selector.SelectedData;
            var formData = (IHashObject)Pack.Form.DataSource;
            if (!AppUtils.IsNullOrZero((decimal?)result["buyzekou"]) && (formData["gridtype"].ToString() == "2" || formData["gridtype"].ToString() == "4"))//采购进货折扣
            {
                formData[Form.Discount.DataField] = result["buyzekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));
                Form.Discount.Value = result["buyzekou"];
            }
            var priceTypeEdit = Pack.PriceType;
            if (result.ContainsKey("buyprice") && result.GetValue<string>("buyprice", "0") != "0")
            {
                bool isSet = true;
                for (int i = 0, count = priceTypeEdit.ItemCount; i < count; i++)
                {
                    ListItem item = priceTypeEdit.Items[i];
                    if (item.Value.ToString() == result["buyprice"].ToString())
                    {
                        priceTypeEdit.Value = result["buyprice"];
                        isSet = false;
                    }
                    else if (result["buyprice"].ToString() == "0.0000000000")
                    {
                        isSet = false;
                    }
                }
                UIUtils.CheckAlert(isSet, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }
            //重新获得应收应付金额
            GetYsYfTotal();
        }

        /// <summary>
        /// 载入订单
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            var form = Form;
            var action = ObjectFactory.Create<SelectOrderBillAction>(typeof(SelectOrderBillAction));
            action.PageParams["billType"] = 301;
            action.PageParams["stypeid"] = form.Subsite.Value;
            action.PageParams["dealbtypeid"] = form.Btype.Value;
            action.PageParams["dealbname"] = form.Btype.Text;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var data = action.ReturnRowData;
                SetAuditingFlag(data);
                LoadOrderBill(data);
            };
        }

        private void LoadOrderBill(IHashObject data)
        {
            data["billtype"] = 301;
            Service.LoadOrderBill(data, delegate(IHashObject result)
            {
                var loadBill = result["lodeBill"] as IHashObject;
                UIUtils.CheckError(loadBill == null, "没有找到订单!");
                doAccountQty(loadBill);
                Form.DataSource = loadBill;
                CostomFieldUtils.BindCoustomFieldValues(Form, Form.pnlList, loadBill, 20);
                ClientBillUtils.CreatePrintCountControl(Pack, result.GetValue<int>("printCount"));
                _refreshUI();
                RefreshAuditBill();
                GetYsYfTotal();
            });
        }

        /// <summary>
        /// 调入询价单
        /// </summary>
        public void doLoadAskBillOrder(object sender, EventArgs e)
        {
            LoadDraftBillRows(185);
        }

        /// <summary>
        /// 调入请购单
        /// </summary>
        public void LoadRequestBill(object sender, EventArgs e)
        {
            LoadDraftBillRows(204);
        }

        /// <summary>
        /// 选中的单据（billType）的明细加入本单，表头空的经手人、部门、供应商取第一张单据的（同销售订单调入报价单）。
        /// </summary>
        private void LoadDraftBillRows(int billType)
        {
            var bill = Form.SaveData().Clone();
            if (AppUtilsClient.IsA8Version())
            {
                UIUtils.CheckError(string.IsNullOrEmpty(Form.Subsite.Value.ToString()), "请先选择分支机构！");
            }
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Btype.Value.ToString()), "请先选择往来单位！");
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(SelectDraftBillNewAction));
            action.PageParams["billType"] = billType;
            action.PageParams["OperateType"] = billType;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["dealbtypeid"] = Form.Btype.Value;
            action.PageParams["stypeid"] = AppUtilsClient.IsA8Version() ? Form.Subsite.Value : "00001";
            action.PageParams["billcount"] = billDetails.Count;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2)
            {
                var findBill = action.Form.SaveData();
                AddImportedRows(billDetails, (IList)findBill["SelectedItems"]);
                var items = (IList)findBill["SelectedBill"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    AllowCurrenyTrac((IHashObject)items[i]);
                }
                var findData = items[0] as IHashObject;
                if (string.IsNullOrEmpty(Form.Employee.Text))
                {
                    bill["etypeid"] = findData["etypeid"];
                    bill["efullname"] = Service.GetBaseFullName("employee", findData["etypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Form.Department.Text))
                {
                    bill["dtypeid"] = findData["dtypeid"];
                    bill["dfullname"] = Service.GetBaseFullName("department", findData["dtypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Form.Btype.Text))
                {
                    bill["dealbtypeid"] = findData["dealbtypeid"];
                    bill["dealbname"] = Service.GetBaseFullName("btype", findData["dealbtypeid"].ToString());
                }
                bill["explain"] = findData["explain"];
                bill["comment"] = findData["comment"];
                bill["details"] = billDetails;
                doAccountQty(bill);
                Form.DataSource = bill;
                _modified = true;
            };
        }

        /// <summary>
        /// 以销定购：选中的销售订单明细由服务端转成采购订单的明细，加入本单。
        /// </summary>
        public void doLoadSaleOrder(object sender, EventArgs e)
        {
            var bill = Form.SaveData().Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(SelectDraftBillNewAction));
            action.PageParams["billType"] = 300;
            action.PageParams["OperateType"] = 300;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["billcount"] = billDetails.Count;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2)
            {
                var findBill = action.Form.SaveData();
                Service.LoadSaleOrderBill((IList)findBill["SelectedItems"], delegate(IList rows)
                {
                    AddImportedRows(billDetails, rows);
                    bill["details"] = billDetails;
                    doAccountQty(bill);
                    Form.DataSource = bill;
                    _modified = true;
                });
            };
        }

        /// <summary>
        /// 调入的明细行：新行的缺省值上盖调入的值，按数量重算，仓库取表头的。
        /// </summary>
        private void AddImportedRows(IList billDetails, IList rows)
        {
            var stockid = Form.Stock.Value == null ? string.Empty : Form.Stock.Value.ToString();
            for (int i = 0, j = rows.Count; i < j; i++)
            {
                var rowData = new StatUtils().doImportBillRowData((HashObject)rows[i]);
                var data = new HashObject();
                _initDetailData(data);
                var newrowdata = StringHelper.CombineHash(data, rowData);
                GridCalcRunner.NewQtyChange(newrowdata);
                if (!string.IsNullOrEmpty(stockid))
                {
                    newrowdata["ktypeid"] = stockid;
                    newrowdata["kfullname"] = Form.Stock.Text;
                }
                GridCalcRunner.SetAssistantUnit(newrowdata);
                newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));
                billDetails.Add(newrowdata);
            }
        }

        /// <summary>
        /// 单据信息导入（模版导入）
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            IHashObject bill = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("ktypeid")), "请选择仓库！");

            IsPriceTrackForImport();
            string strUserID = UserInfo.UserID + "я301#" + bill.GetValue<string>("stypeid");
            Service.DeleteImportInfo(UserInfo.UserID, "301");

            HashObject condition = new HashObject();
            condition.Add(ConfigKeyData.UserID, strUserID);
            condition.Add("billtype", "301");
            condition.Add("stypeid", Form.Subsite.Value);
            condition.Add("btypeid", Form.Btype.Value);
            condition.Add("denominated", Form.Denominated.Value);
            condition.Add("operator", UserInfo.UserID);
            ImportUtils.SendConfigData("采购订单模版.xml", ImportUtils.Add(condition));

            string pricetype = GetPricetype(Form.PriceType.Value);
            condition.Add("pricescolumnname", pricetype);
            IList dt = Service.ShowImportInfoByPricesAndTrack(condition);
            if (dt.Count == 0) return;

            IList temp = Form.Grid.SaveData();
            for (int i = 0, count = dt.Count; i < count; i++)
            {
                IHashObject row = dt[i] as HashObject;
                if (row["strprice"] == null || row["strprice"].ToString().Trim().Length == 0)
                {
                    row["price"] = row["curmsaleprice2"];
                    row["strprice"] = row["curmsaleprice2"];
                }
                else
                {
                    row["curmsaleprice"] = row["strprice"];
                }
                if (row["tax"] == null || row["tax"].ToString().Trim().Length == 0)
                {
                    row["tax"] = Form.Tax.Text.Trim();
                }
                if (row["discount"] == null || row["discount"].ToString().Trim().Length == 0)
                {
                    row["discount"] = Form.Discount.Text.Trim();
                }
                string checkStr = Form.PriceType.Value != null ? Form.PriceType.Value.ToString() : string.Empty;
                row["preprice" + checkStr] = string.IsNullOrEmpty(pricetype) ? string.Empty : row[pricetype.ToLower()];
                row["pricesource"] = "来自单据信息导入";

                IHashObject newRow = ToRowData(row);
                if (row.GetValue<decimal>("discount", 0) != 0)
                    newRow["discount"] = row.GetValue<decimal>("discount");
                if (row.GetValue<decimal>("tax", 0) != 0)
                    newRow["tax"] = row.GetValue<decimal>("tax");
                if (row.GetValue<decimal>("mqty", 0) != 0)
                {
                    newRow["mqty"] = row.GetValue<decimal>("mqty");
                    GridCalcRunner.NewMqtyChange(newRow);
                }
                if (row.GetValue<decimal>("strprice", 0) != 0)
                {
                    newRow["curmsaleprice"] = row.GetValue<decimal>("strprice", 0);
                    GridCalcRunner.CurmSalePriceChange(newRow);
                }
                newRow["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newRow.GetValue<string>("munit", ""), newRow.GetValue<decimal>("munitrate", 1).ToString("0.########"), newRow.GetValue<string>("unit", ""));
                newRow["pricesource"] = "来自单据信息导入";
                newRow["isgift"] = row.GetValue<int>("isgift", 0);
                ClientBillUtils.CalcUnitQty(newRow);
                temp.Add(newRow);
            }
            Form.Grid.DataSource = temp;
            if (!Pack._IfUseMulKtype)
            {
                Pack.IsTriggerOtherFunction = true;
                doKtypeChange(Form.Stock, null);
                Pack.IsTriggerOtherFunction = false;
            }
            else
            {
                bill = Form.SaveData();
                doAccountQty(bill);
            }
            Service.DeleteImportInfo(UserInfo.UserID, "301");
        }

        /// <summary>
        /// 根据进价类型取得对应的价格字段名（同进货单）
        /// </summary>
        public string GetPricetype(object d)
        {
            string pricetype = "";
            int number = Convert.ToInt32(d);
            if (number > 0 && number < 6)
            {
                pricetype = "PreBuyPrice" + number;
            }
            else if (number == 6)
            {
                pricetype = "TopBuyPrice";
            }
            else if (number == 7)
            {
                pricetype = "retailprice";
            }
            return pricetype;
        }

        /// <summary>
        /// 导入单据明细
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            IList billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["btypeid"] = Form.Btype.Value;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["isbuy"] = SysData.Edition == "5";
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                IHashObject returnData = action.Form.SaveData();
                IList returnBill = (IList)returnData["SelectedItems1"];
                for (int i = 0, count = returnBill.Count; i < count; i++)
                {
                    HashObject head = (HashObject)returnBill[i];
                    bill["explain"] = head.GetValue<string>("explain", "");
                    AllowCurrenyTrac(head);
                }
                IList returnRowData = (IList)returnData["SelectedItems"];
                for (int i = 0, count = returnRowData.Count; i < count; i++)
                {
                    IHashObject row = new StatUtils().doImportBillRowData((HashObject)returnRowData[i]);
                    HashObject normalRowData = new HashObject();
                    _initDetailData(normalRowData);
                    IHashObject newRow = StringHelper.CombineHash(normalRowData, row);
                    GridCalcRunner.CurrencyChange(newRow);
                    GridCalcRunner.SetAssistantUnit(newRow);
                    newRow["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newRow.GetValue<string>("munit", ""), newRow.GetValue<decimal>("munitrate", 1).ToString("0.########"), newRow.GetValue<string>("unit", ""));
                    billDetails.Add(newRow);
                }
                bill["details"] = billDetails;
                Form.DataSource = bill;
                doAccountQty(bill);
                _modified = true;
            };
        }

        /// <summary>
        /// 进价分析
        /// </summary>
        public void doBuyPriceAnalysis(object sender, EventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            UIUtils.CheckError(row == null || row.GetValue<string>("typeid", "") == "", "没有选中商品！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.BuyPriceAnalysisAction));
            row.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.PageParams["billtype"] = 301;
            action.ExecuteModal();
        }

        /// <summary>
        /// 预览条码打印：有条码、数量四舍五入后不小于1的商品行
        /// </summary>
        public void doMulBarPrint(object sender, EventArgs e)
        {
            string ptypeids = "";
            IHashObject bill = Form.SaveData().Clone();
            IList billDetails = (IList)bill["details"];
            UIUtils.CheckError(billDetails.Count == 0, "没有选择商品！");

            IDictionary<string, object> qtyHash = new HashObject();
            IDictionary<string, object> itemidHash = new HashObject();
            IDictionary<string, object> itemnameHash = new HashObject();
            IDictionary<string, object> cargoHash = new HashObject();
            IDictionary<string, object> goodsnumberHash = new HashObject();
            IDictionary<string, object> kfullnamesHash = new HashObject();
            IDictionary<string, object> producedateHash = new HashObject();
            IDictionary<string, object> validdateHash = new HashObject();
            string entrycodes = "";
            for (int i = 0, count = billDetails.Count; i < count; i++)
            {
                IHashObject checkB = (IHashObject)billDetails[i];
                if (checkB.GetValue<string>("typeid", "") != "" && checkB.GetValue<double>("qty", 0) >= 0.5 && checkB.GetValue<string>("entrycode", "") != "")
                {
                    ptypeids = ptypeids == "" ? checkB["typeid"].ToString() : ptypeids + "," + checkB["typeid"].ToString();
                    qtyHash[qtyHash.Count.ToString()] = checkB.GetValue<long>("qty", 1) == 0 ? 1 : checkB.GetValue<long>("qty", 1);
                    itemidHash[itemidHash.Count.ToString()] = checkB.GetValue<string>("itemid", "");
                    itemnameHash[itemnameHash.Count.ToString()] = checkB.GetValue<string>("itemname", "");
                    cargoHash[cargoHash.Count.ToString()] = checkB.GetValue<string>("cargofullname", "");
                    goodsnumberHash[goodsnumberHash.Count.ToString()] = checkB.GetValue<string>("goodsnumber", "");
                    kfullnamesHash[kfullnamesHash.Count.ToString()] = checkB.GetValue<string>("kfullname", "");
                    producedateHash[producedateHash.Count.ToString()] = checkB.GetValue<string>("producedate", "");
                    validdateHash[validdateHash.Count.ToString()] = checkB.GetValue<string>("validdate", "");
                }
                if (checkB.GetValue<string>("typeid", "") != "" && checkB.GetValue<string>("entrycode", "") != "")
                {
                    entrycodes = entrycodes + "," + checkB["typeid"].ToString();
                }
            }
            UIUtils.CheckError(entrycodes == "", "所选商品没有条码，不能打印！");
            UIUtils.CheckError(ptypeids == "", "没有数量四舍五入后大于或等于1且有条码的商品！");
            IHashObject condition = new HashObject();
            condition["billdate"] = Form.BillDate.Value;
            condition["cargofullnames"] = cargoHash;
            condition["goodsnumbers"] = goodsnumberHash;
            condition["kfullnames"] = kfullnamesHash;
            condition["ptypeid"] = ptypeids;
            condition["qty"] = qtyHash;
            condition["itemid"] = itemidHash;
            condition["itemname"] = itemnameHash;
            condition["frombill"] = "1";
            condition["stypeid"] = bill.GetValue<string>("stypeid");
            condition["sfullname"] = bill.GetValue<string>("sfullname");
            condition["producedates"] = producedateHash;
            condition["validdates"] = validdateHash;
            condition["billtype"] = BillType.BUYORDER_VCHTYPE;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiBarcodePrintAction));
            action.Form.Width = 800;
            action.Form.Height = 600;
            new ActionFormEvent().doExecuteModal(action, condition, Form);
        }

        /// <summary>
        /// 行渲染：到货完的行蓝色（被引用则不可编辑），已用行蓝色、中止行橙色、被引用行灰色，均不可编辑。
        /// </summary>
        public void doRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            doCellRendering(sender, e);
            var data = e.RowData as IHashObject;
            if (data == null) return;
            decimal qty = data.GetValue<decimal>("qty");
            decimal reachqty = data.GetValue<decimal>("reachqty");
            var isref = data.GetValue<int>("isref");
            Form.Grid.SetRowEnabled(e.RowIndex, true);
            if (reachqty > 0 && qty <= reachqty)
            {
                e.TextColor = "blue";
                if (isref > 0) Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else if (data.GetValue<bool>("ifused"))
            {
                e.TextColor = "blue";
                Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else if (data.GetValue<decimal>("billover") == 1)
            {
                e.TextColor = "#FF8000";
                Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else if (isref > 0)
            {
                e.TextColor = "gray";
                Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else if (e.TextColor == null)
            {
                e.TextColor = "#000000";
            }
        }

        public void doStopDetails(object sender, EventArgs e)
        {
            var pdata = Form.Grid.SelectedRowData;
            if (pdata == null) return;
            var data = new HashObject();
            var master = Form.SaveData();
            data["billnumberid"] = master["billnumberid"];
            data["orderbilltype"] = master["billtype"];
            data["orderid"] = pdata["orderid"];
            data["exectype"] = "Stop";
            var action = ObjFty.New<StopReasonAction>();
            action.ExecuteModal();
            action.Form.Ok += delegate(Object seder1, CancelEventArgs e1)
            {
                var stopreason = action.Form.SaveData().GetValue<string>("stopreason", "");
                MessageBoxConfirm.ConfirmOk("您确定中止该条明细？", delegate
                {
                    Service.StopOrFreeDetails(data, stopreason, delegate(string result1)
                    {
                        MessageBox.Show(result1);
                        if (result1.Equals("中止成功")) pdata["billover"] = 1;
                        pdata["stopreason"] = stopreason;
                        Form.Grid.ModifySelectedRowData(pdata);
                    });
                });
            };
        }

        public void doFreeStopDetails(object sender, EventArgs e)
        {
            var pdata = Form.Grid.SelectedRowData;
            if (pdata == null) return;
            var data = new HashObject();
            var master = Form.SaveData();
            data["billnumberid"] = master["billnumberid"];
            data["orderbilltype"] = master["billtype"];
            data["orderid"] = pdata["orderid"];
            data["exectype"] = "Free";
            MessageBoxConfirm.ConfirmOk("您确定解除中止该条明细？", delegate
            {
                Service.StopOrFreeDetails(data, "", delegate(string result)
                {
                    MessageBox.Show(result);
                    if (result.Equals("解除中止成功"))
                    {
                        pdata["billover"] = 0;
                        pdata["stopreason"] = "";
                    }
                    Form.Grid.ModifySelectedRowData(pdata);
                });
            });
        }

        /// <summary>
        /// 订金：按币种汇率折成本位币
        /// </summary>
        public void DoPerTotalChange(object sender, EventArgs e)
        {
            var pSlected = (IHashObject)Form.Currency.SelectedItem;
            if (pSlected == null)
            {
                return;
            }
            var rate = pSlected.GetValue<decimal>("rate", new decimal(0));
            var basistype = (EXCHANGE_RATE_RULE)(pSlected.GetValue<int>("basistype") == 0 ? 0 : 1);
            var newq = new CurrencyRateUse();
            Form.DataController.SetValue(Form.syspreTotal.DataField, newq.GetStandardMoney(Convert.ToDecimal(Form.preTotal.Value ?? 0), rate, basistype));
            Form.DataController.SetValue(Form.TotalInmoney.DataField, newq.GetStandardMoney(Convert.ToDecimal(Form.NTotalInmoney.Value ?? 0), rate, basistype));
        }

        /// <summary>
        /// 订金结算
        /// </summary>
        public void doPreSettle(object sender, EventArgs e)
        {
            if (!Form.PreSettle.IsVisible || !Form.PreSettle.IsEnabled) return;
            DoPerTotalChange(Form.preTotal, EventArgs.Empty);
            new StatUtils().PreSettle(Form.SaveData(), "buy");
        }

        public void doSaveDraft(object sender, EventArgs e)
        {
            if (Form.VaildataDraft.IsEnabled) { Form.VaildataDraft.DoClick(); }
        }

        /// <summary>
        /// 历史销售情况
        /// </summary>
        public void doLsxsqk(object sender, EventArgs e)
        {
            if (Form.HisSaleInof.IsVisible && Form.HisSaleInof.IsEnabled)
            {
                doShowHisSaleInfo(sender, e);
            }
        }

        /// <summary>
        /// 报价毛利
        /// </summary>
        public void doBdMl(object sender, EventArgs e)
        {
        }

        public void doJgtz(object sender, EventArgs e)
        {
        }

        public void doTmhd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        public void doKcfb(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
