// Moved here from SaleBillAction (.3: the body of doLoadOrder as LoadSaleOrders, doClearLoadOrderData,
// _doLoadOrderBillData, doRefreshStockCargoData; .6: load; .5: BlockingJudgeCreditWhenStypeChanged) so that
// SendPtypeBillAction, whose form is the sale form's twin and wires doLoadOrder too, shares the sale bill's order
// load: the controls are reached through Pack by name, the sale services' order calls through ISaleFormService.
using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService>
    {
        protected bool BlockingJudgeCreditWhenStypeChanged = false;

        /// <summary>
        /// 调入订单 (SaleBillAction's doLoadOrder): the orders of orderBillType chosen in the order
        /// picker are merged into this bill of type billType.
        /// </summary>
        protected void LoadSaleOrders(string orderBillType, int billType)
        {

            doClearLoadOrderData();
            GoodsBillUI ui = Pack;
            var grid = ui.Grid;
            var bill = Pack.Form.SaveData(true).Clone();

            LoadOrderBillAction dlg = ObjectFactory.Create<LoadOrderBillAction>(typeof(LoadOrderBillAction), new object[] { });
            //传递的参数信息
            HashObject param = new HashObject();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            param.Add("billType", orderBillType);
            param.Add("dealbtypeid", bill.GetValue<string>("dealbtypeid", ""));//真实往来单位
            param.Add("dealbname", bill.GetValue<string>("dealbname", ""));//真实往来单位名称

            //2011-5-26 把分支机构传过去
            param.Add("sfullname", bill.GetValue<string>("sfullname"));
            param.Add("stypeid", bill.GetValue<string>("stypeid"));
            //2011-10-17,55523
            param.Add("ktypeid", bill.GetValue<string>("ktypeid"));
            param.Add("kfullname", bill.GetValue<string>("kfullname"));
            //2011-12-13 base:62056 将原始单据类型带入订单录单据选择窗口
            param.Add("oldbilltype", billType);

            if (Pack.Currency != null)
            {
                bool cidisreadonly = !(Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null) ? Pack.hdnGridReadOnly.Value.ToString() != "1" : true;//币别是否可编辑
                param.Add("cid", Pack.Currency.Value);
                param.Add("fullname", Pack.Currency.Text);
                param.Add("cidisreadonly", (Pack.Currency.IsReadOnly && cidisreadonly) || !SysData.IsForeignCurrency ? "1" : "0");
            }
            else
            {

                param.Add("cidnotexist", "1");
            }
            param.CopyTo(dlg.PageParams);
            dlg.ExecuteModal();
            dlg.Form.Ok += new EventHandler<CancelEventArgs>(this.load(grid, bill, dlg, billType));
        }

        private void doClearLoadOrderData()
        {
            if (!UserConfig.ClearOldBill)
                return;
            var details = ((DataGrid)Pack.Grid).SaveData();
            IList values = new HashObjectList();
            if (details != null && details.Count > 0)
            {
                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject d = details[i] as IHashObject;
                    if (d != null && d.Count > 0)
                    {
                        if (d.ContainsKey("sourcedata") && d.GetValue<string>("sourcedata", "").Equals("order"))
                        {
                            continue;
                        }
                        if (d.ContainsKey("orderid") && d.GetValue<int>("orderid", -1) > 0)
                        {
                            continue;
                        }
                        values.Add(d);
                    }
                }
            }
            ((DataGrid)Pack.Grid).DataSource = values;

        }

        /// <summary>
        /// 调入订单的处理
        /// </summary>
        /// <param name="loadBill"></param>
        private void _doLoadOrderBillData(DataGrid grid, IHashObject loadBill, ISaleFormService saleBillService)
        {
            UIUtils.CheckError(loadBill == null, "没有找到订单!");
            var form = Pack.Form;
            IHashObject bill = form.SaveData().Clone();//当前编辑中的单据

            //bill：HashObject类型，加载订单前已输入的数据
            decimal? tax = (decimal?)bill.GetValue<decimal?>("tax");

            bool reGetBillcode = false;
            if (string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("stypeid")))
            {
                reGetBillcode = true;
            }
            if (!reGetBillcode && string.IsNullOrEmpty(bill.GetValue<string>("ktypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("ktypeid")))
            {
                //来自不同公司的业务员，可能业务员代码不同，导致不能选业务员，所以要重新获取单据单号
                reGetBillcode = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "仓库编号");
            }
            if (!reGetBillcode && string.IsNullOrEmpty(bill.GetValue<string>("etypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("etypeid")))
            {
                //来自不同公司的业务员，可能业务员代码不同，导致不能选业务员，所以要重新获取单据单号
                reGetBillcode = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "经手人编号");
            }
            if (!string.IsNullOrEmpty(loadBill.GetValue<string>("btypeid")))
            {
                bill["alertday"] = string.IsNullOrEmpty(loadBill.GetValue<string>("arlimittime")) ? null : (loadBill.GetValue<decimal>("arlimittime") == 0 ? null : loadBill["arlimittime"]);
            }
            //会员卡号、会员折扣、会员备注
            bill["vipcardno"] = null;
            bill["vipcardkl"] = null;
            bill["vipcardnote"] = null;

            //2012-3-1 base:60237 保留单据原有的业务员
            string file = bill.GetValue<string>("etypeid");
            AppUtils._copyTo(loadBill, ref bill);
            bill["etypeid"] = file;
            if (UserConfig.CarryJsr)
            {
                string employID = loadBill.GetValue<string>("etypeid");
                if (!((ISaleFormService)Service).ValidEtypeIsDelete(employID))  //加载订单前判断销售单据经手人是否已经删除
                {
                    bill["etypeid"] = loadBill.GetValue<string>("etypeid");
                    bill["efullname"] = loadBill.GetValue<string>("efullname");
                }
            }
            bill["tax"] = loadBill["tax"];//回车税率
            bill["discount"] = loadBill["discount"];//回车扣率
            bill["rate"] = loadBill["rate"];//回车汇率
            bill["sysrow"] = loadBill["sysrow"];//回车单据的显示顺序

            IList loadDetails = (IList)bill["details"];//详细货品信息
            int max = grid.MaxRowCount;
            //订单明细记录的行数超出单据最大行数时，只取单据最大行数的明细记录
            string alertContext = "调入的订单总行数" + loadDetails.Count + "大于单据设置的总行数" + max + "\n系统将截取" + max + "行后面的数据！\n若实际应用需要超过行数限制，请分成两张或多张单据进行处理！";
            UIUtils.CheckAlert(loadDetails.Count > max, alertContext);

            HashObjectList details = new HashObjectList();

            int i;
            IHashObject detail;

            //2012-2-22 订单享赠市场导致赠出数量大于实有数量
            //供出来订单如果是赠品 提示信息种类要剔除出去 begin

            IList Einfo;    //从服务器那里带回的经手人信息
            Einfo = Service.GetEmployeeInfo(loadBill.GetValue<string>("etypeid"));
            for (i = 0; i < max && i < loadDetails.Count; i++)
            {
                detail = loadDetails[i] as IHashObject;
                DataCalc(detail);
                if (detail.GetValue<int>("isgift", 0).Equals(1))
                    detail["pricesource"] = "";  //订单所载入的赠品，取不到价格，用户选择传上去的赠品会按赠品取折后价显示

                //计算账面数量的时候没有计算订单存量
                if (!this.isMulKtype)
                {
                    GetAccountQty(detail);  //根据商品、仓库、批次、序列号、生产批号取得对应的现存量
                }

                //设置经手人，取订单上的数据
                if (Einfo.Count > 0)
                {
                    detail["etypeid"] = loadBill.GetValue<string>("etypeid");
                    detail["eusercode"] = (Einfo[0] as IHashObject).GetValue<string>("usercode", "");
                    detail["efullname"] = (Einfo[0] as IHashObject).GetValue<string>("fullname", "");
                }
                details.Add(detail); //2012-1-10 订单享赠市场导致赠出数量大于实有数量
            }
            //订单享赠市场导致赠出数量大于实有数量 end

            //服务器端计算现存量的处理
            IList details1;
            if (this.isMulKtype)
            {
                details1 = this.Service.GridPtypeChangeQueryAccountQtyIfUseMulKtype(loadDetails);
                if (details1 != null)
                {
                    if (details1.Count == details.Count)
                    {
                        if (loadDetails.Count > 0)
                        {
                            for (i = 0; i < details.Count; i++)
                            {
                                details[i]["accountqty"] = (details1[i] as HashObject)["qty"];
                            }
                        }
                    }
                }
            }

            IHashObject mulBill = bill;
            if (reGetBillcode)
            {
                bill["details"] = null;

                mulBill = saleBillService.SaleLoadOrderReGetBillCode(bill);
                mulBill["details"] = details;
            }
            else
            {
                mulBill["details"] = details; //2012-1-10 订单享赠市场导致赠出数量大于实有数量
            }

            //客户单号根据往来单位重取
            //bug60848:单据保存时“客户号”仍旧沿用引入时候得客户号
            if (Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
            {
                //此处先取业务对象的值，业务对象为空时，才取订单的往来单位
                var dealbtypeid = ((EditControl)Pack.Btype).Value.ToString();
                if (string.IsNullOrEmpty(dealbtypeid))
                {
                    dealbtypeid = loadBill["dealbtypeid"].ToString();
                }
                var customerCode = this.Service.GetCustomerCode(dealbtypeid, (IList)((IHashObject)mulBill)["details"]);

                ((IHashObject)mulBill)["details"] = customerCode;
            }

            var multatype = mulBill.GetValue<IList>("multatype");

            if ((multatype != null) && (multatype.Count > 0))
            {
                var multatypeHelphash = from item in multatype.Cast<IHashObject>()
                                        where item.GetValue<string>("nid") != "34"//账户类型是预收和应收特殊账户的时候不载入
                                        select item;
                if ((multatypeHelphash == null) || (multatypeHelphash.Count() == 0))
                {
                    mulBill["multatype"] = null;
                    mulBill["ntotalinmoney"] = null;
                    mulBill["nid"] = null;
                    mulBill["afullname"] = null;
                }
                else
                {
                    mulBill["multatype"] = multatypeHelphash.ToList();
                    mulBill["ntotalinmoney"] = multatypeHelphash.Sum(item => item.GetValue<decimal>("ntotalmoney"));
                    if (multatypeHelphash.Count() == 1)
                    {
                        mulBill["nid"] = multatypeHelphash.ToList()[0].GetValue<int>("nid");
                        mulBill["afullname"] = multatypeHelphash.ToList()[0].GetValue<string>("afullname");
                    }
                    else
                    {
                        mulBill["nid"] = -99999;
                        mulBill["afullname"] = "【多账户】";
                    }
                }
            }
            else
            {
                //多账户===》单账户 置空
                mulBill["nid"] = null;
                mulBill["afullname"] = null;
                mulBill["ntotalinmoney"] = null;
            }
            doRefreshStockCargoData(mulBill);  //按照单据表头仓库载入明细里面的货位

            doAccountQty(mulBill);  // 2012-3-9 base:61166销售订单载入明细，账面数量算多一次

            //计算订单金额
            IHashObject bhash = new HashObject();
            bhash = getNCustomerTotal_S(mulBill);

            mulBill["ncustomertotal"] = bhash.GetValue<decimal>("ncustomertotal", 0).ToTotal();

            form.DataSource = mulBill;
            if (Pack.ncustomertotal != null)
                Pack.ncustomertotal.Label = bhash.GetValue<int>("isrmb", 0) == 1 ? "订金总额（本币）:" : "订金总额（原币）:";

            doSetRelaceText(mulBill);
        }
        /// <summary>
        /// 按照单据表头仓库载入明细里面的货位
        /// </summary>
        /// <param name="bill"></param>
        private void doRefreshStockCargoData(IHashObject bill)
        {
            IHashObject sbill = bill;
            string ktypeid = sbill.GetValue<string>("ktypeid");

            if (!isMulKtype && !UserConfig.mngcargospace)
            {
                //2010-5-11 判断单据头上的仓库如果为空
                if (!string.IsNullOrEmpty(ktypeid))
                {
                    var dtCargo = Service.GetKtypeCargo(ktypeid);
                    var dtCargodetails = (IList)sbill["details"];
                    for (var i = 0; i < dtCargodetails.Count; i++)
                    {
                        var d = (IHashObject)dtCargodetails[i];
                        d["ktypeid"] = ktypeid;
                        d["kfullname"] = sbill.GetValue<string>("kfullname");//2012-4-5 赋值 订单的仓库名称，为了显示名称
                        d["cargoid"] = (dtCargo[0] as IHashObject).GetValue<int>("cargoid", 0);//表头仓库的默认货位外，放到明细
                        d["cargofullname"] = (dtCargo[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                }
            }
            else if (!isMulKtype && UserConfig.mngcargospace)
            {
                if (!string.IsNullOrEmpty(ktypeid))
                {
                    var dtCargo = Service.GetKtypeCargo(ktypeid);
                    var dtCargodetails = (IList)sbill["details"];
                    for (var i = 0; i < dtCargodetails.Count; i++)
                    {
                        var d = (IHashObject)dtCargodetails[i];
                        var allowKtypeid = d.GetValue<string>("ktypeid");
                        if (allowKtypeid != ktypeid)
                        {
                            d["ktypeid"] = ktypeid;
                            d["kfullname"] = sbill.GetValue<string>("kfullname");
                            d["cargoid"] = (dtCargo[0] as IHashObject).GetValue<int>("cargoid", 0);//表头仓库的默认货位外，放到明细
                            d["cargofullname"] = (dtCargo[0] as IHashObject).GetValue<string>("fullname", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This returns the handler run when the order-load popup closes. Each selected order is
        /// merged into the bill, and header fields are then taken from the first order returned.
        /// </summary>
        private CancelEventHandler load(Galbenia.Windows.Controls.DataGrid grid, IHashObject bill, LoadOrderBillAction popup, int billType)
        {
            return delegate(object sender_, CancelEventArgs e_)
            {
                var returnData = popup.ReturnData;
                ClearGridSortFlag(Pack);
                var isyapi = 0;
                ((ISaleFormService)Service).LoadOrderBill(returnData, delegate(IList listResult)
                {
                    var fristVipcardinfo = new HashObject();
                    // Other triggered functions stay enabled while orders are merged. The flag is
                    // turned off again after the customer change has run.
                    Pack.IsTriggerOtherFunction = true;
                    foreach (IHashObject result in listResult)
                    {
                        AllowCurrenyTrac(result);  //判断是否允许出现外币交易
                        var details = (IList)result["details"];
                        for (var i = 0; i < details.Count; i++)
                        {
                            var row = (IHashObject)details[i];
                            row["sourcedata"] = "order";
                            // The price source is prefixed with the order origin. The promotion
                            // type is then derived from its text: "简易促销" gives 1, any other "促销"
                            // gives 2, and anything else gives 0. The simple check must come first
                            // because its text also contains "促销".
                            row["pricesource"] = "来自调入订单：" + row.GetValue<string>("pricesource", "");
                            if (row.GetValue<string>("pricesource", "").Contains("简易促销"))
                            {
                                row["promotype"] = 1;
                            }
                            else if (row.GetValue<string>("pricesource", "").Contains("促销"))
                            {
                                row["promotype"] = 2;
                            }
                            else
                            {
                                row["promotype"] = 0;
                            }
                            // Quantities are recalculated only for rows with a nonzero reached
                            // quantity.
                            if (row.GetValue<decimal>("reachqty") != 0)
                            {
                                GridCalcRunner.NewQtyChange(row);
                            }
                        }

                        var rst = Service.GetAtypeIDFullName(bill.GetValue<string>("billtype"), bill.GetValue<string>("stypeid"));
                        result["atypeid1"] = rst.GetValue<string>("atypeid1");
                        result["atypeid1name"] = rst.GetValue<string>("atypeid1name");

                        _doLoadOrderBillData(grid, result, (ISaleFormService)Service);
                        if (result != null && result.Count > 0)
                        {
                            // Credit checks triggered by a customer change are suppressed while
                            // custom data is imported, and enabled again right after.
                            BlockingJudgeCreditWhenStypeChanged = true;
                            ImportBillLoadCustomData(BillType.SaleOrderBill, (returnData[0] as IHashObject).GetValue<int>("billnumberid"), result);
                            BlockingJudgeCreditWhenStypeChanged = false;
                        }

                        Pack.hdnGridReadOnly.Value = "";
                        Pack._auditFlag = false;
                        Pack.AuditValue = 2;
                        _refreshUI();
                        RefreshAuditBill();
                        // With a single stock, every grid line is set to the form's stock and the
                        // stock quantities are recalculated.
                        if (!isMulKtype)
                        {
                            new StatUtils().RefreshGridKtype(Pack.stockEdit, Pack.Grid);
                            doAccountQty(Form.SaveData());
                        }
                        if (Pack.Atype != null && (Pack.Atype.Text == "【多账户】" || Pack.Atype.Text == "『优惠券』"))
                        {
                            Pack.Atype.IsReadOnly = true;
                            Pack.TotalInmoney.IsEnabled = false;
                        }
                        Pack.Subsite.IsReadOnly = true;
                        SetPriceReadOnly(result);
                        SetZk(result);
                        CostomFieldUtils.UpdataDisplayData(Form);
                        // If any loaded order is flagged "1", the bill is flagged "1".
                        if (result["isyapi"].ToString() == "1")
                            isyapi = 1;
                        // Only the member card of the first order that has a positive card id is
                        // applied, and only once after all orders are merged.
                        if (fristVipcardinfo.Count == 0 && result.GetValue<int>("vipcardid", -1) > 0)
                        {
                            fristVipcardinfo = result.GetValue<HashObject>("vipcardinfo", new HashObject());
                        }
                    }
                    if (listResult != null && listResult.Count > 0)
                    {
                        var formData = (IHashObject)Form.DataSource;
                        // Settlement unit, customer and comment come from the first order only.
                        formData["dealbtypeid"] = (listResult[0] as IHashObject).GetValue<string>("dealbtypeid");
                        formData["dealbname"] = (listResult[0] as IHashObject).GetValue<string>("dealbname");
                        formData["btypeid"] = (listResult[0] as IHashObject).GetValue<string>("btypeid");
                        formData["bfullname"] = (listResult[0] as IHashObject).GetValue<string>("bfullname");
                        formData["comment"] = (listResult[0] as IHashObject).GetValue<string>("comment");
                        formData["isyapi"] = isyapi;
                        if (UserConfig.CarryJsr)
                        {
                            string dealEtypeId = (listResult[0] as IHashObject).GetValue<string>("etypeid");
                            // The salesperson and department are carried over only when the
                            // setting is on and that salesperson is not deleted.
                            if (!((ISaleFormService)Service).ValidEtypeIsDelete(dealEtypeId))
                            {
                                formData["etypeid"] = (listResult[0] as IHashObject).GetValue<string>("etypeid");
                                formData["efullname"] = (listResult[0] as IHashObject).GetValue<string>("efullname");
                                formData["dtypeid"] = (listResult[0] as IHashObject).GetValue<string>("dtypeid");
                                formData["dfullname"] = (listResult[0] as IHashObject).GetValue<string>("dfullname");
                            }
                        }
                        Form.DataSource = formData;
                        if (fristVipcardinfo.Count>0)
                        {
                            ButtonClickRunner.afterVipCardSelected(fristVipcardinfo, 
                                new ChangeModify(ChangeModify), null);
                        }
                    }
                    GetYsYfTotal();
                    OtherTpyeSetContol();

                    // 选择客户就触发客户事件
                    if (Pack.Btype.Value != null && !string.IsNullOrEmpty(Pack.Btype.Value.ToString()))
                    {
                        ButtonClickRunner.doBtypeChange(Pack.Btype.Value.ToString());
                    }
                    Pack.IsTriggerOtherFunction = false;

                    //带出回款日期
                    Pack.AlertDay.Value = ClientBillUtils.CalcAlertDay(Service.GetBtypeInfoById(Pack.Denominated.Value.ToString()), Pack.BillDate.Value, billType);
                });
            };
        }
    }
}
