/*
 * Retail bill helpers that price a grid row, check stored-value and spending-limit rules, and save
 * the bill through an asynchronous service call. SaveData is the entry point: it checks required
 * fields, calls CheckAndUpdateVipSave (which uses GetVIPSaveTotal) and CheckVipHighLimit, then
 * validates rows with CheckSaleVch before building and sending the request. The success callback
 * reads the server's return codes and either reports errors, offers a product choice and re-enters
 * SaveData, or passes the saved bill on to the settlement step. All state is shared through
 * retailBillAction, chiefly FSaveDupData, FGainFlag, IsKeyPress and nDraft. XWGetOneTrackPrice is
 * separate: it fills one row's price, discount and promotion fields from the server's trace price.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.RetailBill {
    
    /// <summary>
    /// 零售
    /// </summary>
    public partial class RetailHelper {
        
        /// <summary>
        /// 得到最近时点价
        /// </summary>
        public Carpa.Collections.IHashObject XWGetOneTrackPrice(Carpa.Collections.IHashObject data) {
            // returns starts as an empty hash and stays empty when the product's pdummy value is
            // "1", because the server is then never asked; callers then get an empty result.
            Carpa.Collections.IHashObject hashInput = new Carpa.Collections.HashObject();
            Carpa.Collections.IHashObject returns = new Carpa.Collections.HashObject();
            string expandparam = string.Empty;
            int promoVchCode = 0;
            decimal dre = new decimal(0);
            decimal dds = new decimal(0);
            // The extra parameter is the VIP number followed by a comma, with the date label text
            // appended only on a sale bill; for example, VIP number 15 on a return bill gives
            // "15,".
            if ((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale)) {
                expandparam = ((string.Format("{0}", retailBillAction.FVipNo) + ",") 
                                + this.retailBillAction.Form.lblDate.Text);
            }
            else {
                expandparam = (string.Format("{0}", retailBillAction.FVipNo) + ",");
            }
            if ((CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")) {
                hashInput.Add("ptypeid", data.GetValue<string>("ptypeid"));
                hashInput.Add("btypeid", retailBillAction.btypeid);
                hashInput.Add("ktypeid", retailBillAction.ktypeid);
                hashInput.Add("unit", data.GetValue<int>("unit"));
                hashInput.Add("expandparam", expandparam);
                // vchtype is always sent as 12, whatever retailBillAction.vchType is.
                hashInput.Add("vchtype", 12);
                hashInput.Add("urate", data.GetValue("urate", new decimal(0)));
                returns = CarpaClient.CalculateData.DoSaleBillGetPrice(hashInput);
                // Both trace values default to 0 when the server leaves them out, so the price
                // written later can be 0.
                dre = returns.GetValue<decimal>("traceprice", new decimal(0));
                dds = returns.GetValue<decimal>("tracediscount", new decimal(0));
                // The promotion bill code is read only on a sale bill with a non-empty
                // expandvalue, from its third comma field; for example "8,a,105,0" gives 105, and
                // a non-numeric field gives 0 through the default of ToInt32.
                if (((this.retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale)
                            && !Galbenia.Windows.Common.CustomString.Empty(returns.GetValue<string>("expandvalue", string.Empty)))) {
                    promoVchCode = CarpaClient.FormatData.ToInt32(returns["expandvalue"].ToString().Split(',')[2], 0);
                }
            }
            // A product whose pdummy is "1" leaves the row untouched and gets the empty returns
            // hash back.
            if ((CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pdummy").ToString() == "1")) {
                return returns;
            }
            // Chooses the discount: a promotion forces 1, a first expandvalue field of "8" forces
            // 1, and a fourth field of "0" uses the default discount, FDefDis if non-zero and
            // otherwise FVipDis, divided by 100 (FDefDis 90 gives 0.9); in all other cases dds
            // keeps tracediscount.
            if (promoVchCode != 0) {
                dds = new decimal(1);
                data["pstutas"] = "促销价";
            }
            else {
                // With an empty expandvalue, Split gives a single empty field, so this test fails
                // and the next branch's IsNullOrEmpty guard stops it before field [3] is read.
                if ((returns.GetValue<string>("expandvalue", string.Empty).Split(',')[0] == "8")) {
                    dds = new decimal(1);
                }
                else {
                    if ((!string.IsNullOrEmpty(returns.GetValue<string>("expandvalue", string.Empty))
                                && (returns.GetValue<string>("expandvalue", string.Empty).Split(',')[3] == "0"))) {
                        dds = ((retailBillAction.FDefDis != new decimal(0)) 
                                    ? CarpaClient.FormatData.FormatDiscountPer(new System.Nullable<decimal>((retailBillAction.FDefDis / new decimal(100))))
                                    : CarpaClient.FormatData.FormatDiscountPer(new System.Nullable<decimal>((retailBillAction.FVipDis / new decimal(100)))));
                    }
                }
            }
            // The discount is written when the fourth field is "1", or else only when FDefDis is
            // neither 100 nor 0; with FDefDis 0 and no "1" flag, the row keeps its existing
            // discount.
            string expandvalue = returns.GetValue<string>("expandvalue", string.Empty);
            if ((!string.IsNullOrEmpty(expandvalue) 
                        && (expandvalue.Split(',')[3] == "1"))) {
                data["discount"] = dds;
            }
            else {
                if (((retailBillAction.FDefDis != new decimal(100))
                            && (retailBillAction.FDefDis != new decimal(0)))) {
                    data["discount"] = dds;
                }
            }
            // The price key comes from the grid's column mapping through VchColConGetFeild, so it
            // need not be the literal "price".
            data[CarpaClient.Vch.ClientBillUtils.VchColConGetFeild("price", retailBillAction.Form.Grid)] = dre;
            // pstutas is overwritten here, so a label left from an earlier lookup is cleared when
            // there is no promotion.
            data["pstutas"] = ((promoVchCode != 0) 
                        ? "促销价"
                        : "");
            // A promotion sets the discount to 1 even when the earlier write was skipped.
            if ((promoVchCode != 0)) {
                data["discount"] = 1;
            }
            data["promovchcode"] = promoVchCode;
            data["vipcardid"] = retailBillAction.FVipNo;
            data["zerocostprice"] = 0;
            // Large-gift rows keep their retailprice; otherwise it is taken from preprice4,
            // formatted as a price and defaulting to 0.
            if (!retailBillAction.LargessFlag) {
                data["retailprice"] = CarpaClient.FormatData.FormatPrice(new System.Nullable<decimal>(data.GetValue<decimal>("preprice4", new decimal(0))));
            }
            // Any link to an order is reset, so the priced row no longer points at an order line.
            data["ordercode"] = 0;
            data["orderdlycode"] = 0;
            // Rewriting ptypeidtype with a default of 0 makes sure the key exists for later
            // readers.
            data["ptypeidtype"] = data.GetValue<int>("ptypeidtype", 0);
            return returns;
        }
        
        /// <summary>
        /// 检查开开单的额是否超过最大额
        /// </summary>
        private void CheckMaxTotal(Carpa.Collections.IHashObject data) {
            // qty and price are each rounded by their own format before multiplying, and the
            // product is then rounded as a total; for example, qty 2 × price 600,000,000 =
            // 1,200,000,000, which exceeds the limit.
            decimal qty = CarpaClient.FormatData.FormatQty(new System.Nullable<decimal>(data.GetValue<decimal>("qty", new decimal(0))));
            decimal price = CarpaClient.FormatData.FormatPrice(new System.Nullable<decimal>(data.GetValue<decimal>("price", new decimal(0))));
            decimal vipPrice = CarpaClient.FormatData.FormatTotal(new System.Nullable<decimal>((qty * price)));
            int rowIndex = retailBillAction.Form.Grid.SelectedRowIndex;
            // The limit applies to the absolute value, so a large negative amount is caught too.
            if ((System.Math.Abs(vipPrice) > 1000000000)) {
                this.CheckErrorClearText(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
            }
        }
        
        /// <summary>
        /// 检查并且修改储值金额
        /// </summary>
        /// <param name="nMode">为1表示会员储值结算保存；否则为其它</param>
        /// <returns>true表示成功</returns>
        public bool CheckAndUpdateVipSave(int nMode) {
            // No check is needed when no stored-value card is set, or when a save in mode 1 is on
            // a return bill.
            if (((retailBillAction.nSaveCardID == 0) 
                        || ((nMode == 1) 
                        && (retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailReturn)))) {
                return true;
            }
            // A bill with no stored-value settlement amount needs no card check.
            decimal total = this.GetVIPSaveTotal();
            if ((total == new decimal(0))) {
                return true;
            }
            // The condition is true while SysData.IniOver is 0, matching the message about the
            // books not yet being opened.
            CheckErrorClearText((CarpaClient.SysData.IniOver == 0), "还没有开账，不能用\"会员储值\"科目结算！");
            // Mode 1 only reads the card's current balance from the server and compares it; it
            // does not change the balance.
            if ((nMode == 1)) {
                Carpa.Collections.IHashObject vipDataCheck = retailBillAction.Service.GetVipCardCurSave(retailBillAction.nSaveCardID);
                CheckErrorClearText((vipDataCheck == null), "该单所使用的储值卡可能已经被删除！");
                CheckErrorClearText((vipDataCheck.GetValue<int>("lssave", 0) == 0), "该单使用了\"会员储值\"科目，但使用的卡不是储值卡，请修改!");
                // The amount is compared with cursave; for example, a total of 50 against a
                // cursave of 30 triggers the insufficient-balance message.
                CheckErrorClearText((total > vipDataCheck.GetValue<decimal>("cursave", new decimal(0))), "该储值卡的储值余额不足，请修改！");
            }
            else {
                // In the other mode, the update is skipped entirely when the bill carries
                // multiple-VIP data rows.
                if (((retailBillAction.VipMultDataSource != null) 
                            && (retailBillAction.VipMultDataSource.Count > 0))) {
                    return true;
                }
                // A sale sends a negative amount, so 50 becomes -50 as a deduction, while a return
                // sends the amount unchanged.
                if ((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale)) {
                    total = -total;
                }
                Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
                data["isretail"] = 0;
                data["vipcardid"] = retailBillAction.nSaveCardID;
                data["total"] = total;
                // The server's code is mapped to the messages below; 0 and any unlisted code fall
                // through to a result of true.
                int check = retailBillAction.Service.ModifyVipSaveTotal(data);
                switch (check) {
                    case -46:
                        CheckErrorClearText(true, "该储值卡的储值余额不足，不能保存!");
                        break;
                    case -47:
                        CheckErrorClearText(true, "该单所使用的储值卡可能已经被删除，不能保存!");
                        break;
                    case -48:
                        CheckErrorClearText(true, "该单使用了\"会员储值\"科目，但使用的卡不是储值卡，不能保存!");
                        break;
                    case -49:
                        CheckErrorClearText(true, "该卡已经停用或挂失，并且使用了\"会员储值\"科目结算，不能保存!");
                        break;
                    case -2:
                        CheckErrorClearText(true, "操作失败，请稍后重试!");
                        break;
                }
            }
            // Every path in this method returns true; failures are reported only through
            // CheckErrorClearText.
            return true;
        }
        
        /// <summary>
        /// 得到会员储值合计
        /// </summary>
        public decimal GetVIPSaveTotal() {
            // The result is 0 when CashList is null or when no row has the matching atypeid.
            decimal vipSaveTotal = new decimal(0);
            if ((retailBillAction.CashList == null)) {
                return vipSaveTotal;
            }
            foreach (Carpa.Collections.IHashObject hash in retailBillAction.CashList) {
                // The first row with this atypeid wins and its total is taken as it is, not
                // summed; the break makes later duplicate rows ignored.
                if ((hash.GetValue<string>("atypeid", string.Empty) == "0000200006")) {
                    vipSaveTotal = hash.GetValue<decimal>("total", new decimal(0));
                    break;
                }
            }
            return vipSaveTotal;
        }
        
        /// <summary>
        /// Asks the server whether this bill's real total plus cut total keeps the VIP card within
        /// its limits; true means the bill may be saved.
        /// </summary>
        public bool CheckVipHighLimit() {
            Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
            data["vipcardid"] = retailBillAction.FVipNo;
            data["dtotal"] = (retailBillAction.FRealTotal + retailBillAction.FCutTotal);
            // The limit and running sum are sent as 0 and come back under the keys @dlimittotal
            // and @dsumtotal.
            data["dlimittotal"] = 0d;
            data["dsumtotal"] = 0d;
            Carpa.Collections.IHashObject returnValue = proxy.CheckHighLimit(data);
            // On a return bill only card validity counts: a valid card returns true at once, and
            // an invalid one reports a message and then goes on to the result code.
            if ((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailReturn)) {
                if (!returnValue.GetValue<bool>("checkvip", false)) {
                    CheckErrorClearText(true, "该会员卡为非法卡！如有疑问，请与会员卡管理中心联系！");
                }
                else {
                    return true;
                }
            }
            // Result 0 passes; -1 clears FGainFlag and shows the limit, the accumulated spend,
            // this bill's amount and the excess (sum − limit, so a limit of 1000 and a sum of 1200
            // show 200).
            int anInt32 = returnValue.GetValue<int>("result", 0);
            if ((anInt32 == 0)) {
                return true;
            }
            switch (anInt32) {
                case -1:
                    retailBillAction.FGainFlag = 0;
                    this.CheckErrorClearText(true, string.Format("该会员卡已经超出其最高消费限额！\n最高限额：{0}\n累计消费：{1}\n本次消费{2}\n超额：{3}", 
                                    CarpaClient.FormatData.FormatTotal(new System.Nullable<decimal>(System.Convert.ToDecimal(returnValue["@dlimittotal"]))), 
                                    CarpaClient.FormatData.FormatTotal(new System.Nullable<decimal>(System.Convert.ToDecimal(returnValue["@dsumtotal"]))), 
                                    (retailBillAction.FRealTotal + retailBillAction.FCutTotal), 
                                    CarpaClient.FormatData.FormatTotal(new System.Nullable<decimal>((System.Convert.ToDecimal(returnValue["@dsumtotal"]) 
                                                    - System.Convert.ToDecimal(returnValue["@dlimittotal"]))))));
                    break;
                case -2:
                    this.CheckErrorClearText(true, "该会员卡为非法卡！如有疑问，请与会员卡管理中心联系！");
                    break;
                case -3:
                    this.CheckErrorClearText(true, "该会员卡已经超出其最高消费次数的限制！");
                    break;
            }
            // Any non-zero result returns false, including codes not listed in the switch.
            return false;
        }
        
        /// <summary>
        /// 检查销售单
        /// </summary>
        private void CheckSaleVch() {
            // Validates the grid rows as saved; __rowIndex is zero-based, so 1 is added to give
            // the row number shown in messages.
            System.Collections.IList data = retailBillAction.Form.Grid.SaveData();
            int nRow = 0;
            string strErr = string.Empty;
            foreach (Carpa.Collections.IHashObject sdata in data) {
                nRow = 1 + sdata.GetValue<int>("__rowIndex", 0);
                // Rows without a product are skipped.
                if (!Galbenia.Windows.Common.CustomString.Empty(sdata.GetValue<string>("ptypeid", string.Empty))) {
                    // With TraDevVersion 4, a row whose kwmancode is 1 must have a kwtypeid.
                    if (((CarpaClient.SysData.TraDevVersion == 4) 
                                && ((sdata.GetValue<int>("kwmancode", 0) == 1) 
                                && string.IsNullOrEmpty(sdata.GetValue<string>("kwtypeid", string.Empty))))) {
                        CheckErrorClearText(true, string.Format("第{0}行商品{1}录入错误！", nRow, CarpaClient.SysData.KwTypeName));
                    }
                    // Negative price or total is reported as an input error for that row.
                    if (((sdata.GetValue<decimal>("price", new decimal(0)) < new decimal(0)) 
                                || (sdata.GetValue<decimal>("total", new decimal(0)) < new decimal(0)))) {
                        CheckErrorClearText(true, string.Format("第{0}行录入错误！", nRow, CarpaClient.SysData.KwTypeName));
                    }
                    // strErr is cleared before each call so that no message from an earlier row is
                    // reused.
                    strErr = "";
                    // Rows whose pgmancode is 1 are checked through CheckBillDetaiEqual on the qty
                    // column of that row, which puts its message into strErr by ref.
                    if (((sdata.GetValue<int>("pgmancode") == 1) 
                                && !CarpaClient.Vch.ClientBillUtils.CheckBillDetaiEqual(retailBillAction.Form.Grid, "qty", 0, sdata.GetValue<int>("__rowIndex"), ref strErr, 3, 1))) {
                        CheckErrorClearText(true, strErr);
                    }
                }
            }
        }
        
        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData(int aTag) {
            // The required-field checks run only on a first save; a resave with FSaveDupData set
            // to 1 or 2 skips them.
            if ((retailBillAction.FSaveDupData == 0)) {
                CheckErrorClearText(Galbenia.Windows.Common.CustomString.Empty(retailBillAction.btypeid), "请录入往来单位。");
                CheckErrorClearText(Galbenia.Windows.Common.CustomString.Empty(retailBillAction.ktypeid), string.Format("请录入{0}仓库。", ((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale) 
                                        ? "发货"
                                        : "收货")));
                CheckErrorClearText(Galbenia.Windows.Common.CustomString.Empty(retailBillAction.etypeid), "请录入营业员。");
            }
            // Because of short-circuiting, the stored-value check runs only for a sale with aTag 1
            // and a save card, while the limit check runs whenever a VIP number is set; if either
            // fails, the input box is reset and nothing is sent.
            if ((((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale) 
                        && ((aTag == 1) 
                        && ((retailBillAction.nSaveCardID > 0) 
                        && !this.CheckAndUpdateVipSave(1))))
                        || ((retailBillAction.FVipNo != 0) 
                        && !this.CheckVipHighLimit()))) {
                retailBillAction.IsKeyPress = false;
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // The rows are validated only after both VIP checks have passed.
            this.CheckSaleVch();
            string strUserInfo = ("【制单人：" 
                        + (CarpaClient.UserInfo.UserName + "】"));
            // The log entry is written before the request is sent, so it is recorded even if the
            // server rejects the bill.
            CarpaClient.Common.BusinessComm.WriteLog(((retailBillAction.vchType == CarpaServer.Common.Proxy.VchType.RetailSale) 
                            ? ("零售单" + strUserInfo)
                            : ("零售退货单" + strUserInfo)), "保存单据", "", 0);
            // nDraft defaults to 5; aTag 2 sets it to 4 and also marks FSaveDupData as 2.
            retailBillAction.nDraft = 5;
            if ((aTag == 2)) {
                retailBillAction.nDraft = 4;
                retailBillAction.FSaveDupData = 2;
            }
            // The request carries atag, and SaveToDlyNdx then SaveToDly fill it with the bill
            // header and rows, in that order.
            Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
            data["atag"] = aTag;
            this.SaveToDlyNdx(data);
            this.SaveToDly(data);
            // aTag 0 maps to Save and 1 to SaveAndPost; any other value, including 2, is sent as
            // Draft.
            CarpaServer.Common.Proxy.BillSaveState state = CarpaServer.Common.Proxy.BillSaveState.Draft;
            if ((aTag == 0)) {
                state = CarpaServer.Common.Proxy.BillSaveState.Save;
            }
            else {
                if ((aTag == 1)) {
                    state = CarpaServer.Common.Proxy.BillSaveState.SaveAndPost;
                }
            }
            CarpaServer.Bill.RetailBill.Proxy.PassVchBillServiceProxy billProxy = new CarpaServer.Bill.RetailBill.Proxy.PassVchBillServiceProxy();
            // The failure handler acts only when the exception has a message; it then resets the
            // key-press flag and FGainFlag before reporting.
            billProxy.FailedCallback = new Carpa.Net.WebServiceFailedEventHandler(delegate (System.Exception e) {
                        if (!Galbenia.Windows.Common.CustomString.Empty(e.Message)) {
                            retailBillAction.IsKeyPress = false;
                            retailBillAction.FGainFlag = 0;
                            this.CheckErrorClearText(true, (e.Message));
                        }
                        return;
                        });
            // The success delegate runs when the service replies, after SaveData has already
            // returned, so nothing after this call can rely on the saved result.
            billProxy.SaveBillData(state, data, new Carpa.Net.WebServiceSucceedEventHandler<object>(delegate (System.Object newData) {
                        CarpaServer.Common.ObjectHashMapper mapper = new CarpaServer.Common.ObjectHashMapper();
                        // Keys are lowercased, so the lookups below such as "vchcode" and
                        // "returnvalue" use lowercase names.
                        Carpa.Collections.IHashObject newBillData = mapper.FromHashToLower((newData as Carpa.Collections.IHashObject));
                        this.CalcTotal();
                        // The new vchcode is copied into both hashes as retailvchcode and kept in
                        // reVchCode for the checks and settlement that follow.
                        newBillData["billsavestate"] = ((int)(state));
                        data["bakvchcode"] = newBillData["bakvchcode"];
                        data["retailvchcode"] = newBillData["vchcode"];
                        newBillData["retailvchcode"] = newBillData["vchcode"];
                        retailBillAction.reVchCode = data.GetValue<int>("retailvchcode", 0);
                        // The server checks the saved retail rows; erroNum -501 or -502 opens a
                        // modal warning with the returned table, and its Ok handler clears the
                        // bill data and resets input.
                        Carpa.Collections.IHashObject retailClientCheck = retailBillAction.Service.CheckMutuRetailDly(0, ((int)(retailBillAction.vchType)), newBillData.GetValue<int>("retailvchcode", 0));
                        int nRetail = retailClientCheck.GetValue<int>("erroNum", 0);
                        if (((nRetail == -501) 
                                    || (nRetail == -502))) {
                            CarpaClient.Common.CheckSaveBillAction checkAction = new CarpaClient.Common.CheckSaveBillAction();
                            checkAction.PageParams["warnType"] = 0;
                            checkAction.PageParams["checkmode"] = nRetail;
                            checkAction.PageParams["table"] = retailClientCheck.GetValue<System.Collections.IList>("table");
                            checkAction.ExecuteModal();
                            checkAction.Form.Ok += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate (System.Object sender1, System.ComponentModel.CancelEventArgs e1) {
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.IsKeyPress = false;
                                        retailBillAction.Form.InputCode.Text = string.Empty;
                                        retailBillAction.Form.InputCode.Focus(true);
                                        return;
                                        });
                            retailBillAction.Form.InputCode.Text = string.Empty;
                            retailBillAction.Form.InputCode.Focus(true);
                            return;
                        }
                        else {
                            // The log list stays empty unless the non-gain branch below fills it
                            // through SaveToDlyA.
                            System.Collections.IList billDlyNdxLogList = new System.Collections.Generic.List<Carpa.Collections.IHashObject>();
                            int returnValue = newBillData.GetValue<int>("returnvalue", 0);
                            // Each listed negative code clears the bill's retail data;
                            // ClearPromotypePtype gets false for -4 and -5 and true for the
                            // others, and every case but -2 and -6 also clears FGainFlag.
                            if ((returnValue < 0)) {
                                switch (returnValue) {
                                    case -2:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        break;
                                    case -3:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.FGainFlag = 0;
                                        CarpaClient.AppUtilsClient.CheckError(true, "组合促销商品已发生改变，不能保存！");
                                        break;
                                    case -4:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(false);
                                        retailBillAction.FGainFlag = 0;
                                        CarpaClient.AppUtilsClient.CheckError(true, "存在的组合促销商品的仓库，不等于单据的仓库！");
                                        break;
                                    case -5:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(false);
                                        retailBillAction.FGainFlag = 0;
                                        CarpaClient.AppUtilsClient.CheckError(true, "保存失败，存在的组合促销商品的数量或者金额小于等于0！");
                                        break;
                                    case -7:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.FGainFlag = 0;
                                        CarpaClient.AppUtilsClient.CheckError(true, "保存失败，存在的组合促销商品已经被修改或者删除！");
                                        break;
                                    case -8:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.FGainFlag = 0;
                                        CarpaClient.AppUtilsClient.CheckError(true, "过账方式为[存为小票]不支持手工指定法商品，不能保存！");
                                        break;
                                    case -11:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.FGainFlag = 0;
                                        // The product and location names in the message come from
                                        // the first element of outputdata.
                                        string strPtypeid = ((Carpa.Collections.IHashObject)(newBillData.GetValue<object[]>("outputdata")[0])).GetValue<string>("ptypeid");
                                        string strKwtypeid = ((Carpa.Collections.IHashObject)(newBillData.GetValue<object[]>("outputdata")[0])).GetValue<string>("kwtypeid");
                                        string msg = ((((((((("保存失败，商品【" 
                                                        + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", strPtypeid, "pfullname")) 
                                                        + "】有不存在的") 
                                                        + CarpaClient.SysData.KwTypeName) 
                                                        + "【") 
                                                        + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", strKwtypeid, "kwfullname")) 
                                                        + "】。"))));
                                        CarpaClient.AppUtilsClient.CheckError(true, msg);
                                        break;
                                    case -10:
                                        this.ClearDlyRetailData(newBillData);
                                        this.ClearPromotypePtype(true);
                                        retailBillAction.FGainFlag = 0;
                                        string Ptypeid = ((Carpa.Collections.IHashObject)(newBillData.GetValue<object[]>("outputdata")[0])).GetValue<string>("ptypeid");
                                        string strMsg = ((((("保存失败，商品"
                                                        + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", Ptypeid, "pfullname"))
                                                        + "的")
                                                        + CarpaClient.SysData.KwTypeName) 
                                                        + "规则发生变化了。"));
                                        CarpaClient.AppUtilsClient.CheckError(true, strMsg);
                                        break;
                                    case -6:
                                        // For -6, the server's list is shown for selection; both
                                        // Ok (after applying the chosen rows) and Cancel set
                                        // FSaveDupData to 1, recalculate and call SaveData again
                                        // with the same aTag, so the resave skips the
                                        // required-field checks.
                                        System.Collections.IList arrayList = newBillData.GetValue<System.Collections.IList>("outputdata", null);
                                        PosPtypeShowAction posAction = new PosPtypeShowAction();
                                        posAction.gridDataSource = arrayList;
                                        posAction.ExecuteModal();
                                        posAction.Form.Ok += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate (System.Object sender1,  System.ComponentModel.CancelEventArgs e1) {
                                                    this.SetPosPtypeSel(posAction.Form.grid.SaveData());
                                                    retailBillAction.FSaveDupData = 1;
                                                    this.CalcTotal();
                                                    this.SaveData(aTag);
                                                    return;
                                                    });
                                        posAction.Form.Cancel += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate (System.Object sender1, System.ComponentModel.CancelEventArgs e1) {
                                                    retailBillAction.FSaveDupData = 1;
                                                    this.CalcTotal();
                                                    this.SaveData(aTag);
                                                    return;
                                                    });
                                        break;
                                }
                                // After the switch, a negative ndxreturn is shown with a context
                                // built from the bill's units; if showing it throws, variable and
                                // retail data are cleared and the exception's message is reported.
                                if ((newBillData.GetValue<int>("ndxreturn", 0) < 0)) {
                                    Carpa.Collections.IHashObject edata = new Carpa.Collections.HashObject();
                                    edata["ptypeid"] = string.Empty;
                                    edata["btypeid"] = retailBillAction.btypeid;
                                    edata["atypeid"] = string.Empty;
                                    edata["ktypeid"] = retailBillAction.ktypeid;
                                    edata["vchtype"] = ((int)(retailBillAction.vchType));
                                    edata["vchcode"] = 0;
                                    try {
                                        retailBillAction.IsKeyPress = false;
                                        CarpaClient.Common.BusinessComm.ShowBillErrorMessage(newBillData.GetValue<int>("ndxreturn", 0), edata);
                                    }
                                    catch (System.Exception e1) {
                                        this.ClearVarData();
                                        this.ClearDlyRetailData(newBillData);
                                        CheckErrorClearText(true, e1.Message);
                                    }
                                }
                                // A negative returnvalue never reaches the settlement step.
                                return;
                            }
                            else {
                                // On success, QRContent is vchcode@vchtype@number, for example
                                // 120@11@ABC.
                                if ((returnValue == 0)) {
                                    retailBillAction.QRContent = ((((((newBillData["vchcode"] + "@")
                                                        + newBillData["vchtype"]) 
                                                        + "@") 
                                                        + newBillData["number"])));
                                    // The amount shown in ShTotal is kept in FTempgain, defaulting
                                    // to 0 when the text does not parse.
                                    retailBillAction.FTempgain = CarpaClient.FormatData.StringToDecimal(retailBillAction.Form.ShTotal.Text, new decimal(0));
                                    // With FGainFlag 1 and FdupGain 0, ShowLeoGain takes over;
                                    // otherwise the bill is marked noSaveF and its cash rows (an
                                    // empty list when CashList is null) go through SaveToDlyA and
                                    // SaveDlyAccountToServer.
                                    if (((retailBillAction.FGainFlag == 1) 
                                                && (retailBillAction.FdupGain == 0))) {
                                        this.ShowLeoGain(billDlyNdxLogList, data, newBillData);
                                    }
                                    else {
                                        newBillData["noSaveF"] = true;
                                        System.Collections.IList temp = retailBillAction.CashList;
                                        if ((temp == null)) {
                                            temp = new System.Collections.Generic.List<Carpa.Collections.IHashObject>();
                                        }
                                        billDlyNdxLogList = this.SaveToDlyA(newBillData, temp);
                                        this.SaveDlyAccountToServer(data, newBillData, billDlyNdxLogList);
                                    }
                                }
                            }
                        }
                        // A positive returnvalue skips both branches and only clears the input
                        // box.
                        retailBillAction.Form.InputCode.Text = string.Empty;
                        return;
                        }));
        }
    }
}
