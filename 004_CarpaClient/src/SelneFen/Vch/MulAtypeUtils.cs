/*
 * Runs the multi-account payment picker for goods bills. ConvertParams packs the bill's current
 * account, received amount, VIP card number and bill context into a parameter hash, and
 * BillMultAtypeSelectorAction is opened with it. The Ok handler of that form hands the chosen
 * account rows to HandReturnMulAtype, which writes them back onto the account and received-amount
 * controls. HandMultAtypeReturnValue sums ntotalmoney to get the amount shown. SetReadOnly and
 * LoadAtype apply the same display rules to a MultAtype list that is already stored. All state
 * lives in the MulAtypeResult and GoodsBillUI objects passed in, since the class has no fields.
 */
using CarpaClient;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Common;
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
    public class MulAtypeUtils
    {

        /// <summary>
        /// Locks the account control when the stored MultAtype holds more than one row. With zero
        /// or one row, or with no Atype control, nothing changes. A missing MultAtype value keeps
        /// the empty ArrayList, so Count is 0.
        /// </summary>
        public static void SetReadOnly(MulAtypeResult mulParams)
        {
            IList atypeInfo = new ArrayList();
            if (mulParams.MultAtype != null && mulParams.MultAtype.Value != null)
            {
                atypeInfo =  mulParams.MultAtype.Value as IList;
            }
            if (atypeInfo.Count > 1 && mulParams.Atype != null)
            {
                // The label text plus the -99999 value is the same pair that LoadAtype and
                // HandReturnMulAtype write for the many-row case.
                mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, "【多账户】");
                mulParams.Atype.Value = -99999;
                mulParams.Atype.IsReadOnly = true;
                if(mulParams.TotalInMoney!=null) mulParams.TotalInMoney.IsEnabled = false;
            }
        }
       

        //选择账户类型
        public static void SelectMulAtype(MulAtypeResult mulParams, GoodsBillUI pack)
        {
            // These guards run before any parameters are built. A bill date is always required,
            // and a branch id is required only when SysData.IfSType is set.
            UIUtils.CheckError(string.IsNullOrEmpty(mulParams.BillDate), "请先输入单据日期！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(mulParams.Stypeid), "请先选择分支机构！");

            var action = ObjectFactory.Create<PageAction>(typeof(BillMultAtypeSelectorAction));
            var parameters = ConvertParams(mulParams);
            if (pack != null && pack.Currency != null)
                parameters["cid"] = pack.Currency.Value;
            if (pack != null && pack.Denominated!=null)
              parameters["btypeid"] = pack.Denominated.Value;
            // btypeid falls back in order: the Denominated value, then the page parameter, then,
            // for bill type 215 only, the saved dealbtypeid. Example: bill type 215 with no
            // Denominated control and no page parameter takes dealbtypeid from SaveData.
            if (string.IsNullOrEmpty (parameters.GetValue<string>("btypeid")))
              parameters["btypeid"] = pack.Form.PageParams.GetValue<string>("btypeid", "");
            if (string.IsNullOrEmpty(parameters.GetValue<string>("btypeid")) && (int)pack.BillType== 215)
                parameters["btypeid"] = pack.Form.SaveData().GetValue<string>("dealbtypeid");
            // Any bill type not in this list sends an empty btypeid, whatever the earlier steps
            // found.
            if (!AppUtilsClient.ListContains("11,12,45,46,160,141,34,6,161,145,158,93,84,85,167,168,170,172,181,312,215,36,305", ((int)pack.BillType).ToString()))
            {
                parameters["btypeid"] = "";
            }

            // The value "-1" is sent when the bill has no bill number control.
            parameters["billnumberid"] = pack.BillNumberId==null?"-1": pack.BillNumberId.Value.ToString();
            parameters["lanvatostr"] = pack.lanvatoStr != null && pack.lanvatoStr.Value != null ? pack.lanvatoStr.Value.ToString() : "";
            // A MultBrand value that is not a list is passed as null.
            parameters["brandinfo"] = mulParams.MultBrand.Value as IList;
            parameters["ntaxtotal"] = pack.nTaxTotal;
            parameters["isini"] = pack.isini.Value;
            parameters["ispos"] = pack.IsPosBill() ? 1 : 0;
            action.PageParams =parameters;
            action.ExecuteModal();
            (action as BillMultAtypeSelectorAction).Form.Loaded += (sender, e) =>
            {
       
                // When the server context's ifDraft flag converts to false, the currency-name and
                // balance columns are hidden both at run time and in design visibility.
                if ( !Convert.ToBoolean(pack.Form.ServerContext["ifDraft"]))
                {
                    (action as BillMultAtypeSelectorAction).Form.grid.FindColumn("cidfullname").IsVisible = false;
                    (action as BillMultAtypeSelectorAction).Form.grid.FindColumn("balance").IsVisible = false;
                    (action as BillMultAtypeSelectorAction).Form.grid.FindColumn("cidfullname").DesignVisible = false;
                    (action as BillMultAtypeSelectorAction).Form.grid.FindColumn("balance").DesignVisible = false;
                }
            };
          
            action.Form.Ok += (senderAtype, eAtype) =>
            {
                // brandData is kept for the brand totals step at the end, and selectedData holds
                // the chosen account rows.
                var atypeInfo = ((BillMultAtypeSelectorAction)action).brandData;
                var selectData = ((BillMultAtypeSelectorAction)action).selectedData;
                bool isContaianVipCard = false;
                bool isStockMoney = false;
                bool empVip = CheckVipNoIsEmp(pack);
                // Each chosen row is checked with the service and raises an error naming afullname
                // if the account is stopped. A row with nid "34" sets isContaianVipCard and ends
                // the scan, and a row with usercode "2191" sets isStockMoney.
                for (int i = 0; i < selectData.Count; i++)
                {
                    var data = (IHashObject)selectData[i];
                    bool isUse = ((BillMultAtypeSelectorAction)action).Service.GetAccounIsUse(data["nid"].ToString());
                   UIUtils.CheckError(isUse, data["afullname"].ToString()+"是停用账户，请确认后重试！");
                    if (data["nid"].ToString() == "34" )
                    {
                        isContaianVipCard = true;
                        break;
                    }
                    if (data["usercode"].ToString() == "2191")
                    {
                        isStockMoney = true;
                    }
                }
                // The three price bills are treated like a stock-money selection, so the currency
                // block below is skipped for them.
                if (pack.BillType == BillType.采购价格单 || pack.BillType == BillType.价格调整单 || pack.BillType == BillType.销售价格单)
                {
                    isStockMoney = true;
                }
                var dataPack=pack.Form.DataSource as IHashObject;
                     bool isVipPayment = false;
                if (dataPack != null)
                {
                    // The paytype value "1" on the bill's data source marks a VIP payment, and
                    // that keeps the currency control disabled in both branches below.
                    isVipPayment = dataPack.GetValue<string>("paytype", "0") == "1";
                }
                if (!isStockMoney)
                {
                    var currency = pack.Form.FindControl<DropDownEdit>("Currency");
                    var pricestyle = pack.Form.ServerContext.VariableExists("pricestyle") ? (IHashObject)pack.Form.ServerContext["pricestyle"] : new HashObject();
                    // On a retail bill with istoppolicy, the currency stays editable only while
                    // the grid has no filled row, no VIP card is set, foreign currency is on and
                    // the payment is not a VIP payment. When a VIP card is present, the currency
                    // state is left as it was.
                    if (pack.BillType == BillType.零售单 && pricestyle.GetValue<bool>("istoppolicy"))
                    {
                        var emptyRow = true;
                        for (var i = 0; i < pack.Grid.RecordCount; i++)
                        {
                            var data = pack.Grid.GetRowData(i) as IHashObject;
                            if (data == null) continue;

                            // The scan stops at the first filled row. Example: rows [empty,
                            // filled] end with emptyRow false. With no rows, emptyRow stays true.
                            emptyRow = IsEmptyRow(data);
                            if (!emptyRow) break;
                        }
                        var emp = CheckVipNoIsEmp(pack);

                        if (emp)
                            currency.IsEnabled = emptyRow && SysData.IsForeignCurrency && !isVipPayment;
                    }
                    else
                    {
                        // On other bills, the currency is editable only with no VIP card number,
                        // no nid "34" row among the rows scanned, foreign currency on and no VIP
                        // payment.
                        if (currency != null)
                            currency.IsEnabled = empVip && !isContaianVipCard && SysData.IsForeignCurrency && !isVipPayment;
                      
                        //零售单币种不允许修改
                        if (currency != null)
                        {
                            var isretail = pack.Form.FindControl<HiddenField>("isretail");
                            // An isretail hidden field of "1" disables the currency after the rule
                            // above has been applied.
                            if (isretail != null && isretail.Value != null && isretail.Value.ToString() == "1")
                            {
                                pack.Currency.IsEnabled = false;
                            }
                        }
                    }
                    

                }
                // The selection is written back whether or not the currency block ran, and before
                // the early returns for brand totals.
                HandReturnMulAtype(selectData, mulParams);
                
                var isIni = pack.isini.Value;//期初判断
                // Brand totals apply only with SysData.useLanvatoType, on the listed bill types,
                // and never on opening-balance bills.
                if (!SysData.useLanvatoType || !AppUtilsClient.ListContains("11,12,45,46,160,141,305,215,36,93", ((int)pack.BillType).ToString()))
                {
                    return;
                }
                // Any isini value other than null or "0" counts as an opening-balance bill and
                // skips the brand totals.
                if (isIni != null && isIni.ToString() != "0")
                {
                    return;
                }

                // npreferencemoney goes to both the Preference control and the data source hash.
                // The received amount, preference and account controls are then disabled.
                var brandTotalData = ((BillMultAtypeSelectorAction)action).brandTotalData;
                pack.TotalInmoney.Value = brandTotalData["ntotalinmoney"];
                pack.Preference.Value = brandTotalData["npreferencemoney"];
                dataPack["npreferencemoney"] = brandTotalData["npreferencemoney"];
                pack.MultBrand.Value = atypeInfo;
                pack.TotalInmoney.IsEnabled = false;
                pack.Preference.IsEnabled = false;
                pack.Atype.IsEnabled = false;
                //优惠后金额 始终 等于 含税合计-优惠金额
                pack.AfterPreference.Value = pack.nTaxTotal - brandTotalData.GetValue<decimal>("npreferencemoney", 0);
                if (pack.BillType.Equals(BillType.零售单))
                {
                    // Example: nTaxTotal 500 and preference 20 give a TotalMoney of 480. With a
                    // TotalInmoney of 500, Retail becomes 20.
                    pack.TotalMoney.Value = pack.nTaxTotal - Convert.ToDecimal(pack.Preference.Value);
                    pack.Retail.Value = Convert.ToDecimal(pack.TotalInmoney.Value) - Convert.ToDecimal(pack.TotalMoney.Value);
                }
            };

        }

        /// <summary>
        /// A row counts as empty when none of cargoid, usercode and fullname holds a non-empty
        /// string. Missing keys count as empty, so a hash with none of these keys is empty.
        /// </summary>
        private static bool IsEmptyRow(IHashObject data)
        {
            var fields = "cargoid,usercode,fullname";
            var fieldArr = fields.Split(',');

            var ifEmptyRow = true;
            foreach (var field in fieldArr)
            {
                if (data.ContainsKey(field))
                    if (!string.IsNullOrEmpty(data.GetValue<string>(field)))
                        ifEmptyRow = false;
            }

            return ifEmptyRow;
        }

        /// <summary>
        /// Returns true when there is no VIP card control or its value is null. An empty-string
        /// value counts as a card being present.
        /// </summary>
        private static bool CheckVipNoIsEmp(GoodsBillUI pack)
        {
            if (pack.VipCardNo == null) return true;
            if (pack.VipCardNo.Value == null) return true;
            return false;
           
        }


        /// <summary>
        /// This method has no body, so calling it changes nothing.
        /// </summary>
        public static void AtypeChanged(MulAtypeResult mulParams)
        {
            
        }
     


        /// <summary>
        /// Rebuilds the controls from the stored MultAtype list. Many rows show the multi-account
        /// label, and one row shows afullname with the atypeid field rather than nid. In both cases
        /// the amount is set to the row sum and disabled. An empty list leaves every control
        /// unchanged.
        /// </summary>
        public static void LoadAtype(MulAtypeResult mulParams)
        {
            var selectData = mulParams.MultAtype.Value as IList;

            if (selectData.Count > 1)
            {
                mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, "【多账户】");
                mulParams.Atype.Value = -99999;
                mulParams.TotalInMoney.Value = HandMultAtypeReturnValue(selectData);
                mulParams.Atype.IsReadOnly = true;
                mulParams.TotalInMoney.IsEnabled = false;
            }

            if (selectData.Count == 1)
            {
                var infoHash = selectData[0] as IHashObject;

                mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, infoHash.GetValue<string>("afullname"));
                mulParams.Atype.Value =infoHash.GetValue<string>("atypeid");
                mulParams.TotalInMoney.Value = HandMultAtypeReturnValue(selectData);
                mulParams.Atype.IsReadOnly = false;
                mulParams.TotalInMoney.IsEnabled = false;
            }
        }

        //处理返回值，多账户，设置主窗口字段，返回明细
        private static void HandReturnMulAtype(IList atypeInfo,MulAtypeResult mulParams)
        {
            // The list is stored as the new MultAtype value first. The account and amount controls
            // are then set by row count: more than one row, exactly one, or none.
            mulParams.MultAtype.Value = atypeInfo;
            var atypeValue = HandMultAtypeReturnValue(atypeInfo);
            if (atypeInfo.Count > 1)
            {
                // isSubject stays true only when every row shares the first row's nid and the
                // first row's usercode is not "2191". In that case the first row's name and nid
                // are shown. Example: nids 5 and 5 show the first account, while nids 5 and 7 show
                // 【多账户】.
                bool isSubject = true;
                string prevId = (atypeInfo[0] as IHashObject).GetValue<string>("nid", string.Empty);
                string usercode = (atypeInfo[0] as IHashObject).GetValue<string>("usercode", string.Empty);
                for (int i = 1; i < atypeInfo.Count; i++)
                {
                    var typeid = (atypeInfo[i] as IHashObject).GetValue<string>("nid", string.Empty);
                    if (typeid != prevId || usercode == "2191")
                    {
                        isSubject = false;
                        break;
                    }
                }
                if (isSubject)
                {
                    mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, (atypeInfo[0] as IHashObject).GetValue<string>("afullname"));
                    mulParams.Atype.Value = (atypeInfo[0] as IHashObject).GetValue<string>("nid");
                }
                else
                {
                    mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, "【多账户】");
                    mulParams.Atype.Value = -99999;
                }
                mulParams.TotalInMoney.Value = atypeValue;
                mulParams.Atype.IsReadOnly = true;
                mulParams.TotalInMoney.IsEnabled = false;
            }
            if (atypeInfo.Count == 1)
            {
                var info = atypeInfo[0] as IHashObject;
                mulParams.Atype.Value = info.GetValue<string>("nid");
                mulParams.Atype.Text = info.GetValue<string>("afullname");
                mulParams.Atype.Form.DataController.SetValue(mulParams.Atype.DisplayField, info.GetValue<string>("afullname"));
                mulParams.Atype.Value = info.GetValue<string>("nid");
                mulParams.TotalInMoney.Value = atypeValue;
                // A paytype of "1" or "2", or a usercode of "2191", locks the account. On bills
                // other than orders, the amount is then disabled and read-only. Example: paytype
                // "0" with usercode "1002" leaves both editable.
                var readOnly = (info.GetValue<string>("paytype", "0") == "1" || info.GetValue<string>("paytype", "0") == "2");
                var isStock = info.GetValue<string>("usercode") == "2191";
                mulParams.Atype.IsReadOnly = readOnly ? true : isStock;
                if (mulParams.pack.BillType != BillType.订单)
                {
                    mulParams.TotalInMoney.IsEnabled = !readOnly&&!isStock;
                    mulParams.TotalInMoney.IsReadOnly = readOnly ? true : isStock;
                }

            }
            if (atypeInfo.Count == 0)
            {
                mulParams.Atype.Value = 0;
                mulParams.Atype.Text = "";
                mulParams.Atype.IsReadOnly = false;
                // An order with no rows takes its amount from the grid's totalinmoney summary when
                // that column exists. Other bills clear the amount and unlock it.
                if (mulParams.pack.BillType == BillType.订单)
                {
                    var totalinmoneyCol = mulParams.pack.Grid.FindColumn("totalinmoney");
                    if (totalinmoneyCol != null)
                    {
                        mulParams.TotalInMoney.Value = totalinmoneyCol.SummaryValue;
                    }
                }
                else
                {
                    mulParams.TotalInMoney.Value = "";
                    mulParams.TotalInMoney.IsEnabled = true;
                    mulParams.TotalInMoney.IsReadOnly = false;
                }
                
            }
            // Retail bills recompute through RetailBillAction.TotalInmoneyChanged. Other bills
            // raise a change on the amount control so its listeners run again.
            if (mulParams.pack.BillType == BillType.零售单)
            {
                (mulParams.pack.Form.Action as CarpaClient.Vch.RetailBillAction).TotalInmoneyChanged(false, true);
            }
            else
            {
                mulParams.TotalInMoney.RaiseChange();
            }
        }

        //合并账户金额
        private static decimal HandMultAtypeReturnValue(IList atypeInfo)
        {
            // Missing ntotalmoney values count as 0, and an empty list sums to 0. Example: rows of
            // 100 and 50.5 give 150.5.
            decimal atypeValue = 0;
            foreach (IHashObject obj in atypeInfo)
            {
                atypeValue += obj.GetValue<decimal>("ntotalmoney", 0);                  
            }
            return atypeValue;
        }

        private static IHashObject ConvertParams(MulAtypeResult mulParams)
        {
            // Builds the selector's page parameters from mulParams, and adds the current account
            // rows under atypeinfo.
            var parameters = new HashObject();
            parameters["billdate"] = mulParams.BillDate;
            parameters["billtype"] = mulParams.BillType;
            parameters["isreadonly"] = mulParams.IsReadOnly;
            parameters["totalmoney"] = mulParams.TotalMoney;
            parameters["modifyauditbill"] = mulParams.ModifyAuditBill;
            parameters["stypeid"] = mulParams.Stypeid;
            parameters["rate"] = mulParams.rate;
            parameters["IsMult"] = mulParams.IsMult;
            parameters["cid"] = mulParams.cid;
            // The rows are copied into a new list, so rows added below do not change the list held
            // in MultAtype.
            IList atypeInfo = new ArrayList();
            IList selectedInfos = mulParams.MultAtype.Value as IList;
            if (selectedInfos != null)
            {
                foreach (IHashObject data in selectedInfos)
                {
                    atypeInfo.Add(data);
                }
            }

            var isNewRow = true;

            // A single row is overwritten with the current Atype value (-99999 when null) and
            // amount, and an empty amount is sent as "". It gets the VIP card only when the
            // account is "34", a card number is set and the row has no vipcardcode yet.
            if (atypeInfo != null && atypeInfo.Count == 1)
            {
                var firstRow = atypeInfo[0] as HashObject;
                var atypeId = mulParams.Atype.Value ?? -99999;
                if (!string.IsNullOrEmpty(mulParams.VipCardNo) && atypeId.ToString()=="34" && string.IsNullOrEmpty(firstRow.GetValue<string>("vipcardcode"))) 
                {
                    firstRow["vipcardcode"] = mulParams.VipCardNo ?? "";
                    firstRow["isindex"] = 1;
                }
                firstRow["nid"] = atypeId;
                firstRow["ntotalmoney"] = string.IsNullOrEmpty(mulParams.TotalInMoney.Value + "")
                                              ? ""
                                              : mulParams.TotalInMoney.Value;
            }
            // With no stored rows, one row is built from the current account and amount, so the
            // selector always receives at least one row.
            if (atypeInfo == null || atypeInfo.Count == 0)
            {
                atypeInfo = new ArrayList();
                var valueHash = new HashObject();
                var atypeId = mulParams.Atype.Value ?? -99999;
                valueHash["nid"] = atypeId;
                valueHash["ntotalmoney"] = string.IsNullOrEmpty(mulParams.TotalInMoney.Value + "")
                                              ? ""
                                              : mulParams.TotalInMoney.Value;
                if (!string.IsNullOrEmpty(mulParams.VipCardNo) && atypeId.ToString() == "34")
                {
                    valueHash["vipcardcode"] = mulParams.VipCardNo ?? "";
                    valueHash["isindex"] = 1;
                }
                atypeInfo.Add(valueHash);
            }

            // If any row with nid "34" already carries this card number, no new row is added.
            // Otherwise a VIP row is appended. Example: card A1 with only an nid 5 row adds {nid
            // "34", ntotalmoney "", vipcardcode A1, isindex 1}.
            if (atypeInfo != null && atypeInfo.Count>0 && mulParams.VipCardNo != null)
            {
                foreach (IHashObject info in atypeInfo)
                {
                    if (info.GetValue<string>("nid") == "34" && info.GetValue<string>("vipcardcode","-1") == mulParams.VipCardNo.ToString())
                    {
                        isNewRow = false;
                        break;
                    }
                }
            }

            if (isNewRow && mulParams.VipCardNo != null && !string.IsNullOrEmpty(mulParams.VipCardNo.ToString()))
            {
                var newRow = new HashObject();
                newRow["nid"] = "34";
                newRow["ntotalmoney"] = "";
                if(mulParams.VipCardNo!=null)
                {
                    newRow["vipcardcode"] = mulParams.VipCardNo ?? "";
                    newRow["isindex"] = 1;
                }
                atypeInfo.Add(newRow);
            }

            // Bill types "300" and "313" have the nid "34" row removed before the list is sent.
            if (mulParams.BillType == "300" || mulParams.BillType=="313")
            {
                clearVipCard(atypeInfo);
            }

            // The selector receives copies made with Clone(true) instead of the row objects held
            // by the bill.
            var clonedInfo = new ArrayList();
            foreach (IHashObject info in atypeInfo)
            {
                clonedInfo.Add(info.Clone(true));
            }


            parameters["atypeinfo"] = clonedInfo;
            return parameters;
        }
        /// <summary>
        /// Removes the first row with nid "34" and stops. The break ends the enumeration right
        /// after Remove, and the list's enumerator would otherwise throw on the next step after the
        /// change.
        /// </summary>
        private static void clearVipCard(IList itemInfo)
        {
            if (itemInfo == null || itemInfo.Count == 0)
                return ;
            foreach(IHashObject info in itemInfo)
            {
                if (info.GetValue<string>("nid", "") == "34")
                {
                    itemInfo.Remove(info);
                    break;
                }
            }
        }
    }
}
