/*
 * Builds, loads and saves retail sales bills on top of GoodsBillServiceBase. Initialization puts
 * the operator's retail setup, the header field definitions and the payment menu into the service
 * context. Loading splits the bill's stored payment rows into cash, bank card, voucher and
 * stored-value card lists and totals. Saving checks every stored-value card, then turns those
 * lists, or the branch's default accounts, into payment rows through the FZInsertBakDly procedure.
 * The objPreEtype field carries the last saved handler from SaveBillDetail_Atype to later NewBill
 * calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Collections;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.UI;

using CarpaServer.vch;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    /// <summary>
    /// 零售开单基类
    /// </summary>
    public class GoodsBillService_12 : GoodsBillServiceBase
    {
        /// <summary>
        /// 默认经手人
        /// </summary>
        protected IHashObject objPreEtype = new HashObject();

        /// <summary>
        /// 构造函数体
        /// </summary>
        /// <param name="pgService"></param>
        public GoodsBillService_12(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
            // Adds vipcardid with a default of 0 to the grid fields, so detail rows start with no
            // card; SaveCheckBillDetail and LoadBillDetail_Ex both depend on 0 meaning "no card".
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "vipcardid", 0 }));
        }

        /// <summary>
        /// Each context key set here is read under the same name by whatever consumes
        /// _Service.Context, so renaming one breaks that link.
        /// </summary>
        public override void InitializeBill()
        {
            // GetRetailSetup is virtual and is called again in SetRetailSetupDefaultType and
            // GetPreEtype; each of those calls fetches the setup anew rather than reading this
            // context entry.
            IHashObject objRetailSetup = GetRetailSetup();
            // Stored before base.InitializeBill runs, so the setup is already in the context
            // during base initialization.
            _Service.Context["RetailSetup"] = objRetailSetup;

            base.InitializeBill();

            // Falls back to false when the setup has no forceprint value.
            _Service.Context["ConPrintAfterSave"] = objRetailSetup.GetValue<bool>("forceprint", false);
            _Service.Context["AllowPrintAfterSaveDraft"] = VchServiceUtils_Config.GetCanPrintAfterSaveConfig("12");
            // True for the user whose ID is "00000" or when UserLimit.QJQX_KEYIN is set.
            _Service.Context["QJQX_HYKZCJPLR"] = AppUtils.UserInfo.UserID == "00000" || UserLimit.QJQX_KEYIN;
        }

        /// <summary>
        /// 表头默认值
        /// </summary>
        protected override void InitializeHead()
        {
            // Each header field is one HashObject of display settings; their order in the list is
            // the order they are added below.
            IHashObjectList fieldlist = new HashObjectList();
            IHashObject field = new HashObject();

            field["name"] = "BCtype";
            field["datafield"] = "bctypeid";
            field["displayfield"] = "bcfullname";
            field["label"] = "机　　构：";
            // The SELECTTYPE value depends on whether the user is a Jm operator; CLEARCONTROL
            // lists the controls tied to this branch selector.
            field["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "19") + "|CLEARCONTROL=Ktype,Btype,Etype,Dtype";
            // Non-Jm operators get an extra filter that keeps only rows with selfhelp=0.
            if (!AppUtils.UserInfo.IsJmOperator)
                field["sqlforwhere"] = " And selfhelp=0 ";
            field["mustinput"] = "1";
            //判断该机构是否为固定机构，是则只读
            field["isreadonly"] = (AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == field["datafield"].ToString());
            // The branch is read-only only for a Jm operator whose configured branch data field
            // for this voucher type equals "bctypeid".
            fieldlist.Add(field);

            field = new HashObject();
            field["name"] = "Etype";
            field["datafield"] = "etypeid";
            field["displayfield"] = "efullname";
            field["label"] = "经手　人：";
            // Handler, department, customer and warehouse all name BCtype as their parent control
            // and require it via ISMUSTPARENT.
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fieldlist.Add(field);

            field = new HashObject();
            field["name"] = "Dtype";
            field["datafield"] = "dtypeid";
            field["displayfield"] = "dfullname";
            field["label"] = "部　　门：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "0";
            fieldlist.Add(field);

            field = new HashObject();
            field["name"] = "Btype";
            field["datafield"] = "btypeid";
            field["displayfield"] = "bfullname";
            field["label"] = "客　　户：";
            field["tag"] = "SELECTTYPE=34|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Maps a parent control ID to the selection type used for the customer picker: "00004"
            // gives 32, and the "default" entry gives 2.
            IList francontrolking = new List<IHashObject>();
            francontrolking.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));
            francontrolking.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "2" }));
            field["changesetbyparentcontrolid"] = francontrolking;
            field["mustinput"] = "1";
            fieldlist.Add(field);

            field = new HashObject();
            field["name"] = "Ktype";
            field["datafield"] = "ktypeid";
            field["displayfield"] = "kfullname";
            field["label"] = "发货仓库：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fieldlist.Add(field);

            // LimitTime has no display field; NewBill fills it with today's date, so the required
            // field starts filled.
            field = new HashObject();
            field["name"] = "LimitTime";
            field["datafield"] = "limittime";
            field["label"] = "收款期限：";
            field["mustinput"] = "1";
            fieldlist.Add(field);

            // Consumers of the header read the list from the "InfoHeadField" context key.
            _Service.Context["InfoHeadField"] = fieldlist;
        }

        /// <summary>
        /// 菜单（付款方式）
        /// </summary>
        protected override void InitializeMenu()
        {
            // LoadBillDetail_Atype looks these names up in "InfoMenuField" to decide which payment
            // rows become cash, bank card or voucher entries.
            IHashObjectList menulist = new HashObjectList();
            IHashObject menu = new HashObject();

            // Preferential ends up first in the list, ahead of CashTotal, BankTotal and Ticket.
            menu["name"] = "Preferential";
            menulist.Add(menu);

            menu = new HashObject();
            menu["name"] = "CashTotal";
            menu["label"] = "现金：";
            menulist.Add(menu);

            menu = new HashObject();
            menu["name"] = "BankTotal";
            menu["label"] = "银行　卡：";
            menulist.Add(menu);

            menu = new HashObject();
            menu["name"] = "Ticket";
            menulist.Add(menu);

            menu = new HashObject();
            menu["name"] = "StoreMoneyCard";
            menulist.Add(menu);

            menu = new HashObject();
            menu["name"] = "ReturnTotal";
            menulist.Add(menu);

            _Service.Context["InfoMenuField"] = menulist;
        }

        /// <summary>
        /// 新增空单
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            // The base bill is extended with zeroed payment totals and an empty stored-value card
            // list, so save logic sees zero and an empty list rather than missing keys.
            IHashObject Bill = base.NewBill();

            // Today's date is formatted by AppUtils.DateToStr, with the time part dropped by
            // DateTime.Now.Date.
            Bill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
            Bill["cash"] = 0;
            Bill["banktotal"] = 0;
            Bill["ticket"] = 0;
            // SaveCheckBillIndex and SaveBillDetail_Atype both iterate this list; an empty list
            // makes them skip card checks and card payment rows.
            Bill["storemoneycardpaylist"] = new HashObjectList();

            //初始化默认机构、客户、经手人、仓库
            SetRetailSetupDefaultType(Bill);
            //取默认经手人
            GetPreEtype(Bill);

            // The order above matters: GetPreEtype runs after SetRetailSetupDefaultType, so a
            // remembered handler replaces the setup's default handler.
            return Bill;
        }

        /// <summary>
        /// 打开单据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // Negative results from the base load are passed straight back; success returns 0
            // whatever the base returned.
            int iRet = base.LoadBillIndex(VchCode, Bill);
            if (iRet < 0)
                return iRet;

            // The received total starts equal to the bill total when a saved bill is opened.
            Bill["recivetotal"] = Bill["total"];

            return 0;
        }

        /// <summary>
        /// 打开单据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Ex(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            // Negative results from the base load are returned unchanged; otherwise the details
            // are enriched with card numbers.
            int iRet = base.LoadBillDetail_Ex(VchCode, Bill, objSetValue);
            if (iRet < 0)
                return iRet;

            // The detail list key comes from the "griddatafield" setting, defaulting to "details".
            IHashObjectList detailsinfo = Bill[this.SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] as IHashObjectList;
            foreach (IHashObject row in detailsinfo)
            {
                // vipcardno is cleared first so a row whose card ID is 0, or whose card is not
                // found, ends with a null card number.
                row["vipcardno"] = null;

                // A card ID of 0 is the grid default and means no card, so no lookup is made.
                if (row.GetValue<int>("vipcardid") == 0)
                {
                    continue;
                }
                else
                {
                    // The card number is looked up by ID from vipcards; SaveCheckBillDetail
                    // reverses this by turning the card number back into an ID.
                    IHashObject cardinfo = _dbHelper.SelectFirstRow(string.Format("select cardno from vipcards where cardid={0}", row.GetValue<int>("vipcardid")));
                    if (cardinfo != null)
                        row["vipcardno"] = cardinfo.GetValue<string>("cardno");
                }
            }

            return 0;
        }

        /// <summary>
        /// 读取单据付款方式信息
        /// </summary>
        /// <param name="VchCode"></param>
        /// <returns></returns>
        public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill)
        {
            // Chooses the table and sign that payment rows are read with.
            string strPrefix = "";
            int calcsign = 1;

            // For draft values "2" and "4" rows are read from dlya and the sign from GetCalcSign
            // is inverted; every other value reads bakdly with a sign of 1.
            if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
            {//在单操作时取退货分摊表
                strPrefix = "dlya";
                calcsign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "") * -1;
            }
            else
                strPrefix = "bakdly";

            // Each row carries the amount, account ID and name, usage type, and the card ID, card
            // number and holder name fetched from vipcards by subqueries.
            string sql = "";
            sql += "select b.total, a.typeid, a.fullname, b.usedtype, ";
            sql += "vipcardid,(select cardno from vipcards where cardid=b.vipcardid) as vipcardno, ";
            sql += "(select holdername from vipcards where cardid=b.vipcardid) as holdername ";
            sql += "from " + strPrefix + " b left join atype a on a.typeid=b.atypeid and a.branchid=b.branchid ";
            sql += "where vchcode= " + VchCode.ToString() + " ";
            // When CheckIsDraft accepts the draft value, only rows with an empty ptypeid are kept,
            // which leaves out rows that carry a ptypeid.
            if (VchServiceUtils_Data.CheckIsDraft(Convert.ToInt32(Bill["draft"])))
                sql += "And len(ptypeid)=0 ";

            sql += "Order by dlyorder";

            IHashObjectList hoList;
            // A failed query returns -1 and leaves the bill's payment keys unchanged.
            try
            {
                hoList = _dbHelper.Select(sql);
            }
            catch
            {
                return -1;
            }

            // One list and one running total per payment kind; they are written onto the bill
            // after the loop.
            IHashObjectList storemoneycardpaylist = new HashObjectList();
            IHashObjectList cashpaylist = new HashObjectList();
            IHashObjectList bankpaylist = new HashObjectList();
            IHashObjectList ticketlist = new HashObjectList();
            decimal cashtotal = 0;
            decimal banktotal = 0;
            decimal ticket = 0;
            decimal storemoneycardpaytotal = 0;
            string typeid = "";
            string accounttotal = "";

            // With no menu in the context, or an empty one, no row is sorted into a payment kind
            // and every row only adds to the accountsubject text.
            IList infomenu = _Service.Context["InfoMenuField"] as IList;
            decimal cashtotal1, banktotal1, ticket1, storemoneycardpaytotal1;
            foreach (IHashObject row in hoList)
            {
                typeid = row["typeid"].ToString();
                // Only rows with usedtype "2" are classified; other rows fall through to the text
                // line at the end of the loop.
                if (infomenu != null && infomenu.Count != 0 && row.GetValue<string>("usedtype") == "2")
                {
                    // Menu names must give GetListIndex a result above zero. If a "Cash" entry
                    // exists, every usedtype "2" row is treated as cash; otherwise the CashTotal
                    // entry and a typeid starting with DF_Cash are both needed.
                    if (VchServiceUtils_Data.GetListIndex(infomenu, "name", "Cash") > 0 || (VchServiceUtils_Data.GetListIndex(infomenu, "name", "CashTotal") > 0
                        && typeid.Length >= VchServiceUtils_BillAtypeId.DF_Cash.Length && typeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Cash.Length) == VchServiceUtils_BillAtypeId.DF_Cash))
                    {
                        // The stored amount times calcsign; with draft "2" or "4" this flips the
                        // sign of the dlya amount.
                        cashtotal1 = Convert.ToDecimal(row["total"]) * calcsign;
                        cashtotal += cashtotal1;
                        // Zero-amount rows add to the total but get no list entry and no
                        // accountsubject line, because the continue below skips the line at the
                        // end of the loop.
                        if (cashtotal1 != 0)
                        {
                            cashpaylist.Add(new HashObject(new string[] { "atypeid", "afullname", "total" }, new object[] { typeid, row["fullname"], cashtotal1 }));
                            // The text line uses the unsigned stored amount, rounded to the
                            // AppUtils.ConfigNum.Pub_Total decimals, not the signed value.
                            accounttotal += row["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(row["total"]), AppUtils.ConfigNum.Pub_Total) + "\r\n";
                        }
                        continue;
                    }
                    else if ((VchServiceUtils_Data.GetListIndex(infomenu, "name", "Bank") > 0 || VchServiceUtils_Data.GetListIndex(infomenu, "name", "BankTotal") > 0)
                        && typeid.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length && typeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank)
                    {
                        // Bank rows need a Bank or BankTotal menu entry and a typeid starting with
                        // DF_Bank; the sign is applied as for cash.
                        banktotal1 = Convert.ToDecimal(row["total"]) * calcsign;
                        banktotal += banktotal1;
                        if (banktotal1 != 0)
                        {
                            accounttotal += row["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(row["total"]), AppUtils.ConfigNum.Pub_Total) + "\r\n";
                            bankpaylist.Add(new HashObject(new string[] { "atypeid", "afullname", "total" }, new object[] { typeid, row["fullname"], banktotal1 }));
                        }
                        continue;
                    }
                    else if (VchServiceUtils_Data.GetListIndex(infomenu, "name", "Ticket") > 0 && typeid.Length >= VchServiceUtils_BillAtypeId.DF_Ticket.Length - 5 && typeid.Substring(0, VchServiceUtils_BillAtypeId.DF_Ticket.Length - 5) == VchServiceUtils_BillAtypeId.DF_Ticket.Substring(0, VchServiceUtils_BillAtypeId.DF_Ticket.Length - 5))
                    {
                        // Voucher rows compare typeid with DF_Ticket less its last five
                        // characters, so every account whose ID starts with that shorter prefix
                        // counts as a voucher.
                        ticket1 = Convert.ToDecimal(row["total"]) * calcsign;
                        ticket += ticket1;
                        if (ticket1 != 0)
                        {
                            accounttotal += row["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(row["total"]), AppUtils.ConfigNum.Pub_Total) + "\r\n";
                            ticketlist.Add(new HashObject(new string[] { "atypeid", "afullname", "total" }, new object[] { typeid, row["fullname"], ticket1 }));
                        }
                        continue;
                    }
                    else if (typeid == VchServiceUtils_BillAtypeId.DF_VIPSAVING)
                    {
                        // Stored-value card rows ignore calcsign: the amount is only negated for
                        // draft "2" or "4".
                        decimal total = row.GetValue<decimal>("total");
                        if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
                            total = total * (-1);
                        else
                        {
                            // For other drafts, when account is "COMMONPOSLSJC" and the row's card
                            // is the bill's own card, the amount is added back onto vipbalance;
                            // for example a balance of 100 and a card payment of 30 gives 130.
                            if (Bill.GetValue<string>("account").Equals("COMMONPOSLSJC")
                                && row.GetValue<int>("vipcardid") == Bill.GetValue<int>("vipcardid"))
                            {
                                Bill["vipbalance"] = Bill.GetValue<decimal>("vipbalance") + total;
                            }
                        }

                        // Card rows keep card ID, number and holder name so SaveCheckBillIndex and
                        // SaveBillDetail_Atype can check and re-save them.
                        storemoneycardpaylist.Add(new HashObject(new string[] { "cardid", "cardno", "holdername", "total" }, new object[] { row.GetValue<int>("vipcardid"), row.GetValue<string>("vipcardno"), row.GetValue<string>("holdername"), total }));
                        storemoneycardpaytotal += total;
                    }
                }
                // Card rows, unclassified rows and rows with another usedtype reach here and
                // always add a text line, even for a zero amount.
                accounttotal += row["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(row["total"]), AppUtils.ConfigNum.Pub_Total) + "\r\n";
            }

            // Every result key is overwritten, so payment data from an earlier load does not
            // survive.
            Bill["accountsubject"] = accounttotal;
            Bill["storemoneycardpaylist"] = storemoneycardpaylist;
            Bill["cashpaylist"] = cashpaylist;
            Bill["bankpaylist"] = bankpaylist;
            Bill["ticketlist"] = ticketlist;
            Bill["storemoneycardpaytotal"] = storemoneycardpaytotal;
            Bill["cashtotal"] = cashtotal;
            Bill["banktotal"] = banktotal;
            Bill["ticket"] = ticket;

            return 0;
        }

        /// <summary>
        /// 保存单据验证
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            // Base checks run first; the stored-value card checks below add to them.
            base.SaveCheckBillIndex(Bill);

            // A missing or null card payment list means no card payments and nothing more to
            // check.
            if (!Bill.ContainsKey("storemoneycardpaylist") || Bill["storemoneycardpaylist"] == null)
                return;
            IList paylist = Bill.GetValue<IList>("storemoneycardpaylist");
            foreach (IHashObject item in paylist)
            {
                // A negative amount sets isBack to "1"; isCheckFillLimit is "1" here, while detail
                // rows in SaveCheckBillDetail pass "0".
                IHashObject checkResult = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(
                    new HashObject(new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                    new object[] { item.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), item.GetValue<decimal>("total", 0) >= 0 ? "0" : "1", "1" }));

                // A negative returndata hands the returned message to CheckError with a true
                // condition.
                VchServiceUtils.CheckError(checkResult.GetValue<int>("returndata") < 0, checkResult.GetValue<string>("returnmessage"));
            }
        }

        /// <summary>
        /// 保存单据的检查逻辑(table)
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            // After the base checks, each detail row's card number is turned into the card ID that
            // is saved.
            base.SaveCheckBillDetail(Bill);

            // Rows are cast to HashObject and read from the fixed "details" key, unlike
            // LoadBillDetail_Ex, which uses the griddatafield setting.
            foreach (HashObject row in (IList)Bill["details"])
            {
                // An empty card number resets vipcardid to 0, so clearing the card on screen
                // removes it from the row.
                if (string.IsNullOrEmpty(row.GetValue<string>("vipcardno")))
                {
                    row["vipcardid"] = 0;
                    continue;
                }
                else
                {
                    // isBack is "1" when the row total is negative; the fill limit is not checked
                    // for detail rows.
                    IHashObject cardcheckresult = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                        new object[] { row.GetValue<string>("vipcardno"), Bill.GetValue<string>("bctypeid"), row.GetValue<decimal>("total") >= 0 ? "0" : "1", "0" }));

                    VchServiceUtils.CheckError(cardcheckresult.GetValue<int>("returndata") < 0, cardcheckresult.GetValue<string>("returnmessage"));
                    // The card ID taken from the check result's vipinfo replaces whatever ID the
                    // row held before.
                    row["vipcardid"] = cardcheckresult.GetValue<IHashObject>("vipinfo").GetValue<int>("cardid");
                }
            }
        }

        /// <summary>
        /// 保存单据的付款信息
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="objSetValue"></param>
        public override void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
            //最后经手人保存
            SetPreEtype(Bill);

            // account is never assigned or read again below; strSqlCmd holds the card update
            // statement.
            string strSqlCmd = "", account = "";
            int dlyorder = 0;

            // Payment rows are first gathered as typeid, total, msg and optionally cardid, then
            // written to the database in one pass at the end.
            IHashObjectList payDltyList = new HashObjectList();
            IHashObject dltyobj;
            //先获取机构配置的默认收款方式
            IHashObject retailAtypeInfo = RetailAtype_EditService.GetRetailAtype(Bill.GetValue<string>("bctypeid"));

            //现金
            if (Bill.GetValue<decimal>("cashtotal", 0) != 0)
            {
                IList cashlist;
                // When the load built a cash list, its entries are saved; otherwise one row is
                // made from the branch's default cash account.
                if (Bill.ContainsKey("cashpaylist") && Bill["cashpaylist"] != null && Bill.GetValue<IList>("cashpaylist").Count > 0)
                {
                    cashlist = Bill.GetValue<IList>("cashpaylist");
                    // The refund amount is taken only from the cash entries; bank and voucher
                    // entries are saved as they stand.
                    decimal total = Bill.GetValue<decimal>("returntotal", 0);
                    //如果有退款，优先扣减后入的支付
                    if (total != 0)
                    {
                        // Walks backwards so the latest entries absorb the refund first; for
                        // entries of 50 and 30 and a refund of 40, the 30 becomes 0 with 10 left,
                        // and the 50 becomes 40.
                        for (int i = cashlist.Count - 1; i >= 0; i--)
                        {
                            IHashObject backCalcpayment = cashlist[i] as IHashObject;
                            // An entry smaller in size than what is left is zeroed; otherwise the
                            // remainder is taken from it and the remainder becomes 0, which leaves
                            // earlier entries unchanged.
                            if (Math.Abs(backCalcpayment.GetValue<decimal>("total")) < Math.Abs(total))
                            {
                                total -= backCalcpayment.GetValue<decimal>("total");
                                backCalcpayment["total"] = 0;
                            }
                            else
                            {
                                backCalcpayment["total"] = backCalcpayment.GetValue<decimal>("total") - total;
                                total = 0;
                            }
                        }
                    }

                    // Every entry is added, including any zeroed by the refund pass.
                    foreach (var row in cashlist)
                    {
                        IHashObject calcpayment = (IHashObject)row;
                        dltyobj = new HashObject();
                        dltyobj.Add("typeid", calcpayment.GetValue<string>("atypeid"));
                        dltyobj.Add("total", calcpayment.GetValue<decimal>("total", 0));
                        dltyobj.Add("msg", "现金");

                        payDltyList.Add(dltyobj);
                    }
                }
                else
                {
                    //如果返回空，则根据已输入的现金数算
                    dltyobj = new HashObject();
                    // The default account comes from RetailAtype_EditService.GetRetailAtype for
                    // the bill's branch ("acash" here, "acard" and "aticket" below).
                    dltyobj.Add("typeid", retailAtypeInfo.GetValue<string>("acash"));
                    // Without a list the refund is taken from the entered cash; for example cash
                    // 100 and a refund of 20 saves 80.
                    dltyobj.Add("total", Bill.GetValue<decimal>("cashtotal", 0) - Bill.GetValue<decimal>("returntotal", 0));
                    dltyobj.Add("msg", "现金");

                    payDltyList.Add(dltyobj);
                }
            }

            //银行卡
            if (Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                IList banklist;
                // Bank entries are copied one for one; without a list a single row of the whole
                // bank total uses the default card account.
                if (Bill.ContainsKey("bankpaylist") && Bill["bankpaylist"] != null && Bill.GetValue<IList>("bankpaylist").Count > 0)
                {
                    banklist = Bill.GetValue<IList>("bankpaylist");
                    foreach (var row in banklist)
                    {
                        IHashObject calcpayment = (IHashObject)row;
                        dltyobj = new HashObject();
                        dltyobj.Add("typeid", calcpayment.GetValue<string>("atypeid"));
                        dltyobj.Add("total", calcpayment.GetValue<decimal>("total", 0));
                        dltyobj.Add("msg", "银行卡");

                        payDltyList.Add(dltyobj);
                    }
                }
                else
                {
                    dltyobj = new HashObject();
                    dltyobj.Add("typeid", retailAtypeInfo.GetValue<string>("acard"));
                    dltyobj.Add("total", Bill.GetValue<decimal>("banktotal"));
                    dltyobj.Add("msg", "银行卡");

                    payDltyList.Add(dltyobj);
                }
            }

            //代金券
            if (Bill.GetValue<decimal>("ticket", 0) != 0)
            {
                // Vouchers follow the same pattern, falling back to the default "aticket" account.
                IList ticctlist;
                if (Bill.ContainsKey("ticketlist") && Bill["ticketlist"] != null && Bill.GetValue<IList>("ticketlist").Count > 0)
                {
                    ticctlist = Bill.GetValue<IList>("ticketlist");
                    foreach (var row in ticctlist)
                    {
                        IHashObject calcpayment = (IHashObject)row;
                        dltyobj = new HashObject();
                        dltyobj.Add("typeid", calcpayment.GetValue<string>("atypeid"));
                        dltyobj.Add("total", calcpayment.GetValue<decimal>("total", 0));
                        dltyobj.Add("msg", "代金券");

                        payDltyList.Add(dltyobj);
                    }
                }
                else
                {
                    dltyobj = new HashObject();
                    dltyobj.Add("typeid", retailAtypeInfo.GetValue<string>("aticket"));
                    dltyobj.Add("total", Bill.GetValue<decimal>("ticket"));
                    dltyobj.Add("msg", "代金券");

                    payDltyList.Add(dltyobj);
                }
            }

            //储值卡
            IList cardpaylist = Bill.GetValue<IList>("storemoneycardpaylist");
            // Each card entry is checked again, with the fill limit, right before its payment row
            // is built.
            if (cardpaylist != null && cardpaylist.Count > 0)
            {
                foreach (IHashObject item in cardpaylist)
                {
                    IHashObject checkResult = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(
                        new HashObject(new string[] { "cardno", "bctypeid", "isBack", "isCheckFillLimit" },
                        new object[] { item.GetValue<string>("cardno"), Bill.GetValue<string>("bctypeid"), item.GetValue<decimal>("total") >= 0 ? "0" : "1", "1" }));
                    VchServiceUtils.CheckError(checkResult.GetValue<int>("returndata") < 0, checkResult.GetValue<string>("returnmessage"));

                    dltyobj = new HashObject();
                    // Card rows use the DF_VIPSAVING account, the one LoadBillDetail_Atype matches
                    // when it rebuilds storemoneycardpaylist.
                    dltyobj.Add("typeid", VchServiceUtils_BillAtypeId.DF_VIPSAVING);
                    dltyobj.Add("total", item.GetValue<decimal>("total"));
                    // The card ID travels with the row so the inserted bakdly line can be tagged
                    // with it after the insert.
                    dltyobj.Add("cardid", item.GetValue<decimal>("cardid"));
                    // The message names the card number, so a failed insert reports which card's
                    // payment went wrong.
                    dltyobj.Add("msg", string.Format("储值卡卡号“{0}”支付信息，", item.GetValue<string>("cardno")));

                    payDltyList.Add(dltyobj);
                }
            }

            //付款方式循环添加
            foreach (HashObject dltyRow in payDltyList)
            {
                // Any exception during one row's insert or card update goes to
                // CheckSystemExceptionError, with the row's msg used in the error text.
                try
                {
                    // Branch, customer, handler and warehouse are read through
                    // SaveBillDetail_GetValue, which is given objSetValue and the bill, with "" as
                    // the fallback.
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("branchid", this.SaveBillDetail_GetValue<string>("bctypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("atypeid", dltyRow.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("btypeid", this.SaveBillDetail_GetValue<string>("btypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("etypeid", this.SaveBillDetail_GetValue<string>("etypeid", objSetValue, Bill, ""));
                    _dbHelper.AddParameter("ktypeid", this.SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, ""));
                    // Payment rows carry no goods, so goods fields are passed as empty strings or
                    // zero and the row total holds the payment amount.
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", dltyRow.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    _dbHelper.AddParameter("date", Bill.GetValue<string>("date"));
                    // usedtype falls back to 2, the value LoadBillDetail_Atype expects when
                    // sorting payment rows.
                    _dbHelper.AddParameter("usedtype", this.SaveBillDetail_GetValue<int>("usedtype", objSetValue, Bill, 2));
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.AddParameter("opid", 0);

                    // The procedure's return value is used as the new row's dlyorder for the card
                    // update below.
                    dlyorder = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");

                    // Only card payment rows have cardid set, so only they get vipcardid written
                    // into the inserted bakdly row.
                    if (dltyRow.GetValue<int>("cardid") > 0)
                    {
                        strSqlCmd = string.Format("Update bakdly set vipcardid={0} Where dlyorder={1} ", dltyRow.GetValue<int>("cardid"), dlyorder);
                        _dbHelper.ExecuteScalerSQL(strSqlCmd);
                    }
                }
                catch (Exception exc)
                {
                    VchServiceUtils.CheckSystemExceptionError(true, exc, "单据{0}保存错误！", ((object)dltyRow["msg"]).ToString());
                }
            }
        }

        /// <summary>
        /// Virtual hook that returns the retail setup for the current user ID; each caller in this
        /// class makes a fresh call.
        /// </summary>
        protected virtual IHashObject GetRetailSetup()
        {
            return RetailSetupService.GetOperatorSetup(AppUtils.UserInfo.UserID);
        }

        protected virtual void SetRetailSetupDefaultType(IHashObject Bill)
        {
            IHashObject objRetailSetup = GetRetailSetup();

            // Each pair of ID and full name is copied only when the setup's ID is not empty, so
            // empty settings leave the base bill's values as they were.
            if (!string.IsNullOrEmpty(objRetailSetup.GetValue<string>("bctypeid")))
            {
                Bill["bctypeid"] = objRetailSetup["bctypeid"];
                Bill["bcfullname"] = objRetailSetup["bcfullname"];
            }
            if (!string.IsNullOrEmpty(objRetailSetup.GetValue<string>("btypeid")))
            {
                Bill["btypeid"] = objRetailSetup["btypeid"];
                Bill["bfullname"] = objRetailSetup["bfullname"];
            }
            if (!string.IsNullOrEmpty(objRetailSetup.GetValue<string>("ktypeid")))
            {
                Bill["ktypeid"] = objRetailSetup["ktypeid"];
                Bill["kfullname"] = objRetailSetup["kfullname"];
            }
            if (!string.IsNullOrEmpty(objRetailSetup.GetValue<string>("etypeid")))
            {
                Bill["etypeid"] = objRetailSetup["etypeid"];
                Bill["efullname"] = objRetailSetup["efullname"];
            }
        }

        /// <summary>
        /// 最后经手人保存
        /// </summary>
        /// <param name="Bill"></param>
        protected virtual void SetPreEtype(IHashObject Bill)
        {
            // Runs at the start of SaveBillDetail_Atype; the value stays in this instance's field
            // until the next save replaces it.
            objPreEtype["etypeid"] = Bill.GetValue<string>("etypeid");
            objPreEtype["efullname"] = Bill.GetValue<string>("efullname");
        }

        /// <summary>
        /// 最后经手人获取
        /// </summary>
        /// <param name="Bill"></param>
        protected virtual void GetPreEtype(IHashObject Bill)
        {
            // A new bill gets the last saved handler only when the setup's memorizeetype is 1 and
            // both the stored ID and name are non-empty; otherwise the setup default stays.
            IHashObject objRetailSetup = GetRetailSetup();
            if (objRetailSetup.GetValue<int>("memorizeetype") == 1
                && !string.IsNullOrEmpty(objPreEtype.GetValue<string>("etypeid")) && !string.IsNullOrEmpty(objPreEtype.GetValue<string>("efullname")))
            {
                Bill["etypeid"] = objPreEtype.GetValue<string>("etypeid");
                Bill["efullname"] = objPreEtype.GetValue<string>("efullname");
            }
        }
    }
}
