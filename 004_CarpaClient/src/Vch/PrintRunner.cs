/*
 * Builds the header and detail data for a bill's printed report from an open bill form, and
 * controls how often that bill may be printed. The report engine calls doGetReportMasterData and
 * doInitReportDetailList, or their serial-number counterparts, to register fields and rows. Each
 * handler starts from Pack.Form.SaveData and adds results from service lookups for the dealing
 * unit, the settlement unit, the audit trail, the member card and the warehouse. As an
 * IBusinessReportInterceptor, DoCheckReport sets PrintTimesLimit before printing and may ask for a
 * password. After printing, DoAfterReport records prints and exports, reloads the bill and resets
 * the print and export permissions. Pack is the state that nearly all members share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.AC;
using CarpaClient.Plug;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Net;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Report handler set and interceptor for one bill screen; every member that reads Pack needs
    /// the constructor that takes a GoodsBillUI, while the static helpers use only the arguments
    /// they are given.
    /// </summary>
    public class PrintRunner : IBusinessReportInterceptor
    {
        /// <summary>
        /// The bill UI whose form, grids, controls and BillType the handlers read; only the
        /// constructor assigns it.
        /// </summary>
        private GoodsBillUI Pack;

        public PrintRunner(GoodsBillUI pack)
        {
            this.Pack = pack;
        }

        /// <summary>
        /// Leaves Pack null, so any member that reads Pack, including the Relate path in
        /// GoodsBillReload, throws a NullReferenceException.
        /// </summary>
        public PrintRunner()
        {

        }

        #region 打印处理
        /// <summary>
        /// Typed view of one detail row for serial printing, filled by FromHash from the row hash;
        /// amounts are kept as strings so that the masked value "****" passes through unchanged.
        /// </summary>
        public class detailsData : ObjectHashMapper
        {
            public string serial;
            public string stockcheckserial;
            public string usercode;
            public string fullname;
            public string qty;
            public string price;
            public string discountprice;
            public string taxprice;
            public string total;
            public string discounttotal;
            public string taxtotal;
            public string nsaleprice;
            public string curmdiscountprice; //含税报价
            public string curmtaxprice; //含运单价
            public string nsaletotal; //销售总金额
            public string ntotal; //含运总金额
            public string ntaxtotal;
        }

        /// <summary>
        /// Rewrites the detail list the report will print. It can attach a product image URL to
        /// each row, numbers rows that have no line number, and splits a row with serial numbers
        /// into one row showing the first SerialPrintNum serials followed by continuation rows for
        /// the rest. An empty list is left as it is, because e.List is only replaced inside the
        /// Count &gt; 0 branch.
        /// </summary>
        public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // A null list is treated as empty, which skips all the work below.
            IHashObjectList list = (e.List == null) ? new HashObjectList() : e.List;
            if (list.Count > 0)
            {

                // Images load only when the user's print-picture option is on and the bill type is
                // one of those listed.
                bool IfLoadPtypeImg = UserConfig.PrintBillLoadPic
                    && AppUtils.CheckExists(Pack.BillType, new BillType[] { BillType.N_Purchasebillret, BillType.BillSyyj, BillType.BillSKD, BillType.BillPyd, BillType.BillZj, BillType.PurchaseWarehouseDetail, BillType.RetailBill, BillType.BillPayment, BillType.BillZt, BillType.BillSsyj, BillType.WASTEMAT, BillType.N_OTHEROUTBILL, BillType.PricingVouchers, BillType.BillFKD, BillType.BillBalanceAccount, BillType.BillRk, BillType.PricingAdjust, BillType.BillQksyd, BillType.BillSYJSyj, BillType.BillXsddxq, BillType.BillCgddxq, BillType.PRODUCTMAT, BillType.BillSPPF, BillType.BillSoc, BillType.N_Ywdb, BillType.N_Stockcheckbill, BillType.SalesWarehouse, BillType.Bill_WASTEMAT, BillType.TL, BillType.Sotp07, BillType.Sotp06, BillType.PurchaseWarehouse, BillType.N_Ywda, BillType.Bill_PRODUCTMAT, BillType.BTFD, BillType.Bill_OperationPrice });

                // Builds one comma-separated list of quoted typeid values for a single service
                // call, with embedded single quotes doubled and a missing typeid sent as an empty
                // quoted value; typeids A and B give 'A','B' once the trailing comma is cut.
                string ptypeid1String = string.Empty;
                IList ptypeImgLists = new HashObjectList();
                if (IfLoadPtypeImg)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        ptypeid1String += string.Format("'{0}',", (list[i].GetValue<string>("typeid") ?? "").Replace("'", "''"));
                    }
                    // Cutting one character is always possible here, since list.Count > 0 means at
                    // least one quoted chunk ending in a comma was appended.
                    ptypeid1String = ptypeid1String.Substring(0, ptypeid1String.Length - 1);
                    ptypeImgLists = new BillPublicServiceProxy().GetPtypeImage(ptypeid1String);
                }
                IHashObjectList newList = new HashObjectList();

                Dictionary<string, string> imgDictionary = new Dictionary<string, string>();
                if (IfLoadPtypeImg && (ptypeImgLists).Count > 0)
                {
                    // The image column is registered only when the service returned at least one
                    // image, so a bill without pictures prints no empty column.
                    e.AddDetailField("商品图片", "img", true, new ReportImageInfo(5, 10));
                    foreach (IHashObject item in ptypeImgLists)
                    {
                        // When several images share a ptypeid, only the first one returned is
                        // kept.
                        if (imgDictionary.ContainsKey(item.GetValue<string>("ptypeid")))
                            continue;
                        // The stored url is made absolute against the parent folder of the
                        // application's host source.
                        imgDictionary.Add(item.GetValue<string>("ptypeid"), new Uri(Application.Current.Host.Source, "../").ToString() + item.GetValue<string>("url"));
                    }

                }
                // Rows are visited in their original order, so continuation rows are appended
                // right after the item they belong to.
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject rowData = list[i];
                    if (IfLoadPtypeImg && (ptypeImgLists).Count > 0)
                    {
                        // A row whose typeid has no image gets null, which leaves its image cell
                        // empty.
                        rowData["img"] = imgDictionary.ContainsKey(rowData.GetValue<string>("typeid")) ? imgDictionary[rowData.GetValue<string>("typeid")] : null;
                    }

                    // Rows without serials pass through unchanged, except that a missing or empty
                    // line number is set to the row's 1-based position in the incoming list.
                    if (!rowData.ContainsKey("serial") || (rowData.ContainsKey("serial") && string.IsNullOrEmpty(rowData.GetValue<string>("serial"))))
                    {
                        if (!rowData.ContainsKey("行号") || (rowData.ContainsKey("行号") && string.IsNullOrEmpty(rowData.GetValue<string>("行号"))))
                        {
                            rowData["行号"] = i + 1;
                        }
                        newList.Add(rowData);
                    }
                    else
                    {
                        // The serials arrive as one string joined by a separator character and are
                        // split into single serials here.
                        string[] serialList = rowData["serial"].ToString().Split('я');
                        // With no selector, or a value of "0", serials are not printed: the serial
                        // value is set to null and the row is kept.
                        if (Pack.SerialPrintNum != null && Pack.SerialPrintNum.Value.ToString() != "0")
                        {

                            // The serial column is registered and the line-number column removed;
                            // the third argument sets the column flag only for BillPosSale.
                            e.AddDetailField("序列号", "serial", Pack.BillType == BillType.BillPosSale);
                            e.RemoveDetailField("行号");
                            // length is the number of serials on the original row, the smaller of
                            // SerialPrintNum and the serial count; with 5 serials and
                            // SerialPrintNum 2, the row prints the first two joined by commas.
                            int serialShow = Convert.ToInt32(Pack.SerialPrintNum.Value);
                            int length = serialShow < serialList.Length ? serialShow : serialList.Length;
                            string[] show = new string[length];
                            Array.Copy(serialList, 0, show, 0, length);
                            rowData["serial"] = string.Join(",", show);
                            if (!rowData.ContainsKey("行号") || (rowData.ContainsKey("行号") && string.IsNullOrEmpty(rowData.GetValue<string>("行号"))))
                            {
                                rowData["行号"] = i + 1;
                            }
                            // The original row keeps its place; its continuation rows follow so
                            // that the item's serials stay together.
                            newList.Add(rowData);
                            //后面数据打印
                            if (serialList.Length - serialShow > 0)
                            {
                                // afterList holds the serials not shown on the first row; with 5
                                // serials and SerialPrintNum 2 it holds the last 3.
                                string[] afterList = new string[serialList.Length - serialShow];
                                Array.Copy(serialList, serialShow, afterList, 0, serialList.Length - serialShow);
                                int count = afterList.Length;
                                // Each pass copies up to length serials into the reused show
                                // buffer; with 3 left over and length 2, passes at j = 0 and j = 2
                                // give rows of 2 and 1 serials.
                                for (int j = 0; j < count; j += serialShow)
                                {
                                    // Clearing first keeps serials from the previous pass out of a
                                    // shorter final chunk; the null and blank test below then
                                    // skips the empty slots.
                                    Array.Clear(show, 0, show.Length);
                                    Array.Copy(afterList, j, show, 0, length < count - j ? length : count - j);
                                    HashObject hash = new HashObject();
                                    // Continuation rows hold only an empty line number and the
                                    // serial text, so every other column prints blank.
                                    hash.Add("行号", "");
                                    List<string> serial = new List<string>();
                                    for (int k = 0; k < show.Length; k++)
                                    {
                                        if (show[k] != null && show[k].Trim() != "")
                                        {
                                            serial.Add(show[k]);
                                        }
                                    }
                                    hash.Add("serial", string.Join(",", serial.ToArray()));
                                    newList.Add(hash);
                                }
                            }

                        }
                        else
                        {
                            rowData["serial"] = null;
                            newList.Add(rowData);
                        }
                    }

                }
                // The report prints the rebuilt list, which can be longer than the input because
                // of continuation rows.
                e.List = newList;
            }

        }

        /// <summary>
        /// 判断是否返回无草稿单据类型标识符
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns>true不需要</returns>
        public static bool IfNoDraftBill(BillType billtype)
        {
            // Returns false for the bill types listed and true for all others;
            // doGetReportMasterData adds the modifier and posting fields only when it returns
            // true.
            BillType[] types = new BillType[]{
                BillType.TL,
                BillType.Sotp06,
                BillType.Sotp07,
                BillType.PurchaseWarehouse,
                BillType.PurchaseWarehouseDetail,
                BillType.N_Purchasebillret,
                BillType.N_Otherinbill,
                BillType.ASSEMBLINGBILL,
                BillType.PRODUCTMAT,
                BillType.WASTEMAT,
                BillType.N_ORDERadjustment,
                BillType.Sotp12,
                BillType.Sotp12XSO,
                BillType.StockTransVoucher,
                BillType.Bill_PalletCheckBill,
                BillType.Sotp27,
                BillType.ssdhd,
                BillType.ssthd,
                BillType.CashDepositRewardsCard,
                BillType.CashWithdrawalRewardsCard
            };
            foreach (BillType type in types)
            {
                if (type == billtype)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Produces the report header data. It starts from the form's saved data, merges in
        /// dealing-unit, settlement-unit, vehicle and custom data, registers the master fields each
        /// block needs and finally assigns the merged hash to e.Data. The order of the blocks
        /// matters because later ones read values that earlier ones wrote. BillIndexAuditInfo
        /// copies in posttime before the retail block tests it. The retail block sets
        /// sumartotalwithys before the account block adds to it.
        /// </summary>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {

            // SaveData returns the current bill as a hash; every helper below writes into this one
            // object, which collects all master data for the report.
            IHashObject data = Pack.Form.SaveData();
            this.BtypeFullData(e, data);
            this.DealtypeFullData(e, data);
            this.AutoCarFullData(e, data);  //自动取车辆信息
            this.CustomData(e, data);
            if (Pack.BillType == BillType.Sotp27)
            {
                // For Sotp27 the checker shown on screen is copied in, but the audit lookup near
                // the end of this method always sets data["checker"] again.
                data["checker"] = Pack.Form.FindControl<TextLabel>("Checker").Text;
            }
            // Besides registering fields, this call copies posttime into data, which the retail
            // receivable block uses to tell posted bills from unposted ones.
            if (IfNoDraftBill(Pack.BillType))
            {
                this.BillIndexAuditInfo(e, data);
            }
            // Other out-bills show the branch name only when SysData.IfSType is set.
            if (this.Pack.BillType == BillType.N_OTHEROUTBILL && SysData.IfSType)
            {
                e.AddMasterField("分支机构", "sfullname", false);
            }

            //此前应收款和此后应收款
            if (Pack.BillType == BillType.BillSOTP04 && Pack.BillNumberId.Value.ToString() != "-1")
            {
                e.AddMasterField("此前应收余额", "beforearaptotal", true);
                e.AddMasterField("此后应收余额", "afteraraptotal", true);
                HashObject beforeafterapra = new HashObject();
                // An empty balance box counts as 0, and the value is rounded to two places.
                beforeafterapra["beforearaptotal"] = Convert.ToDecimal(Pack.araptotal.Text == "" ? "0" : Pack.araptotal.Text).roundTo(2);
                // After-balance = balance − Preference − grid total. The grid total is the ntotal
                // column summary when an exchange rate other than 1 is set, and the total column
                // summary otherwise. Example: balance 100, Preference 10 and total 50 give 40.00.
                beforeafterapra["afteraraptotal"] = Convert.ToDecimal(Convert.ToDecimal(Pack.araptotal.Text == "" ? "0" : Pack.araptotal.Text) - Convert.ToDecimal(Pack.Preference.Value) - (Pack.ExchangeRate != null && Convert.ToDecimal(Pack.ExchangeRate.Value) != 1 ? Pack.Grid.FindColumn("ntotal").SummaryValue : Pack.Grid.FindColumn("total").SummaryValue)).roundTo(2);
                beforeafterapra.CopyTo(data);
            }
            if (Pack.BillType == BillType.Cgjs && Pack.BillNumberId.Value.ToString() != "-1")
            {
                // The same before and after calculation for Cgjs, but the results are stored as
                // strings through DecimalExt.toString.
                e.AddMasterField("此前应付余额", "beforearaptotal", true);
                e.AddMasterField("此后应付余额", "afteraraptotal", true);
                HashObject beforeafterapaa = new HashObject();
                beforeafterapaa["beforearaptotal"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(Pack.araptotal.Text == "" ? "0" : Pack.araptotal.Text),2));
                beforeafterapaa["afteraraptotal"] = DecimalExt.toString(Math.roundTo((Convert.ToDecimal(Pack.araptotal.Text == "" ? "0" : Pack.araptotal.Text) - Convert.ToDecimal(Pack.Preference.Value) - (Pack.ExchangeRate != null && Convert.ToDecimal(Pack.ExchangeRate.Value) != 1 ? Pack.Grid.FindColumn("ntotal").SummaryValue : Pack.Grid.FindColumn("total").SummaryValue)),2));
                beforeafterapaa.CopyTo(data);
            }
          
               //成本加零售 
            bool isShowPrice = true;
            // isShowPrice stays true unless three things hold: the bill-number tag is not "gzhdy",
            // the bill type code is in the listed set, and the bill is saved. In that case it
            // becomes true only with the cost-price permission, or for a RetailBill whose
            // cost-sale box is unchecked.
            if ((Pack.BillNumberId.Tag ?? "").ToString() != "gzhdy")
            {
                string billnumberid = Pack.BillNumberId.Value + "";
                if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "11,34,6,161,145") && (!string.IsNullOrEmpty(billnumberid) && !billnumberid.Equals("-1")))
                    isShowPrice = (Limit.LIMIT_CHECKCOSTPRICE) || (Pack.BillType == BillType.RetailBill && !Pack.costSaleCheck.IsChecked);  //添加含成本加价
            }

            //零售单应收
            if (Pack.BillType == BillType.RetailBill)
            {
                // detlamoney is the part of this bill not yet received, the amount after
                // preference minus the amount received; for example 200 − 150 = 50.
                decimal detlamoney = Convert.ToDecimal(Pack.AfterPreference.Value) - Convert.ToDecimal(Pack.TotalInmoney.Value);
                e.AddMasterField("本次应收", "bcartotal", true);
                e.AddMasterField("累计应收（不包含预收）", "sumartotal", true);
                e.AddMasterField("累计应收（包含预收）", "sumartotalwithys", true);
                HashObject artotalDt = new HashObject();

                // Without permission to see prices, all three receivable values print as "****".
                if (!isShowPrice)
                {
                    artotalDt["bcartotal"] = "****";
                    artotalDt["sumartotal"] = "****";
                    artotalDt["sumartotalwithys"] = "****";
                }
                else
                {

                    // A saved bill with a posttime counts as posted. Cumulative receivable is the
                    // earlier balance bartotal plus this bill's amount, and the with-advance
                    // variant also subtracts bystotal. Example: bartotal 300, bystotal 40 and
                    // detlamoney 50 give 350.00 and 310.00.
                    if (Pack.BillNumberId.Value.ToString() != "-1" && !string.IsNullOrEmpty(data.GetValue<string>("posttime", "")))
                    {
                        artotalDt["bcartotal"] = DecimalExt.toString(Math.roundTo(detlamoney, 2));
                        artotalDt["sumartotal"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) + detlamoney, 2));
                        artotalDt["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) - Convert.ToDecimal(data["bystotal"]) + detlamoney, 2));

                        if (UserConfig.BtypeAll)
                        {
                            artotalDt["bcartotal"] = DecimalExt.toString(Math.roundTo(detlamoney, 2));
                        }
                    }
                    else if (Pack.costSaleCheck.IsChecked)
                    {
                        // On an unposted bill with the cost-sale box checked, this bill adds
                        // nothing; the cumulative values are the stored artotal and bartotal,
                        // rounded.
                        artotalDt["bcartotal"] = 0;
                        artotalDt["sumartotal"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["artotal"]), 2));
                        artotalDt["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]), 2));
                    }
                    else
                    {
                        artotalDt["bcartotal"] = DecimalExt.toString(Math.roundTo(detlamoney, 2));
                        artotalDt["sumartotal"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) + detlamoney, 2));
                        artotalDt["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) - Convert.ToDecimal(data["bystotal"]) + detlamoney, 2));
                        // With UserConfig.BtypeAll the payable balances are included as well:
                        // baptotal is subtracted from both totals and byftotal is added back to
                        // the with-advance total.
                        if (UserConfig.BtypeAll)
                        {
                            artotalDt["bcartotal"] = DecimalExt.toString(Math.roundTo(detlamoney, 2));
                            artotalDt["sumartotal"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) - Convert.ToDecimal(data["baptotal"]) + detlamoney, 2));
                            artotalDt["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["bartotal"]) - Convert.ToDecimal(data["bystotal"]) - Convert.ToDecimal(data["baptotal"]) + Convert.ToDecimal(data["byftotal"]) + detlamoney, 2));
                        }
                    }
                }

                // Merging copies these keys into data so the fields registered above find their
                // values.
                artotalDt.CopyTo(data);
            }

            //营销调拨单
            if (Pack.BillType == BillType.N_Ywdb || Pack.BillType == BillType.N_Ywda)
            {
                // Allocation bills print the phone and address of both warehouses; the two
                // warehouse ids go to the bill's own service, and its reply is merged into data.
                e.AddMasterField("出库仓库电话", "stockouttel", false);
                e.AddMasterField("出库仓库地址", "stockoutaddress", false);
                e.AddMasterField("入库仓库电话", "stockintel", false);
                e.AddMasterField("入库仓库地址", "stockinaddress", false);
                var hash = new HashObject();
                hash["ktypeidin"] = data.GetValue<string>("ktypeidin");
                hash["ktypeidout"] = data.GetValue<string>("ktypeidout");
                IHashObject stockInfo = GetStockPrintInfo(this.Pack, hash);
                stockInfo.CopyTo(data);
            }

            //会员卡信息添加
            if (Pack.VipInput != null && Pack.VipCardNo != null &&
                !string.IsNullOrEmpty(Convert.ToString(Pack.VipCardNo.Value)))
            {
                // Member-card fields are added only when the bill has a member input and a
                // non-empty card number.
                e.AddMasterField("会员卡号", "vipcardno", false);
                e.AddMasterField("会员卡信息", "vipcardnote", false);
                e.AddMasterField("会员卡持卡人", "vipefullname", false);
                e.AddMasterField("会员卡持卡人地址", "vipbaddr", false);
                e.AddMasterField("会员卡卡累积消费金额", "viptotalmoney", false);
                e.AddMasterField("会员卡累积积分", "viptotalcent", false);
                e.AddMasterField("储值卡消费前余额", "vipczbeginmoney", false);
                e.AddMasterField("储值卡支付", "vipcztotalinmoney", false);
                e.AddMasterField("储值卡消费后余额", "vipczendmoney", false);

                // Request for the stored-value figures: card number, bill id and type, amount
                // received (0 when absent or null), card note and the detail id nid.
                IHashObject vipInData = new HashObject();
                vipInData.Add("vipcardno", Pack.VipCardNo.Value ?? "");
                vipInData.Add("billnumberid", data["billnumberid"]);
                vipInData.Add("billtype", data["billtype"]);
                vipInData.Add("totalinmoney", Pack.TotalInmoney != null ? Pack.TotalInmoney.Value ?? 0 : 0);
                vipInData.Add("vipcardnote", Pack.VipCardNote.Text);
                vipInData.Add("nid", data.GetValue<string>("nid") ?? ""); //单据明细id

                // When the multi-account payment holds a stored-value entry, that entry is added
                // to the request as billmult and ismult is set to true.
                if (GetMultAtypeid(vipInData))
                {
                    vipInData.Add("ismult", true);
                }

                IHashObject vipData = new BillPublicServiceProxy().GetVipCzInfo(vipInData);
                // The card number and note on screen overwrite whatever the service returned for
                // them.
                vipData["vipcardno"] = Pack.VipCardNo.Value;
                vipData["vipcardnote"] = Pack.VipCardNote.Text;
                vipData.CopyTo(data);
            }

            //现金账户金额信息
            if (!string.IsNullOrEmpty(data.GetValue<string>("afullname")) && isShowPrice == true && this.Pack.Atype != null)
            {
                // This block requires isShowPrice, which also guarantees that sumartotalwithys
                // holds a number rather than "****" when it is added to below.
                int i = 0;
                
                // After the loop, i is the index of the master field whose name equals the
                // received-amount label, or MasterFields.Count when there is none; the new account
                // field is later inserted at i − 1.
                for (; i < e.MasterFields.Count; i++)
                {
                    if (e.MasterFields[i].name == Pack.TotalInmoney.Label)
                    {
                        break;
                    }
                }
                // A multi-account payment prints one account per line in the form "name: amount",
                // with two decimals.
                if (data.GetValue<string>("afullname").Equals("【多账户】"))
                {
                    System.Collections.ArrayList map = data.GetValue<System.Collections.ArrayList>("multatype");
                    string atypename = string.Empty;
                    
                    for (int j = 0; j < map.Count; j++)
                    {
                        string atypefullname = (map[j] as IHashObject).GetValue<string>("afullname");
                        string fintotal = (map[j] as IHashObject).GetValue<string>("ntotalmoney");
                        // The newline goes between entries, so the last line has none.
                        if (j < map.Count - 1)
                            atypename += atypefullname + ": " + decimal.Parse(fintotal).ToString("0.00") + "\n";
                        else
                            atypename += atypefullname + ": " + decimal.Parse(fintotal).ToString("0.00");
                        // On retail bills, money paid from the advance account is added back into
                        // the with-advance cumulative receivable.
                        if (Pack.BillType == BillType.RetailBill && atypefullname.Equals("预收资金"))
                        {
                            data["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["sumartotalwithys"]) + Convert.ToDecimal(fintotal), 2));
                        }
                    }
                    data["multatype"] = atypename;
                    MasterFieldData field_ = new MasterFieldData();
                    field_.name = Pack.Atype.Label;
                    field_.dataField = "multatype";
                    field_.isFooter = true;
                    field_.hidden = false;
                    field_.after = null;
                    // The plain account field is removed and replaced by a footer field bound to
                    // the formatted text, so each account prints with its amount.
                    e.RemoveMasterField(Pack.Atype.Label);//删掉表格中相应的转账单类型
                    // The index refers to the list after the removal, so the account field lands
                    // next to the received-amount field.
                    e.MasterFields.Insert(i - 1, field_);  //插入当前位置
                }
                else
                {
                    decimal total = new decimal(0);
                    // If the amount cannot be parsed, total stays 0 and prints as 0.00.
                    decimal.TryParse(SetAtypeValues(data), out total);
                    string accountDetails = data.GetValue<string>("afullname") + ": " + total.ToString("0.00");
                    if (Pack.BillType == BillType.RetailBill && data.GetValue<string>("afullname").Equals("预收资金"))
                    {
                        data["sumartotalwithys"] = DecimalExt.toString(Math.roundTo(Convert.ToDecimal(data["sumartotalwithys"]) + Convert.ToDecimal(total), 2));
                    }
                    data["accountDetails"] = accountDetails;
                    MasterFieldData field_ = new MasterFieldData();
                    field_.name = Pack.Atype.Label;
                    field_.dataField = "accountDetails";
                    field_.isFooter = true;
                    field_.hidden = false;
                    field_.after = null;
                    e.RemoveMasterField(Pack.Atype.Label);//删掉表格中相应的转账单类型
                    e.MasterFields.Insert(i - 1, field_);  //插入当前位置
                }
            }

            // Merges the warehouse contact details kept in the form's hidden ktypeinfo field.
            this.AddKtypeBaseField(Pack.Form, e, ref data);

            // The audit trail is fetched for every bill type, using the index type that matches
            // this bill type.
            string type = AppUtilsClient.getAuditingBillIndexType(Pack.BillType);
            IHashObject indexdata = new BillPublicServiceProxy().GetBillAuditingInfo(data.GetValue<string>("billnumberid"), type);
            // When the service has no audit record, a fixed default string is used so that the
            // parsing below still runs.
            if (indexdata == null)
                indexdata = new HashObject(new string[] { "billdetail" }, new object[] { "ж12жж1жж1ж1жи" });
            IHashObject indexd = indexdata;
            e.AddMasterField("审核人：", "checker", false);
            e.AddMasterField("审核时间：", "auditdate", false);
            e.AddMasterField("审核说明：", "auditexplain", false);
            // billdetail holds audit records split on one separator, and each record splits into
            // parts on a second one. The audit date is part 0 and the explanation part 4 of the
            // record just before the last piece.
            string[] nameind = indexd.GetValue<string>("billdetail").Split(new char[] { 'и' });
            if (nameind.Length > 1)
            {
                string[] s = nameind[nameind.Length - 2].Split(new char[] { 'ж' });
                data["auditdate"] = s[0];
                data["auditexplain"] = s[4];
            }
            string auditName = "";
            // Part 2 of every record with more than one part is collected as an auditor name; the
            // names are joined with ';' and the trailing ';' is cut, giving "" when no record
            // qualifies.
            for (int s = 0; s < nameind.Length; s++)
            {
                string[] str = nameind[s].Split(new char[] { 'ж' });
                if (str.Length > 1)
                    auditName += str[2] + ";";
            }
            if (auditName.Length > 0)
                data["checker"] = auditName.Substring(0, auditName.Length - 1);
            else data["checker"] = "";
            // SysDiy32 is reduced to a yyyy-MM-dd date when present and non-empty.
            if (data.ContainsKey("SysDiy32") && !string.IsNullOrEmpty(data.GetValue<string>("SysDiy32", string.Empty)))
            {
                data["SysDiy32"] = Convert.ToDateTime(data["SysDiy32"]).ToString("yyyy-MM-dd");
            } e.Data = data;
        }

        /// <summary>
        /// Returns the amount shown next to a single payment account: the grid's ntotal summary for
        /// Fkd, otherwise the bill's ntotalinmoney.
        /// </summary>
        private string SetAtypeValues(IHashObject data)
        {
            if (Pack.BillType == BillType.Fkd)
                return Pack.Grid.FindColumn("ntotal").SummaryValue.ToString();

            return data.GetValue<string>("ntotalinmoney");
        }

        /// <summary>
        /// 取得会员卡的这张单据中，是否有储值卡操作
        /// </summary>

        #region 取得会员卡的储值操作
        private bool GetMultAtypeid(IHashObject re)
        {
            // Returns true only when the multi-account value is a list containing an entry whose
            // nid is "34"; the first such entry is added to re under billmult.
            if (Pack.MultAtype == null)
                return false;
            IList card_list = Pack.MultAtype.Value as IList;
            if (card_list == null) return false;
            foreach (IHashObject dt in card_list)
            {
                //根据nid为34，表示储值账户操作
                if (dt.GetValue<string>("nid", "") == "34")
                {
                    re.Add("billmult", dt);
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Picks the service by bill type: N_Ywdb uses the allocation bill service, and every other
        /// type the allocation price bill service. If the form's Service is not of that proxy type,
        /// the as-cast gives null.
        /// </summary>
        private IHashObject GetStockPrintInfo(GoodsBillUI pack, HashObject stockInfo)
        {
            if (Pack.BillType == BillType.N_Ywdb)
            {
                return (pack.Form.Service as AllotBillServiceProxy).GetStockPrintInfo(stockInfo);
            }
            else
            {
                return (pack.Form.Service as AllotPriceBillServiceProxy).GetStockPrintInfo(stockInfo);
            }

        }


        /// <summary>
        /// Copies the hidden ktypeinfo hash into data, prefixing each key with "ktype" (tel becomes
        /// ktypetel) and turning values into strings, with null as "". Report fields are registered
        /// only for linkman, tel and add; other keys are merged without a field.
        /// </summary>
        private void AddKtypeBaseField(Form form, ReportGetMasterDataEventArgs e, ref IHashObject data)
        {
            if (form.FindControl<HiddenField>("ktypeinfo") == null)
                return;
            HiddenField hid = form.FindControl<HiddenField>("ktypeinfo");
            // A missing value becomes an empty hash, so the Count check returns early.
            IHashObject ktypeInfo = (hid.Value ?? new HashObject()) as HashObject;
            if (ktypeInfo.Count <= 0)
                return;
            IHashObject newData = new HashObject();
            foreach (KeyValuePair<string, object> kv in ktypeInfo)
            {
                newData["ktype" + kv.Key] = (kv.Value == null) ? "" : kv.Value.ToString();
            }
            if (newData.ContainsKey("ktypelinkman"))
            {
                e.AddMasterField("仓库-联系人", "ktypelinkman", false);
            }
            if (newData.ContainsKey("ktypetel"))
            {
                e.AddMasterField("仓库-电话", "ktypetel", false);
            }
            if (newData.ContainsKey("ktypeadd"))
            {
                e.AddMasterField("仓库-地址", "ktypeadd", false);
            }
            newData.CopyTo(data);

        }

        public void AutoCarFullData(ReportGetMasterDataEventArgs e, IHashObject data)
        {

            // Returns at once when the bill has no edRAType control.
            if (Pack.edRAType == null)
                return;
            if (!data.ContainsKey("btypeid") || (data.ContainsKey("btypeid") && string.IsNullOrEmpty(data["btypeid"].ToString())))
            {

            }
        }

        //最后修改人，最后修改时间，过账人，过账时间
        public void BillIndexAuditInfo(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            // Registers the modifier and posting fields, then merges the bill index record into
            // data; a null reply leaves data unchanged, but the fields stay registered.
            e.AddMasterField("修改人", "updateefullname", false);
            e.AddMasterField("修改时间", "lastupdatetime", false);
            e.AddMasterField("过账人", "postname", false);
            e.AddMasterField("过账时间", "posttime", false);
            IHashObject hash = new BillPublicServiceProxy().GetBillIndexInfo(Pack.BillNumberId.Value.ToString());
            if (hash == null)
                return;
            hash.CopyTo(data);
        }

        /// <summary>
        /// Adds the dealing unit's contact fields, each behind its own permission, and merges the
        /// unit's record from the service into data.
        /// </summary>
        private void BtypeFullData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            // Bills without a Btype control have no dealing unit to print.
            if (Pack.Btype == null)
                return;
            // Uasf and Uasr bills with no btypeid are skipped instead of being checked.
            if ((Pack.BillType == BillType.Uasf || Pack.BillType == BillType.Uasr) && (string.IsNullOrEmpty(data.GetValue<string>("btypeid", string.Empty))))
                return;
            // CheckError receives true, with this message, when dealbtypeid is missing or empty.
            // The exceptions are ADPriceOrder, ADPricingAdjust, BillZV with adpricetype 0, and
            // ssdhd or ssthd with fromtype 3.
            Galbenia.Windows.Common.UIUtils.CheckError(
                    !(Pack.BillType == BillType.ADPriceOrder
                    || Pack.BillType == BillType.ADPricingAdjust
                    || (Pack.BillType == BillType.BillZV && data.GetValue<int>("adpricetype") == 0)
                    || (Pack.BillType == BillType.ssdhd && data.GetValue<int>("fromtype") == 3)
                    || (Pack.BillType == BillType.ssthd && data.GetValue<int>("fromtype") == 3))
                    && (!(data.ContainsKey("dealbtypeid"))
                    || (data.ContainsKey("dealbtypeid") && string.IsNullOrEmpty(data["dealbtypeid"].ToString()))), "往来单位为空或往来单位不在您权限范围内！");
            // Other out-bills whose dealing-unit box is hidden still print the unit name and the
            // out-warehouse.
            if (data.GetValue<string>("billtype", string.Empty) == Convert.ToInt32(BillType.N_OTHEROUTBILL).ToString())
            {
                if (!Pack.Btype.IsVisible)
                {
                    e.AddMasterField("往来单位：", "dealbname", true);
                    e.AddMasterField("出库仓库：", "kfullname", true);
                }
            }
            e.AddMasterField("往来单位-编号", "usercode", false);
            if (Limit.LIMIT_BTYPE_TEL1_QUERY)
                e.AddMasterField("往来单位-电话1", "tel1", false);
            if (Limit.LIMIT_BTYPE_TEL2_QUERY)
                e.AddMasterField("往来单位-电话2", "tel2", false);
            if (Limit.LIMIT_BTYPE_TEL3_QUERY)
                e.AddMasterField("往来单位-电话3", "tel3", false);
            if (Limit.LIMIT_BTYPE_FAX_QUERY)
                e.AddMasterField("往来单位-传真", "fax", false);
            if (Limit.LIMIT_BTYPE_EMAIL_QUERY)
                e.AddMasterField("往来单位-电子邮件", "email", false);
            if (Limit.LIMIT_BTYPE_WWW_QUERY)
                e.AddMasterField("往来单位-网络地址", "www", false);
            if (Limit.LIMIT_BTYPE_POSTCODE_QUERY)
                e.AddMasterField("往来单位-邮编", "postcode", false);
            if (Limit.LIMIT_BTYPE_TELANDADDRESS_QUERY)
                e.AddMasterField("往来单位-地址", "telandaddress", false);
            if (Limit.LIMIT_BTYPE_BANKANDACOUNT_QUERY)
                e.AddMasterField("往来单位-银行账号", "bankandacount", false);
            if (Limit.LIMIT_BTYPE_BANK_QUERY)
                e.AddMasterField("往来单位-银行户名", "bank", false);
            if (Limit.LIMIT_BTYPE_BANKNAME_QUERY)
                e.AddMasterField("往来单位-开户银行", "bankname", false);
            if (Limit.LIMIT_BTYPE_TAXNUMBER_QUERY)
                e.AddMasterField("往来单位-税号", "taxnumber", false);
            if (Limit.LIMIT_BTYPE_COMMENT_QUERY)
                e.AddMasterField("往来单位-备注", "btypecomment", false);

            if (Limit.LIMIT_BTYPE_LINKMAN1_QUERY)
                e.AddMasterField("往来单位-联系人1", "linkman1", false);
            if (Limit.LIMIT_BTYPE_LINKTEL1_QUERY)
                e.AddMasterField("往来单位-联1电话", "linktel1", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE1_QUERY)
                e.AddMasterField("往来单位-联1手机", "linkmobile1", false);
            // The link addresses are registered without a permission check, unlike the other
            // contact fields.
            e.AddMasterField("往来单位-联1地址", "linkaddress1", false);


            if (Limit.LIMIT_BTYPE_LINKMAN2_QUERY)
                e.AddMasterField("往来单位-联系人2", "linkman2", false);
            if (Limit.LIMIT_BTYPE_LINKTEL2_QUERY)
                e.AddMasterField("往来单位-联2电话", "linktel2", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE2_QUERY)
                e.AddMasterField("往来单位-联2手机", "linkmobile2", false);
            e.AddMasterField("往来单位-联2地址", "linkaddress2", false);


            e.AddMasterField("往来单位-信用额度", "btypecredit", false);
            e.AddMasterField("往来单位-收款期限", "arlimittime", false);
            e.AddMasterField("往来单位-付款期限", "btypepaymentltime", false);
            // One call returns the unit's print data; stypeid, cid and btypeid default to "", 0
            // and "" when absent.
            IHashObject dealer = new BillPublicServiceProxy().GetBtypePrintInfo(data.GetValue<string>("dealbtypeid"), data.GetValue<string>("stypeid", ""), data.GetValue<int>("cid", 0), Pack.BillNumberId.Value.ToString(), data.GetValue<string>("btypeid", ""));
            if (dealer == null)
                return;
            //采购付款单和采购结算单
            if (CheckBillType(data))
            {
                //采购付款单和采购结算单增加相应权限的信息
                if (Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL)
                {
                    // Receivable and payable amounts are added only for the bill types listed in
                    // CheckBillType, each behind its own permission.
                    e.AddMasterField("应收金额", "artotal", false);
                }
                if (Limit.LIMIT_PTYPE_PAYBALANCE_BILL)
                {
                    e.AddMasterField("应付金额", "aptotal", false);
                }
            }
            // A collection limit of 9999 is printed blank.
            if (dealer.GetValue<int>("arlimittime") == 9999)
                dealer["arlimittime"] = "";
            dealer.CopyTo(data);
        }

        /// <summary>
        /// Lets the bill's CustomUtil register its own fields through PrintBind, then merges its
        /// custom header data and display data into data.
        /// </summary>
        private void CustomData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            if (Pack.CustomUtil != null)
            {
                CustomUtil custom = Pack.CustomUtil;
                IHashObject headObject = custom.GetHeadCustomData(true, false);
                IHashObject displayObject = custom.GetDisplayData();
                custom.PrintBind(e);
                headObject.CopyTo(data);
                displayObject.CopyTo(data);
            }
        }

        /// <summary>
        /// Settlement-unit counterpart of BtypeFullData: the same fields under the "s_" prefix with
        /// settlement labels, filled from GetDealtypePrintInfo.
        /// </summary>
        private void DealtypeFullData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            IList<BillType> billTypeList = new List<BillType>()
            {
                BillType.WASTEMAT,
                BillType.PurchaseWarehouseDetail,
                BillType.RetailBill,
                BillType.BillPayment,
                BillType.BillBalanceAccount,
                BillType.BillRk,
                BillType.BillQksyd,
                BillType.BillSYJSyj,
                BillType.Bill_ASSEMBLINGBILL,
                BillType.Bill_USINGTURNRET,
                BillType.PRODUCTMAT,
                BillType.N_Purchasebillret,
                BillType.BillSyyj,
                BillType.BillSKD,
                BillType.BillFKD,
                BillType.PricingAdjust,
                BillType.BillXsddxq,
                BillType.BillCgddxq,
                BillType.Bill_TURNMATEAIL,
                BillType.BillCGO,
                BillType.CashDeposit,
                BillType.CashWithdrawal,
                BillType.N_Otherinbill,
                BillType.ASSEMBLINGBILL,
                BillType.BillSOTP04,
                BillType.BillXsjs,
                BillType.Cgjs,
                BillType.BillCgjsRet,
                BillType.BillXsfp,
                BillType.BillCgfp,
                BillType.ADPriceOrder,
                BillType.ADPricingAdjust,
                BillType.BillPosSale,
                BillType.BillPosSaleRet,
                BillType.BillRepair,
                BillType.BillRepairRet,
                BillType.BillMaintain,
                BillType.BillMaintainRet,
                BillType.BillService,
                BillType.BillServiceRet,
                BillType.BillSotpRet,
                BillType.Sotp03,
                BillType.BillConsign,
                BillType.BillPyd,
                BillType.BillZj,
                BillType.BillZt,
                BillType.BillSsyj,
                BillType.BillZtRet,
                BillType.BillSsyjRet
            };

            //不包括 其他出库单
            XWSelectorEdit denominatedBtype_ = (XWSelectorEdit)Pack.Form.FindControl("Denominated");
            // Runs only when the Denominated selector exists and the bill type is in the list, or
            // for BillZV with adpricetype other than 0.
            if (denominatedBtype_ == null || (!billTypeList.Contains(Pack.BillType) && !((Pack.BillType == BillType.BillZV) && data.GetValue<int>("adpricetype") != 0)))
                return;
            if (data.GetValue<string>("billtype", string.Empty) == Convert.ToInt32(BillType.N_OTHEROUTBILL).ToString())
            {
                if (!Pack.Btype.IsVisible)
                {
                    e.AddMasterField("结算单位：", "dealbname", true);
                    e.AddMasterField("出库仓库：", "kfullname", true);
                }
            }
            e.AddMasterField("结算单位-编号", "s_usercode", false);
            if (Limit.LIMIT_BTYPE_TEL1_QUERY)
                e.AddMasterField("结算单位-电话1", "s_tel1", false);
            if (Limit.LIMIT_BTYPE_TEL2_QUERY)
                e.AddMasterField("结算单位-电话2", "s_tel2", false);
            if (Limit.LIMIT_BTYPE_TEL3_QUERY)
                e.AddMasterField("结算单位-电话3", "s_tel3", false);
            if (Limit.LIMIT_BTYPE_FAX_QUERY)
                e.AddMasterField("结算单位-传真", "s_fax", false);
            if (Limit.LIMIT_BTYPE_EMAIL_QUERY)
                e.AddMasterField("结算单位-电子邮件", "s_email", false);
            if (Limit.LIMIT_BTYPE_WWW_QUERY)
                e.AddMasterField("结算单位-网络地址", "s_www", false);
            if (Limit.LIMIT_BTYPE_POSTCODE_QUERY)
                e.AddMasterField("结算单位-邮编", "s_postcode", false);
            if (Limit.LIMIT_BTYPE_TELANDADDRESS_QUERY)
                e.AddMasterField("结算单位-地址", "s_telandaddress", false);
            if (Limit.LIMIT_BTYPE_BANKANDACOUNT_QUERY)
                e.AddMasterField("结算单位-银行账号", "s_bankandacount", false);
            if (Limit.LIMIT_BTYPE_BANK_QUERY)
                e.AddMasterField("结算单位-银行户名", "s_bank", false);
            if (Limit.LIMIT_BTYPE_BANKNAME_QUERY)
                e.AddMasterField("结算单位-开户银行", "s_bankname", false);
            if (Limit.LIMIT_BTYPE_TAXNUMBER_QUERY)
                e.AddMasterField("结算单位-税号", "s_taxnumber", false);
            if (Limit.LIMIT_BTYPE_COMMENT_QUERY)
                e.AddMasterField("结算单位-备注", "s_btypecomment", false);

            if (Limit.LIMIT_BTYPE_LINKMAN1_QUERY)
                e.AddMasterField("结算单位-联系人1", "s_linkman1", false);
            if (Limit.LIMIT_BTYPE_LINKTEL1_QUERY)
                e.AddMasterField("结算单位-联1电话", "s_linktel1", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE1_QUERY)
                e.AddMasterField("结算单位-联1手机", "s_linkmobile1", false);
            e.AddMasterField("结算单位-联1地址", "s_linkaddress1", false);


            if (Limit.LIMIT_BTYPE_LINKMAN2_QUERY)
                e.AddMasterField("结算单位-联系人2", "s_linkman2", false);
            if (Limit.LIMIT_BTYPE_LINKTEL2_QUERY)
                e.AddMasterField("结算单位-联2电话", "s_linktel2", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE2_QUERY)
                e.AddMasterField("结算单位-联2手机", "s_linkmobile2", false);
            e.AddMasterField("结算单位-联2地址", "s_linkaddress2", false);


            e.AddMasterField("结算单位-信用额度", "s_btypecredit", false);
            e.AddMasterField("结算单位-收款期限", "s_arlimittime", false);
            e.AddMasterField("结算单位-付款期限", "s_btypepaymentltime", false);
            // btypeid is passed in both the first and the last argument positions.
            IHashObject dealtype = new BillPublicServiceProxy().GetDealtypePrintInfo(data.GetValue<string>("btypeid", ""), data.GetValue<string>("stypeid", ""), data.GetValue<int>("cid", 0), Pack.BillNumberId.Value.ToString(), data.GetValue<string>("btypeid", ""));
            if (dealtype == null)
                return;
            // The same 9999 blanking as for the dealing unit.
            if (dealtype.GetValue<int>("arlimittime") == 9999)
                dealtype["arlimittime"] = "";
            dealtype.CopyTo(data);
        }

        /// <summary>
        /// 检测单据是否为采购付款单和采购结算单
        /// </summary>
        /// <param name="data"></param>
        private bool CheckBillType(IHashObject data)
        {
            // Returns true when data's billtype is one of the seven types added below; the boxed
            // ints in the ArrayList are matched by value through Equals.
            System.Collections.ArrayList billtypeList = new System.Collections.ArrayList();
            billtypeList.Add(Convert.ToInt32(BillType.RetailBill));
            billtypeList.Add(Convert.ToInt32(BillType.N_OTHEROUTBILL));
            billtypeList.Add(Convert.ToInt32(BillType.BillPayment));
            billtypeList.Add(Convert.ToInt32(BillType.BillBalanceAccount));
            billtypeList.Add(Convert.ToInt32(BillType.BillSyyj));
            billtypeList.Add(Convert.ToInt32(BillType.BillSKD));
            billtypeList.Add(Convert.ToInt32(BillType.BillFKD));

            return billtypeList.IndexOf(data.GetValue<int>("billtype")) >= 0;
        }



        //序列号打印
        public void doGetSerialReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {

            // Header data for the serial-number printout. Only the payment account summary is
            // added, computed as in doGetReportMasterData, but added as a new "retail" field
            // instead of replacing the account field.
            IHashObject data = Pack.Form.SaveData();
            // isShowPrice follows the same rule as in doGetReportMasterData.
            bool isShowPrice = true;
            if ((Pack.BillNumberId.Tag ?? "").ToString() != "gzhdy")
            {
                string billnumberid = Pack.BillNumberId.Value + "";
                if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "11,34,6,161,145") && (!string.IsNullOrEmpty(billnumberid) && !billnumberid.Equals("-1")))
                    isShowPrice = (Limit.LIMIT_CHECKCOSTPRICE) || (Pack.BillType == BillType.RetailBill && !Pack.costSaleCheck.IsChecked);  //添加含成本加价
            }
            if (!string.IsNullOrEmpty(data.GetValue<string>("afullname")) && isShowPrice == true)
            {
                //用变量来保存多账户信息
                if (data.GetValue<string>("afullname").Equals("【多账户】"))
                {
                    System.Collections.ArrayList map = data.GetValue<System.Collections.ArrayList>("multatype");
                    string atypename = string.Empty;
                    for (int i = 0; i < map.Count; i++)
                    {
                        if (i < map.Count - 1)
                            atypename += (map[i] as IHashObject).GetValue<string>("afullname") + ": " + decimal.Parse((map[i] as IHashObject).GetValue<string>("ntotalmoney")).ToString("0.00") + "\n";
                        else
                            atypename += (map[i] as IHashObject).GetValue<string>("afullname") + ": " + decimal.Parse((map[i] as IHashObject).GetValue<string>("ntotalmoney")).ToString("0.00");
                    }
                    data["multatype"] = atypename;

                    e.AddMasterField(Pack.Atype.Label, "multatype", true, true, "retail");
                }
                else
                {

                    decimal total = new decimal(0);
                    decimal.TryParse(SetAtypeValues(data), out total);
                    string accountDetails = data.GetValue<string>("afullname") + ": " + total.ToString("0.00");
                    data["accountDetails"] = accountDetails;
                    e.AddMasterField(Pack.Atype.Label, "accountDetails", true, true, "retail");
                }

            }
            e.Data = data;
        }

        //序列号打印
        public void doInitSerialReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Replaces the bill's normal detail layout with plain positional columns field1,
            // field2 and so on, with no header row; every printed row is built below.
            e.ClearDetailFields();
            ((ReportAction)sender).ShowDetailHeader = false;
            // The first six columns always exist; their labels count from 0, while their data
            // fields count from 1.
            for (int i = 0; i < 6; i++)
            {
                e.AddDetailField(string.Format("序列号{0}", i), string.Format("field{0}", i + 1), true);
            }
            HashObjectList serialPrintList = new HashObjectList();
            // Without a positive serials-per-row setting, a single message row spread over the six
            // columns is printed instead of any bill data.
            if (Pack.SerialPrintNum == null || Convert.ToInt32(Pack.SerialPrintNum.Value) <= 0)
            {
                HashObject hash = new HashObject();
                hash.Add("field1", "没有选择");
                hash.Add("field2", "每行要打印的");
                hash.Add("field3", "序列号个数。");
                hash.Add("field4", "请选择后，");
                hash.Add("field5", "重新打印！");
                hash.Add("field6", "");
                serialPrintList.Add(hash);
                e.List = serialPrintList;
            }
            else
            {
                int serialprintnum = Convert.ToInt32(Pack.SerialPrintNum.Value);
                // Extra columns are added so each serial row can hold serialprintnum values; 8
                // gives columns up to field8.
                for (int i = 6; i < serialprintnum; i++)
                {

                    e.AddDetailField(string.Format("序列号{0}", i), string.Format("field{0}", i + 1), true);
                }

                IHashObjectList list = e.List == null ? new HashObjectList() : e.List;
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    // __grid names the grid the row came from, which decides the header wording
                    // and which price and total columns are consulted.
                    string gridId = list[i].GetValue<string>("__grid");
                    detailsData rowData = new detailsData();
                    rowData.FromHash(list[i]);
                    // qty is always reformatted; the other amounts are reformatted only when
                    // present, and a masked "****" is kept as it is.
                    rowData.qty = CarpaClient.Utils.DigitConfigExtension.ToQty(Convert.ToDecimal(rowData.qty)).toString();
                    if (!string.IsNullOrEmpty(rowData.curmdiscountprice)) rowData.curmdiscountprice = rowData.curmdiscountprice == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.curmdiscountprice));
                    if (!string.IsNullOrEmpty(rowData.curmtaxprice)) rowData.curmtaxprice = rowData.curmtaxprice == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.curmtaxprice));
                    if (!string.IsNullOrEmpty(rowData.discountprice)) rowData.discountprice = rowData.discountprice == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.discountprice));
                    if (!string.IsNullOrEmpty(rowData.discounttotal)) rowData.discounttotal = rowData.discounttotal == "****" ? "****" : DigitConfigExtension.ToTotalDisplay(Convert.ToDecimal(rowData.discounttotal));
                    if (!string.IsNullOrEmpty(rowData.nsaleprice)) rowData.nsaleprice = rowData.nsaleprice == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.nsaleprice));
                    if (!string.IsNullOrEmpty(rowData.nsaletotal)) rowData.nsaletotal = rowData.nsaletotal == "****" ? "****" : DigitConfigExtension.ToTotalDisplay(Convert.ToDecimal(rowData.nsaletotal));
                    if (!string.IsNullOrEmpty(rowData.ntaxtotal)) rowData.ntaxtotal = rowData.ntaxtotal == "****" ? "****" : DigitConfigExtension.ToTotalDisplay(Convert.ToDecimal(rowData.ntaxtotal));
                    if (!string.IsNullOrEmpty(rowData.ntotal)) rowData.ntotal = rowData.ntotal == "****" ? "****" : DigitConfigExtension.ToTotalDisplay(Convert.ToDecimal(rowData.ntotal));
                    if (!string.IsNullOrEmpty(rowData.price)) rowData.price = rowData.price == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.price));
                    if (!string.IsNullOrEmpty(rowData.taxprice)) rowData.taxprice = rowData.taxprice == "****" ? "****" : DigitConfigExtension.ToPriceDisplay(Convert.ToDecimal(rowData.taxprice));
                    if (!string.IsNullOrEmpty(rowData.taxtotal)) rowData.taxtotal = rowData.taxtotal == "****" ? "****" : DigitConfigExtension.ToTotalDisplay(Convert.ToDecimal(rowData.taxtotal));
                    // Rows without a grid id are dropped after formatting and add nothing to the
                    // printout.
                    if (string.IsNullOrEmpty(gridId))
                        continue;
                    DataGrid grid = Pack.Form.FindControl<DataGrid>(gridId);

                    // Each item prints as a label row and a detail row, then, when it has serials,
                    // a serial label row followed by the serials; field7 to field10 are blanked
                    // here.
                    HashObject hash = new HashObject();
                    hash.Add("field1", "【商品编号】");
                    hash.Add("field2", "【商品名称】");
                    hash.Add("field3", "【商品数量】");
                    hash.Add("field4", "【序列号数量】");
                    hash.Add("field5", "【单价】");
                    hash.Add("field6", "【金额】");
                    hash.Add("field7", "");
                    hash.Add("field8", "");
                    hash.Add("field9", "");
                    hash.Add("field10", "");
                    // At most one of these two calls changes the labels, depending on whether the
                    // grid is bound to detailsout or detailsin.
                    ItemFieldAddDetailsout(grid, hash);
                    ItemFieldAddDetailsin(grid, hash);
                    serialPrintList.Add(hash);
                    AddDetails(Pack, serialPrintList, gridId, rowData);
                    // Stock-check bills print stockcheckserial; every other bill type prints
                    // serial.
                    if (Pack.BillType == BillType.N_Stockcheckbill)
                    {
                        if (!string.IsNullOrEmpty(rowData.stockcheckserial))
                        {
                            AddStockCheckSerialRows(Pack, serialPrintList, rowData, serialprintnum);
                        }
                    }
                    else if (!string.IsNullOrEmpty(rowData.serial))
                    {
                        AddSerialRows(Pack, serialPrintList, rowData, serialprintnum);
                    }


                }

                e.List = serialPrintList;
            }
        }

        /// <summary>
        /// Relabels the code and name headers for a grid bound to detailsin; any other grid is left
        /// alone.
        /// </summary>
        private static void ItemFieldAddDetailsin(DataGrid grid, HashObject itemField)
        {
            if (grid.DataField != "detailsin")
                return;
            itemField["field1"] = "【入库商品编号】";
            itemField["field2"] = "【入库商品名称】";
        }
        /// <summary>
        /// Relabels the code and name headers for a grid bound to detailsout; any other grid is
        /// left alone.
        /// </summary>
        private static void ItemFieldAddDetailsout(DataGrid grid, HashObject itemField)
        {
            if (grid.DataField != "detailsout")
                return;
            itemField["field1"] = "【出库商品编号】";
            itemField["field2"] = "【出库商品名称】";
        }

        /// <summary>
        /// Adds a label row with one serial-number label per column, then the serials in rows of
        /// serialprintnum. Example: 7 serials with 3 per row give rows of 3, 3 and 1, because the
        /// test j + i &lt; c ends the last row early.
        /// </summary>
        private static void AddSerialRows(GoodsBillUI Pack, IHashObjectList newList, detailsData rowData, int serialprintnum)
        {
            var serialSql = new HashObject();
            for (int i = 1; i <= serialprintnum; i++)
            {
                serialSql.Add(string.Format("field{0}", i), "【序列号】");
            }
            newList.Add(serialSql);
            //打印 序列号数据
            var splitser = rowData.serial.Split('я');
            for (int j = 0, c = splitser.Length; j < c; j += serialprintnum)
            {
                //判断当前数 和总数
                HashObject rows = new HashObject();
                for (int i = 0; i < serialprintnum && j + i < c; i++)
                {
                    // For BillDelReg the keys start at field0 instead of field1.
                    if (Pack.BillType == BillType.BillDelReg)
                        rows.Add(string.Format("field{0}", i), splitser[j + i]);
                    else
                        rows.Add(string.Format("field{0}", i + 1), splitser[j + i]);
                }
                newList.Add(rows);
            }
        }
        /// <summary>
        /// Same layout as AddSerialRows, fed from stockcheckserial and always keyed from field1.
        /// </summary>
        private static void AddStockCheckSerialRows(GoodsBillUI Pack, IHashObjectList newList, detailsData rowData, int serialprintnum)
        {
            var serialSql = new HashObject();
            for (int i = 1; i <= serialprintnum; i++)
            {
                serialSql.Add(string.Format("field{0}", i), "【序列号】");
            }
            newList.Add(serialSql);
            //打印 序列号数据
            var splitser = rowData.stockcheckserial.Split('я');
            for (int j = 0, c = splitser.Length; j < c; j += serialprintnum)
            {
                //判断当前数 和总数
                HashObject rows = new HashObject();
                for (int i = 0; i < serialprintnum && j + i < c; i++)
                {
                    rows.Add(string.Format("field{0}", i + 1), splitser[j + i]);
                }
                newList.Add(rows);
            }
        }

        /// <summary>
        /// Builds the item's detail row: code, name, quantity, serial count, price and amount, with
        /// the quantity, price and amount cells chosen by the helpers below from the grid's visible
        /// columns.
        /// </summary>
        private static void AddDetails(GoodsBillUI Pack, IHashObjectList newList, string gridId, detailsData rowData)
        {
            IHashObject dataHead = Pack.Form.SaveData().Clone();
            HashObject detailPlus = new HashObject();
            detailPlus.Add("field1", rowData.usercode);
            detailPlus.Add("field2", rowData.fullname);
            detailPlus.Add("field3", FullDataField3(Pack, gridId, rowData));
            detailPlus.Add("field5", ItemsDataFullField5(Pack, gridId, rowData));
            detailPlus.Add("field6", ItemsDataFullField6(Pack, gridId, rowData));
            detailPlus.Add("field7", "");
            detailPlus.Add("field8", "");
            detailPlus.Add("field9", "");
            detailPlus.Add("field10", "");
            if (Pack.BillType == BillType.N_Stockcheckbill)
            {
                detailPlus.Add("serial", rowData.stockcheckserial);
                // The serial count is the number of pieces after splitting, shown in quantity
                // format; an empty string gives "0".
                detailPlus.Add("field4", !string.IsNullOrEmpty(rowData.stockcheckserial) ? DigitConfigExtension.ToQtyDisplay(Convert.ToDecimal(rowData.stockcheckserial.Split('я').Length)) : "0");
            }
            else
            {

                detailPlus.Add("serial", rowData.serial);
                detailPlus.Add("field4", !string.IsNullOrEmpty(rowData.serial) ? DigitConfigExtension.ToQtyDisplay(Convert.ToDecimal(rowData.serial.Split('я').Length)) : "0");
            }

            newList.Add(detailPlus);
        }

        /// <summary>
        /// Returns the quantity only when the value is set, the grid has a qty column, and either
        /// qty or mqty is visible; otherwise the cell is blank.
        /// </summary>
        private static string FullDataField3(GoodsBillUI _pack, string _gridId, detailsData _rowData)
        {
            Column columnQty = _pack.Form.FindControl<DataGrid>(_gridId).FindColumn("qty");
            if ((_rowData.qty != null) && columnQty != null && (columnQty.IsVisible || (_pack.Form.FindControl<DataGrid>(_gridId).FindColumn("mqty") ?? new Column()).IsVisible))
            {
                return _rowData.qty;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Picks the price cell. For tax-discount bill types the grid layout decides: layouts 1 and
        /// 4 use curmtaxprice, 2 uses curmdiscountprice and 3 uses nsaleprice. Other bill types
        /// prefer nsaleprice, then price. Each choice needs a non-null value and a visible column,
        /// otherwise "" is returned. Example: a non-tax-discount bill with nsaleprice hidden and
        /// price visible prints price.
        /// </summary>
        private static string ItemsDataFullField5(GoodsBillUI _pack, string _gridId, detailsData _rowData)
        {
            string Gridtype = GetGridtype(_pack);
            DataGrid _grid = _pack.Form.FindControl<DataGrid>(_gridId);
            if ((_rowData.curmtaxprice != null) && ((Gridtype == "1") || (Gridtype == "4")) && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("curmtaxprice") != null && _grid.FindColumn("curmtaxprice").IsVisible) //含运单价
            {
                return _rowData.curmtaxprice;
            }
            else if ((_rowData.curmdiscountprice != null) && (Gridtype == "2") && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("curmdiscountprice") != null && _grid.FindColumn("curmdiscountprice").IsVisible)
            {
                return _rowData.curmdiscountprice;
            }
            else if ((_rowData.nsaleprice != null) && (Gridtype == "3") && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("nsaleprice") != null && _grid.FindColumn("nsaleprice").IsVisible)
            {
                return _rowData.nsaleprice;
            }
            else if ((_rowData.nsaleprice != null) && !_pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("nsaleprice") != null && _grid.FindColumn("nsaleprice").IsVisible)//销售单价
            {
                return _rowData.nsaleprice;
            }
            else if (_rowData.price != null && !_pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("price") != null && _grid.FindColumn("price").IsVisible)
            {
                return _rowData.price;
            }
            return "";
        }

        /// <summary>
        /// Picks the amount cell by the same kind of layout rules: layouts 1 and 4 ntaxtotal, 2
        /// ntotal, 3 nsaletotal; other bill types nsaletotal, then total; "" when nothing matches.
        /// </summary>
        private static string ItemsDataFullField6(GoodsBillUI _pack, string _gridId, detailsData _rowData)
        {
            string Gridtype = GetGridtype(_pack);
            DataGrid _grid = _pack.Form.FindControl<DataGrid>(_gridId);
            if (!string.IsNullOrEmpty(_rowData.ntaxtotal) && ((Gridtype == "1") || (Gridtype == "4")) && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("ntaxtotal")!=null && _grid.FindColumn("ntaxtotal").IsVisible) //含运单价
            {
                return _rowData.ntaxtotal;
            }
            else if (_rowData.ntotal != null && (Gridtype == "2") && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("ntotal")!=null && _grid.FindColumn("ntotal").IsVisible)
            {
                return _rowData.ntotal;
            }
            else if (_rowData.total != null && (Gridtype == "3") && _pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("nsaletotal")!=null && _grid.FindColumn("nsaletotal").IsVisible)
            {
                return _rowData.nsaletotal;
            }
            else if (_rowData.total != null && !_pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("nsaletotal") != null && _grid.FindColumn("nsaletotal").IsVisible)//销售单价
            {
                return _rowData.nsaletotal;
            }
            else if (_rowData.total != null && !_pack.BillType.IsTaxDiscountBill() && _grid.FindColumn("total") != null && _grid.FindColumn("total").IsVisible)
            {
                return _rowData.total;
            }
            return "";
        }

        /// <summary>
        /// 网格类型
        /// </summary>
        /// <param name="_pack"></param>
        /// <returns></returns>
        private static string GetGridtype(GoodsBillUI _pack)
        {
            // Other out-bills and pricing vouchers always use layout "2"; otherwise the user's
            // layout setting applies, with negative values read as "1".
            if (_pack.BillType == BillType.N_OTHEROUTBILL || _pack.BillType == BillType.PricingVouchers)
                return "2";
            return UserConfig.Gridtype < 0 ? "1" : UserConfig.Gridtype.ToString();
        }

        /// <summary>
        /// Only registers the vehicle fields; their values must already be in the report data under
        /// the same keys.
        /// </summary>
        public static void AddCarInfoFields(ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("发动机号", "enginenumber", false);
            e.AddMasterField("维修车型", "autotypename", false);
            e.AddMasterField("车架号", "framenumber", false);
            e.AddMasterField("变速箱号", "transmissionnumber", false);
            e.AddMasterField("底盘VIN", "vin", false);
            e.AddMasterField("外形颜色", "color", false);
            e.AddMasterField("登记日期", "recorddate", false);
            e.AddMasterField("强保日期", "forcemaintaindate", false);
            e.AddMasterField("强保里程", "forcemaintainmileage", false);
            e.AddMasterField("首保日期", "firstmaintaindate", false);
            e.AddMasterField("首保里程", "firstmaintainmileage", false);
            e.AddMasterField("备注", "comment", false);
            e.AddMasterField("出厂编号", "leavefactorynum", false);
            e.AddMasterField("出厂日期", "leavefactorydate", false);
            e.AddMasterField("司机", "driver", false);
            e.AddMasterField("司机手机", "drivermobilephone", false);
            e.AddMasterField("证件号码", "cardnumber", false);
        }
        #endregion

        #region IBusinessReportInterceptor 成员

        /// <summary>
        /// Called by the report framework before printing; CheckReport decides, and printing starts
        /// only where it calls e.DoReport.
        /// </summary>
        public void DoCheckReport(BusinessReportInterceptorCheckReportEventArgs e)
        {
            this.CheckReport(e);
        }

        /// <summary>
        /// Sets how many copies may still be printed. Saved bills with a configured print limit ask
        /// the server how many times the bill has already been printed, while the other cases get a
        /// very large limit. The user id "00001" is never limited. Every path that prints calls
        /// VoucherPrintHelper.SpecialVoucher first.
        /// </summary>
        private void CheckReport(BusinessReportInterceptorCheckReportEventArgs e)
        {
            PrintService printService = new PrintService();
            // Only forms that carry both BillNumberId and BillType hidden fields, and that are not
            // run from a BalanceProcessAction, are handled as bills.
            if (e.Form.FindControl<HiddenField>("BillNumberId") != null && e.Form.FindControl<HiddenField>("BillType") != null && !(e.Form.Action is BalanceProcessAction))
            {
                // newEvent is the same object as e, captured by the callback below.
                BusinessReportInterceptorCheckReportEventArgs newEvent = e;
                string billNumberId = Convert.ToString(e.Form.FindControl<HiddenField>("BillNumberId").Value);
                // An empty id is treated as "-1", the unsaved bill.
                string billNumberId2 = (billNumberId == "") ? "-1" : billNumberId;
                int billType = Convert.ToInt32(e.Form.FindControl<HiddenField>("BillType").Value);
                // Only a positive configured count limits a saved bill.
                int fullPrintCount = UserConfig.BillFullPrintCount(billType);
                if (billNumberId2 == "-1")
                {
                    if (UserInfo.UserID != "00001")
                    {
                        // For other users, CheckError receives true, with this message, whenever a
                        // print count is configured for an unsaved bill.
                        Galbenia.Windows.Common.UIUtils.CheckError(fullPrintCount > 0, "由于设置了打印次数控制，所以在新开单状态下无法打印！");
                        e.Sender.PrintTimesLimit = 999999999;
                        CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(e);
                        e.DoReport();
                    }
                    else
                    {
                        e.Sender.PrintTimesLimit = 999999999;
                        CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(e);
                        e.DoReport();

                    }
                }
                else if (fullPrintCount > 0 && UserInfo.UserID != "00001")
                {

                    // The call is asynchronous: printing starts only inside the callback, once the
                    // server has returned the count.
                    printService.Service.GetBillPrintCount(billNumberId2, Convert.ToString(billType), delegate(int printCount1)
                    {
                        if (printCount1 < fullPrintCount)
                        {
                            // Remaining prints = limit − already printed; a limit of 3 with 1
                            // print done allows 2.
                            newEvent.Sender.PrintTimesLimit = fullPrintCount - printCount1;
                            CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(newEvent);
                            newEvent.DoReport();
                        }
                        else
                        {
                            // Once the limit is used up, extra prints granted for this bill are
                            // used first, then a print password if one is set; with neither,
                            // printing is refused and the screen reloaded.
                            int num_ = printService.Service.GetAddPrintCount(billNumberId2, Convert.ToString(billType));
                            string printPassword = printService.Service.GetPrintPassWord();
                            if (num_ >= 1)
                            {
                                newEvent.Sender.PrintTimesLimit = num_;
                                CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(newEvent);
                                newEvent.DoReport();
                            }
                            else if (string.IsNullOrEmpty(printPassword.Trim()))
                            {
                                Galbenia.Windows.Common.UIUtils.ShowMessage("超过打印次数控制 不能打印！");
                                GoodsBillReload(newEvent);
                            }
                            else
                            {
                                // With a password configured, the user can unlock one more print.
                                OpenMessage(newEvent, printPassword);
                            }
                        }
                    });
                }
                else
                {
                    newEvent.Sender.PrintTimesLimit = 999999999;
                    CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(newEvent);
                    newEvent.DoReport();
                }
            }
            else
            {
                // Continuous-print actions keep the limit they already have; any other non-bill
                // report is unlimited.
                if (!(e.Form.Action is ContinuousPrintAction) && !(e.Form.Action is AllotBillContinuousPrintAction) && !(e.Form.Action is ContinuousBillPrintAction))
                    e.Sender.PrintTimesLimit = 999999999;

                CarpaClient.AC.VoucherPrintHelper.SpecialVoucher(e);
                e.DoReport();
            }
        }


        /// <summary>
        /// Runs after the report closes. It updates the style index for the AC voucher form,
        /// records prints and exports, then reloads the bill and resets the print permissions.
        /// </summary>
        public void DoAfterReport(BusinessReportInterceptorAfterReportEventArgs e)
        {
            //AC凭证使用-开始
            if (e.Sender.Form.Url == "AC/Print_AcVoucher.gaml")
            {
                IHashObject acHash = new HashObject();
                acHash["stypeindex"] = e.StyleIndex;
                acHash["type"] = 1;
                new Print_AcVoucherServiceProxy().doUpdateVoucherStypeIndex(acHash);
            }
            //AC凭证使用-结束
            PrintService printService = new PrintService();
            // Exports are counted together with prints when recording.
            int printtimes = e.ExecuteInfo.PrintTimes + e.ExecuteInfo.ExportTimes;
            // Bill type used for continuous printing: the form's billtype field for
            // ContinuousBillPrintAction, "17" for AllotBillContinuousPrintAction, "-1" otherwise.
            string billtypestr = e.Form.Action is ContinuousBillPrintAction ? ((HiddenField)e.Form.FindControl("billtype")).Value.ToString() : ((e.Form.Action is AllotBillContinuousPrintAction) ? "17" : "-1");

            IHashObject currentbill = e.Form.SaveData(true);
            // The state code is set by checks in which later ones override earlier ones: unsaved
            // −1, draft 0, checked 1, redword 1 gives 2 and redword 2 gives 3. A checked bill with
            // redword 1 therefore records 2.
            int drafType = 0;
            if (currentbill != null)
            {
                // The code becomes −1 only when billnumberid is non-empty and reads as -1.
                if (!string.IsNullOrEmpty(currentbill.GetValue<string>("billnumberid", string.Empty)) && currentbill.GetValue<int>("billnumberid", -1).Equals(-1))
                {
                    drafType = -1;
                }
                if (currentbill.GetValue<int>("draft", 0).Equals(1))
                {
                    drafType = 0;
                }
                if (currentbill.GetValue<string>("ifcheck", "f").ToLower().Equals("t"))
                {
                    drafType = 1;
                }
                if (currentbill.GetValue<int>("redword", 0).Equals(1))
                {
                    drafType = 2;
                }
                if (currentbill.GetValue<int>("redword", 0).Equals(2))
                {
                    drafType = 3;
                }

            }

            // When IsCanNotPrint returns false for billtypestr, the prints are recorded for every
            // id in billnumberids, and DoOk is called once the server replies.
            if (!ContinuousPrintUtils.IsCanNotPrint(billtypestr))
            {
                if (printtimes > 0)
                {
                    string upDownNoList = ((HiddenField)e.Form.FindControl("billnumberids")).Value.ToString();
                    printService.Service.InsertPrintRecords(billtypestr, upDownNoList, printtimes, delegate
                    {
                        e.Form.DoOk();
                    });
                }
            }
            else
            {
                // Single-bill path; forms without the bill fields, and balance processing, record
                // nothing.
                if (e.Form.FindControl<HiddenField>("BillNumberId") == null || e.Form.FindControl<HiddenField>("BillType") == null || e.Form.Action is BalanceProcessAction)
                    return;
                string billNumberId = Convert.ToString(e.Form.FindControl<HiddenField>("BillNumberId").Value);
                string billNumberId2 = (billNumberId == "") ? "-1" : billNumberId;
                TextEdit txtBillCode = e.Form.FindControl<TextEdit>("BillCode");
                string billCode = txtBillCode != null ? txtBillCode.Text : "";
                // A null BillType value converts to 0 through the ?? fallback.
                int billType = Convert.ToInt32((e.Form.FindControl<HiddenField>("BillType").Value ?? 0));

                // Nothing was printed or exported, so the screen is reloaded and the permissions
                // reset without writing a record.
                if (printtimes == 0)
                {
                    GoodsBillReload(e);
                    SetAllowPrint(e, billType);
                    return;
                }
                // The bill state is read from the reload button's tag when that button exists,
                // otherwise from the form's data.
                string draf = string.Empty;
                if (e.Form.FindControl<Button>("btnReload") != null)
                    draf = (e.Form.FindControl<Button>("btnReload").Tag as HashObject).GetValue<string>("billstate", string.Empty);
                else
                    draf = e.Form.SaveData().GetValue<string>("billstate", string.Empty);

                // Bill_USINGTURN prints go through InsertQpBillPrintRecord with the state, where
                // an empty state or "2" is sent as 1.
                if (billType == (int)BillType.Bill_USINGTURN)
                {
                    if (string.IsNullOrEmpty(draf))
                        draf = "1";
                    else if (draf == "2")
                        draf = "1";
                    printService.Service.InsertQpBillPrintRecord(Convert.ToString(billType), billNumberId2, printtimes, Convert.ToInt32(draf), delegate
                    {
                        GoodsBillReload(e);
                        SetAllowPrint(e, billType);
                    });
                }
                else
                {
                    // Other bills record the bill code and the state code worked out above; the
                    // reload and permission reset wait for the server's reply.
                    printService.Service.InsertPrintRecord(Convert.ToString(billType), billNumberId2, printtimes, billCode, drafType, delegate
                    {
                        GoodsBillReload(e);
                        SetAllowPrint(e, billType);
                    });
                }
            }
        }
        /// <summary>
        /// Decides whether the reloaded bill may still be printed and exported, combining the
        /// user's print settings for new, draft and regular bills with the bill type's print and
        /// export permissions.
        /// </summary>
        private void SetAllowPrint(BusinessReportInterceptorAfterReportEventArgs e, int billType)
        {
            bool printSave = true;
            string billNumberId1 = Convert.ToString(e.Form.FindControl<HiddenField>("BillNumberId").Value);
            // For Sotp03 an edited bill is one whose id is neither "-1" nor empty; it uses the
            // draft setting when ifDraft is true, and the order setting otherwise.
            if (billType == Convert.ToInt32(BillType.Sotp03))//零售单
            {
                printSave = UserConfig.BillPrintNew(billType);//新开单打印
                if (billNumberId1 != "-1" && billNumberId1 != "")//修改单子
                {
                    bool ifDraft = Convert.ToBoolean(e.Form.ServerContext["ifDraft"]);
                    printSave = (ifDraft && UserConfig.BillPrintDraft(billType)) || (!ifDraft && UserConfig.BillPrintOrder(billType));//对相关草稿和正单判断

                }
            }
            else if (billType == 210)//会员卡
            {
                printSave = true;
            }
            else
            {
                // DealCommission and DealCommissionRet leave AllowPrint and AllowExport as they
                // are.
                if (billType == Convert.ToInt32(BillType.DealCommission) || billType == Convert.ToInt32(BillType.DealCommissionRet))
                {
                    return;
                }
                printSave = UserConfig.BillPrintNew(billType);//新开单打印
                bool ifPrintDraft = UserConfig.BillPrintDraft(billType);  //可否打印草稿
                bool ifPrintOrder = UserConfig.BillPrintOrder(billType);  //可否放过正单
                // Here only "-1" counts as a new bill; bills flagged ifnodraftbill in the server
                // context use the draft setting whatever their state.
                if (billNumberId1 != "-1")//修改单子
                {
                    if (e.Form.ServerContext.VariableExists("ifnodraftbill") && Convert.ToBoolean(e.Form.ServerContext["ifnodraftbill"]))//没有草稿单的单据
                    {
                        printSave = ifPrintDraft;
                    }
                    else
                    {
                        bool ifDraft = Convert.ToBoolean(e.Form.ServerContext["ifDraft"]);
                        printSave = (ifDraft && ifPrintDraft) || (!ifDraft && ifPrintOrder);//对相关草稿和正单判断
                    }
                }

            }
            // Export and print each need both the bill-type permission and printSave; the print
            // button is then re-enabled.
            e.Sender.AllowExport = BillPrintLimitUtils.GetReportLimit((BillType)billType) && printSave;
            e.Sender.AllowPrint = BillPrintLimitUtils.GetPrintLimit((BillType)billType) && printSave;
            if (e.Sender.Owner != null && e.Sender.Owner is XWPrintButton)
            {
                ((XWPrintButton)e.Sender.Owner).IsEnabled = true;
            }
        }

        /// <summary>
        /// When the report closes without printing, the bill screen is only reloaded.
        /// </summary>
        public void DoNoReport(BusinessReportInterceptorNoReportEventArgs e)
        {
            this.GoodsBillReload(e);
        }

        /// <summary>
        /// 加载打印密码窗体
        /// </summary>
        /// <param name="e"></param>
        private void OpenMessage(BusinessReportInterceptorCheckReportEventArgs e, string printPassword)
        {
            // Opens a modal password prompt; the password is compared with the configured one
            // after trimming both.
            var action = ObjectFactory.Create<MessagePromptPassWordAction>(typeof(MessagePromptPassWordAction));
            action.Form.Title = "超过打印次数，请输入解锁密码！";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, CancelEventArgs e_)
            {
                string password = Convert.ToString(action.Form.PassWordEdit.Value);
                if (password.Trim() == printPassword.Trim())
                {

                    // A correct password allows exactly one print.
                    e.Sender.PrintTimesLimit = 1;
                    action.Form.Close();
                    e.DoReport();
                }
                else
                {
                    // A wrong password asks whether to retry: yes opens a new prompt through a
                    // recursive call, no closes this prompt and reloads the bill.
                    if (Galbenia.Windows.Common.UIUtils.Confirm("密码错误，请重试？\n"))
                    {
                        OpenMessage(e, printPassword);
                    }
                    else
                    {
                        action.Form.Close();
                        GoodsBillReload(e);
                    }

                }
            };
            // Cancelling closes the prompt and reloads the bill without printing.
            action.Form.Cancel += delegate(object sender_, CancelEventArgs e_)
            {
                action.Form.Close();
                GoodsBillReload(e);
            };
        }

        /// <summary>
        /// 界面后处理
        /// </summary>
        /// <param name="e"></param>
        private void GoodsBillReload(EventArgs e)
        {
            //若打印中要求重新载入则重新载入
            Button btnPrint = null;
            // Finishes a print round. If the bill asked for a reload (btnReload text "1"), it is
            // reloaded, and GiveBillRunner.Relate may follow; otherwise only the print-count
            // display is refreshed.
            HiddenField hidRelategivebill = null;
            Button btnRel = null;
            string billcode = string.Empty;

            // Each of the three interceptor event types yields the same controls, and each branch
            // removes the hidRelategivebill control from the form after taking a reference to it.
            if (e is BusinessReportInterceptorAfterReportEventArgs)
            {
                BusinessReportInterceptorAfterReportEventArgs newEvent = e as BusinessReportInterceptorAfterReportEventArgs;
                btnPrint = newEvent.Form.FindControl<Button>("btnPrint");
                hidRelategivebill = newEvent.Form.FindControl<HiddenField>("hidRelategivebill");
                btnRel = newEvent.Form.FindControl<Button>("btnReload");
                HiddenField billTypeCtl = newEvent.Form.FindControl<HiddenField>("BillType");
                // billcode holds the BillType field's value and is checked against the excluded
                // types below.
                billcode = ((billTypeCtl == null) || (billTypeCtl.Value == null)) ? string.Empty : billTypeCtl.Value.ToString();
                newEvent.Form.RemoveControl(hidRelategivebill);
            }

            if (e is BusinessReportInterceptorCheckReportEventArgs)
            {
                BusinessReportInterceptorCheckReportEventArgs newEvent = e as BusinessReportInterceptorCheckReportEventArgs;
                btnPrint = newEvent.Form.FindControl<Button>("btnPrint");
                hidRelategivebill = newEvent.Form.FindControl<HiddenField>("hidRelategivebill");
                btnRel = newEvent.Form.FindControl<Button>("btnReload");
                HiddenField billTypeCtl = newEvent.Form.FindControl<HiddenField>("BillType");
                billcode = ((billTypeCtl == null) || (billTypeCtl.Value == null)) ? string.Empty : billTypeCtl.Value.ToString();
                newEvent.Form.RemoveControl(hidRelategivebill);
            }

            if (e is BusinessReportInterceptorNoReportEventArgs)
            {
                BusinessReportInterceptorNoReportEventArgs newEvent = e as BusinessReportInterceptorNoReportEventArgs;
                btnPrint = newEvent.Form.FindControl<Button>("btnPrint");
                hidRelategivebill = newEvent.Form.FindControl<HiddenField>("hidRelategivebill");
                btnRel = newEvent.Form.FindControl<Button>("btnReload");
                HiddenField billTypeCtl = newEvent.Form.FindControl<HiddenField>("BillType");
                billcode = ((billTypeCtl == null) || (billTypeCtl.Value == null)) ? string.Empty : billTypeCtl.Value.ToString();
                newEvent.Form.RemoveControl(hidRelategivebill);
            }


            // Text "1" on the reload button asks for a reload after printing; it is reset to "0"
            // so the next print does not reload again.
            if (btnRel != null && btnRel.Text == "1")
            {
                object tag1 = btnPrint.Tag;
                Bill tag3 = tag1 as Bill;
                var tag4 = new SaveResult();
                if (hidRelategivebill != null)
                    tag4 = hidRelategivebill.Tag as SaveResult;

                bool useBTJK = true;
                // Bill types 423, 424, 425 and 426 never take the Relate path.
                List<string> ignoreBillTypes = new List<string> { "423", "424", "425", "426" };
                // Relate is used only when the bill's flag is 1, the save result has
                // relategivebill set, the version is not QP_PJ or QP_MR, and IsV1Version returns
                // false.
                if ((!ignoreBillTypes.Contains(billcode)) 
                    && tag3.flag == 1 && tag4.relategivebill && !(AppUtilsClient.CruVer.ToUpper() == "QP_PJ" || AppUtilsClient.CruVer.ToUpper() == "QP_MR"))
                {
                    useBTJK = AppUtilsClient.IsV1Version();
                }
                if (!useBTJK)
                {
                    if (btnRel != null)
                        btnRel.DoClick();//刷新当前单据
                    btnRel.Text = "0";
                    // Relate runs after the reload click, with the bill object and save result
                    // taken from the controls' tags.
                    new GiveBillRunner(Pack).Relate(tag3, tag4);
                }
                else
                {
                    if (btnRel != null)
                    {
                        btnRel.DoClick();//刷新当前单据
                        btnRel.Text = "0";
                    }
                }
            }
            else
            {
                RefreshPrintCount(e);
            }
            // Clearing the tag keeps the next print from picking up this bill object.
            if (btnPrint != null)
            {
                btnPrint.Tag = null;
            }
        }

        /// <summary>
        /// Only after-report events refresh the counter; check and no-report events do nothing
        /// here.
        /// </summary>
        private void RefreshPrintCount(EventArgs e)
        {
            if (e is BusinessReportInterceptorAfterReportEventArgs)
            {
                PrintService printService = new PrintService();
                var newEvent = (e as BusinessReportInterceptorAfterReportEventArgs);
                if (newEvent.Form.FindControl<HiddenField>("BillNumberId") == null || newEvent.Form.FindControl<HiddenField>("BillType") == null)
                    return;
                string billNumberId = Convert.ToString(newEvent.Form.FindControl<HiddenField>("BillNumberId").Value);
                string billNumberId2 = (billNumberId == "") ? "-1" : billNumberId;
                string billType = string.Empty;
                if (newEvent.Form.FindControl<HiddenField>("BillType").Value != null)
                    billType = newEvent.Form.FindControl<HiddenField>("BillType").Value.ToString();
                // A form titled 提成单 is counted under type "311" instead of its BillType field.
                if (newEvent.Form.Title == "提成单")
                    billType = "311";
                string draf = string.Empty;
                if (newEvent.Form.FindControl<Button>("btnReload") != null)
                    draf = (newEvent.Form.FindControl<Button>("btnReload").Tag as HashObject).GetValue<string>("billstate", string.Empty);
                else
                    draf = newEvent.Form.SaveData().GetValue<string>("billstate", string.Empty);
                // The same state normalisation as in DoAfterReport: an empty state or "2" becomes
                // "1".
                if (billType == ((int)BillType.Bill_USINGTURN).ToString())
                {
                    if (string.IsNullOrEmpty(draf))
                        draf = "1";
                    else if (draf == "2")
                        draf = "1";
                    printService.Service.GetQpBillPrintCount(billNumberId2, billType, Convert.ToInt32(draf), delegate(int billPrintCount1)
                    {
                        // The count control is created only when at least one print is recorded;
                        // for a SerialPanelForm it is placed on its ParentForm.
                        if (billPrintCount1 > 0)
                        {
                            if (newEvent.Form is SerialPanelForm)
                            {
                                var form = (newEvent.Form as SerialPanelForm).ParentForm;
                                ClientBillUtils.CreatePrintCountControl(form, billPrintCount1);
                            }
                            else
                            {
                                ClientBillUtils.CreatePrintCountControl(newEvent.Form, billPrintCount1);
                            }
                        }
                    });
                }
                else
                    printService.Service.GetBillPrintCount(billNumberId2, billType, delegate(int billPrintCount1)
                    {
                        // Same placement rule for the ordinary print count: created only when the
                        // count is positive, and put on the parent of a SerialPanelForm.
                        if (billPrintCount1 > 0)
                        {
                            if (newEvent.Form is SerialPanelForm)
                            {
                                var form = (newEvent.Form as SerialPanelForm).ParentForm;
                                ClientBillUtils.CreatePrintCountControl(form, billPrintCount1);
                            }
                            else
                            {
                                ClientBillUtils.CreatePrintCountControl(newEvent.Form, billPrintCount1);
                            }
                        }
                    });
            }
        }

        #endregion
    }
}
