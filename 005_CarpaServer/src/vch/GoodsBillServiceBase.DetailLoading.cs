/*
 * Converts a bill detail row's quantity and prices between a product's two units, and loads a
 * voucher's account lines into the bill's summary fields. The unit conversion does one of two
 * things: it clears the dual-unit fields, or, for packaged products, it swaps the units or inverts
 * the rate and then scales qty and prices by the rate passed in. The account loader picks a detail
 * table from the bill's draft state and queries that voucher's rows. It builds a multi-line text
 * of account names and totals grouped by branch. It also copies cash, bank, ticket, prepaid and
 * member-card totals into the bill when the header layout in the service context has matching
 * fields. Both methods change the hash objects they receive in place.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Collections;

namespace CarpaServer.vch
{
    public partial class GoodsBillServiceBase : IGoodsBillService
    {
        /// <summary>
        /// 转换单位
        /// </summary>
        public virtual void LoadBillDetail_Ex_UnitSingleToDouble(IHashObject objData, decimal unitrate, bool reComputeQty, bool useDUnit, bool ptypeSingleUnit)
        {
            // When dual units are off, or the product is not packaged, the second-unit data is
            // blanked and the method returns before any scaling, so the unitrate argument is
            // ignored.
            if (useDUnit)
            {
                if (ptypeSingleUnit)
                {
                    // The row's own singleunit flag decides the change: true swaps unit1 and
                    // unit2, false replaces the stored unitrate by its reciprocal, so 12 becomes
                    // 1/12. If the key is missing, neither happens, but the scaling below still
                    // runs.
                    if (objData.ContainsKey("singleunit") && objData.GetValue<bool>("singleunit")) //包装管理小整包整(整->单位)
                    {
                        string unit1 = objData.GetValue<string>("unit1", "");
                        string unit2 = objData.GetValue<string>("unit2", "");
                        objData["unit1"] = unit2;
                        objData["unit2"] = unit1;
                    }
                    else if (objData.ContainsKey("singleunit") && !objData.GetValue<bool>("singleunit"))//包装管理小整包整(非整->单位)
                    {
                        objData["unitrate"] = 1 / objData.GetValue<decimal>("unitrate");
                    }
                }
                else
                {
                    //不是包装管理
                    if (objData.ContainsKey("unit2"))
                        objData["unit2"] = string.Empty;
                    if (objData.ContainsKey("singleunit"))
                        objData["singleunit"] = 0;
                    if (objData.ContainsKey("unitrate"))
                        objData["unitrate"] = null;
                    return;
                }
            }
            else
            {
                //不使用双单位
                if (objData.ContainsKey("unit2"))
                    objData["unit2"] = string.Empty;
                if (objData.ContainsKey("singleunit"))
                    objData["singleunit"] = 0;
                if (objData.ContainsKey("unitrate"))
                    objData["unitrate"] = null;
                return;
            }
            //小整包整,单位1->单位2
            if (unitrate == 1)
                return;
            // Quantity is divided and each price multiplied by the same rate, so amounts stay
            // equal: with rate 12, qty 24 and price 5 become 2 and 60, giving 120 either way. Qty
            // is rescaled only when reComputeQty is set, while prices always are.
            if (objData.ContainsKey("qty") && reComputeQty)
            { objData["qty"] = objData.GetValue<decimal>("qty", 0) / unitrate; }
            // Missing keys are skipped rather than added, so the row keeps its original set of
            // fields.
            if (objData.ContainsKey("price"))
            { objData["price"] = objData.GetValue<decimal>("price", 0) * unitrate; }

            if (objData.ContainsKey("discountprice"))
            { objData["discountprice"] = objData.GetValue<decimal>("discountprice", 0) * unitrate; }
            if (objData.ContainsKey("retailprice"))
            { objData["retailprice"] = objData.GetValue<decimal>("retailprice", 0) * unitrate; }

            if (objData.ContainsKey("taxprice"))
            { objData["taxprice"] = objData.GetValue<decimal>("taxprice", 0) * unitrate; }
            if (objData.ContainsKey("costprice"))
            { objData["costprice"] = objData.GetValue<decimal>("costprice", 0) * unitrate; }
            if (objData.ContainsKey("joincostprice"))
            { objData["joincostprice"] = objData.GetValue<decimal>("joincostprice", 0) * unitrate; }

        }

        /// <summary>
        /// 加载单据汇总信息【现金，银行，应收应付】
        /// </summary>
        /// <param name="VchCode">VchCode</param>
        /// <param name="Bill">Bill</param>
        /// <returns>int</returns>
        public virtual int LoadBillDetail_Atype(int VchCode, IHashObject Bill)
        {
            // Passes no settings object, so the table is always chosen from the draft state.
            return LoadBillDetail_Atype(VchCode, Bill, null);
        }
        /// <summary>
        /// 加载单据汇总信息【现金，银行，应收应付】
        /// </summary>
        /// <param name="VchCode">VchCode</param>
        /// <param name="Bill">Bill</param>
        /// <param name="objSetValue">set object</param>
        /// <returns>int</returns>
        public virtual int LoadBillDetail_Atype(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            string fromcode = SaveBillDetail_GetValue<string>("table", objSetValue, null, "");

            // Draft 2 or 4 reads from dlya; any other draft value reads from bakdly.
            if (string.IsNullOrEmpty(fromcode))
                fromcode = ((Bill["draft"].ToString() == "2") || (Bill["draft"].ToString() == "4")) ? "dlya" : "bakdly";
            // useSign stays 1 except for draft 2, or draft 4 with checkandaccept "1". In those
            // cases it is the negated GetCalcSign result for vchtype, draft and redword. It
            // applies only to the header totals, not to the text built below.
            int useSign = 1;
            if (Bill["draft"].ToString() == "2" || (Bill["draft"].ToString() == "4" && Bill["checkandaccept"].ToString() == "1"))
                useSign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "") * -1;
            #region sSql = "Select b.branchid,b.total, a.typeid, a.fullname, b.usedtype ";
            string sSql = "";
            sSql += "select b.branchid,b.total, a.typeid, a.fullname, b.usedtype ";
            sSql += "from " + fromcode + " b left join atype a on a.typeid=b.atypeid and a.branchid=b.branchid ";
            sSql += "where vchcode= " + VchCode.ToString() + " ";
            // For drafts, only rows with an empty ptypeid are read. Ordering by dlyorder keeps the
            // text in entry order.
            if (VchServiceUtils_Data.CheckIsDraft(Convert.ToInt32(Bill["draft"])))
                sSql += "And len(ptypeid)=0 ";
            sSql += "Order by dlyorder";
            #endregion
            IHashObjectList arrT;
            // A failed query returns -1 and an empty result returns 0; in both cases Bill,
            // including accountsubject, is left untouched.
            try
            {
                arrT = _dbHelper.Select(sSql);
            }
            catch (Exception)
            { return -1; }
            if (arrT.Count == 0) return 0;
            bool atypes = false;
            string branchid_old = "", atypeid = "", accountsubject = "";
            IList infomenufieldlist = (IList)_Service.Context["InfoMenuField"];//查询表头表定义
            foreach (IHashObject objT in arrT)
            {
                // A branch label is added each time branchid differs from the previous row's. Rows
                // are not sorted by branch, so one branch can appear in several groups. Voucher
                // types 34 and 6 use the settlement-branch label; other types use the
                // receiving-branch label.
                if (!string.IsNullOrEmpty(branchid_old) && branchid_old != objT.GetValue<string>("branchid", ""))
                {
                    atypes = true;
                    if (_VchType == "34" || _VchType == "6")
                        accountsubject += "\r\n结算机构：" + "\r\n";
                    else
                        accountsubject += "\r\n收货机构：" + "\r\n";
                }
                branchid_old = objT.GetValue<string>("branchid", "");
                atypeid = objT["typeid"].ToString();
                // Each row adds an indented "name：total" line, with the total rounded to the
                // configured decimals and unsigned.
                accountsubject += "    " + objT["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(objT["total"]), AppUtils.ConfigNum.Pub_Total).ToString() + "\r\n";
                // Header fields are filled only when the layout list is non-empty and the row's
                // usedtype is "2". Otherwise the row adds only its text line.
                if (infomenufieldlist == null || infomenufieldlist.Count == 0 || objT.GetValue<string>("usedtype") != "2")
                    continue;//表头未定义|现金，银行将计算
                // Cash is matched by the DF_Cash prefix. Several matching rows overwrite each
                // other, so the last one in dlyorder wins.
                if (VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "CashTotal") >= 0 && atypeid.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length && atypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash)
                {
                    Bill["cashatypeid"] = atypeid;
                    Bill["cashafullname"] = objT["fullname"];
                    Bill["cashtotal"] = Convert.ToDecimal(objT["total"]) * useSign;
                }
                // Bank fields take DF_Bank-prefixed accounts. When the layout has no CashTotal
                // field, they also take cash-prefixed accounts, so cash then shows up as bank.
                if ((VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "Bank") >= 0 || VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "BankTotal") >= 0)
                    && (atypeid.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length && (atypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank
                                                                                          || (VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "CashTotal") < 0
                                                                                              && atypeid.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length
                                                                                              && atypeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash)
                    )))

                {
                    Bill["bankatypeid"] = atypeid;
                    Bill["bankafullname"] = objT["fullname"];
                    Bill["banktotal"] = Convert.ToDecimal(objT["total"]) * useSign;
                }
                // Ticket and prepaid totals need an exact account id match, not a prefix.
                if (VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "Ticket") >= 0 && atypeid == VchServiceUtils_BillAtypeId.DF_Ticket)
                {
                    Bill["ticket"] = Convert.ToDecimal(objT["total"]) * useSign;
                }
                if (VchServiceUtils_Data.GetListIndex(infomenufieldlist, "name", "YUTotal") >= 0 && (atypeid == VchServiceUtils_BillAtypeId.DF_YUFU|| atypeid == VchServiceUtils_BillAtypeId.DF_YUSHOU))
                {
                    Bill["yutotal"] = Convert.ToDecimal(objT["total"]) * useSign;
                }
                // Member-card payment also needs a vipcardid on the bill. For draft 2 or 4 the raw
                // total is multiplied by -useSign: draft 4 without checkandaccept has useSign 1,
                // so a total of 50 becomes -50.
                if (atypeid == VchServiceUtils_BillAtypeId.DF_VIPSAVING && !string.IsNullOrEmpty(Bill.GetValue<string>("vipcardid")))
                {
                    decimal vippaytotal = objT.GetValue<decimal>("total");
                    if (Bill.GetValue<int>("draft") == 2 || Bill.GetValue<int>("draft") == 4)
                        vippaytotal = vippaytotal * useSign * -1;
                            
                        
                    Bill["vippaytotal"] = vippaytotal;
                }
            }
            // When more than one branch group exists, the first group, which got no label in the
            // loop, is labeled here.
            if (atypes)
            {
                if (_VchType == "34" || _VchType == "6")
                    accountsubject = "机构：\r\n" + accountsubject;
                else
                    accountsubject = "发货机构：\r\n" + accountsubject;
            }
            // Written even when no header field matched, so the summary text is always refreshed
            // after a successful query with rows.
            Bill["accountsubject"] = accountsubject;
            return 0;
        }

    }
}
