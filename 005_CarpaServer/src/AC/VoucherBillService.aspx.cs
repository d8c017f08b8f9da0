/*
 * Serves a voucher entry page. Initialize fills the page context with lookup lists, settings and
 * an initial bill. That bill is either an existing voucher loaded by id or a fresh one for the
 * current accounting period, carrying the next flow number. Web methods let the client recompute
 * flow numbers when the date or voucher group changes, look up accounts, summaries and currencies,
 * and rebuild the bill. Saving converts the posted hash with GetField, runs CheckBill and
 * CheckCashMoney, and only then calls BillSave in one transaction, which writes the header, lines,
 * assist items and cash-flow items in that order. Most helpers open their own DbHelper, while
 * BillSave's writes share the transactional one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.AC
{
    /// <summary>
    /// Per-request state is limited to the voucher group list in al. Every lookup and check opens
    /// and disposes its own DbHelper, so only the writes made through BillSave take part in the
    /// save transaction.
    /// </summary>
    [Galbenia.Web.Script.NeedLogin]
    public class VoucherBillService : PageService
    {
        #region 字段

        /// <summary>
        /// Backing store for VourcherGroup. Initialize sets it from GetVgidDataSource before
        /// FormDataSource runs, and the same list is exposed to the page as vgidDataSource.
        /// </summary>
        private IHashObjectList al = null;

        #endregion
        
        #region Override

        /// <summary>
        /// The order matters here: lookup lists and settings are placed in the context first, then
        /// FormDataSource builds the bill. Building the bill may throw when no accounting period
        /// covers the current date, because GetCurrPeriod and GetBillDate both raise in that case.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Stored as a plain context value; nothing else in this class reads it back.
            base.Context["MaxRowCount"] = 500;
            VourcherGroup = GetVgidDataSource();
            base.Context["vgidDataSource"] = VourcherGroup;
            base.Context["BalancetypeSource"] = GetBalanceType();
            base.Context["currency"] = GetAccountCurrency();
            // Reuses the currency list stored one line earlier instead of querying again, so the
            // two context entries come from the same query result.
            base.Context["moneytype"] = GetAccountCurrencyListItem(base.Context["currency"] as IHashObjectList);
            base.Context["config"] = ConfigParams();
            base.Context["PrintLimit"] = true;
            base.Context["nomodno"] = SysData.Acnomodno;
            // Defaults to null; InitialzeBillData replaces it only when an existing voucher is
            // opened with both queryconditions and orders in the page parameters.
            base.Context["orders"] = null;
            FormDataSource();
        }

        #endregion

        #region Private

        /// <summary>
        /// Always returns the same bill type. InitialzeBillData stores it as an integer in the
        /// bill's billtype key.
        /// </summary>
        private BillType GetBillType()
        {
            return BillType.VoucherBill_PassVch;
        }

        /// <summary>
        /// Converts the two summary-related system flags into 1/0 integers. For example, with
        /// Acsummary true and Acbfsummary false the result is {isexplain: 1, isinherit: 0}.
        /// </summary>
        private IHashObject ConfigParams()
        {
            IHashObject config = new HashObject();
            
            config["isexplain"] = SysData.Acsummary ? 1 : 0;   //显示摘要
            config["isinherit"] = SysData.Acbfsummary ? 1 : 0; //继承上一条摘要

            return config;
        }

        private IHashObjectList GetAccountCurrency()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return VoucherBillUtils.GetAccountCurrency(db);
            }
        }

        /// <summary>
        /// Builds a "cid=fullname(usercode)" list joined by commas, walking the rows from last to
        /// first, so the output is in reverse row order. For rows A (cid 1, code a) then B (cid 2,
        /// code b) the result is "2=B(b),1=A(a)". No comma is written after index 0, and an empty
        /// list yields "".
        /// </summary>
        private string GetAccountCurrencyListItem(IHashObjectList list)
        {
            string currlist = "";
            // Counts down from Count, so i - 1 is the current row and i - 1 > 0 means more rows
            // follow.
            for (int i = list.Count; i > 0; i--)
            {
                IHashObject row = list[i - 1];
                currlist += string.Format("{0}={1}({2})", row["cid"], row["fullname"], row["usercode"]);
                if (i - 1 > 0) currlist += ",";
            }

            return currlist;
        }

        #endregion

        #region Ajax Method

        /// <summary>
        /// 返回指定科目里设置的汇率和币种
        /// </summary>
        /// <param name="cid">科目指定的币种Id</param>
        [WebMethod]
        public IHashObject GetAccountRateAndSysrow(string cid)
        {
            // The connection is opened only for the lookup. Disposing it at the end of the using
            // block happens after VoucherBillUtils has produced the result.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return VoucherBillUtils.GetAccountRateAndSysrow(db, cid);
            }
        }

        /// <summary>
        /// 可以防止Ajax.Proxy从Server中丢弃掉。
        /// </summary>
        [WebMethod]
        public void getLoadedData()
        {
            // The method exists only to call this check; it returns nothing to the client.
            Base.BaseCheck.bCheck();
        }

        #endregion

        #region 初始化表头数据源

        /// <summary>
        /// 组装流量表头凭证数据源数据
        /// </summary>
        private void FormDataSource()
        {
            // Carries the voucher group, branch id and branch name passed in the page URL.
            // InitialzeBillData uses them for a new bill and falls back to defaults when they are
            // empty.
            IHashObject data = new HashObject();
            data["sourcevgid"] = PageParams.GetValue<string>("vgid");
            data["sourcestypeid"] = PageParams.GetValue<string>("stypeid");
            data["sourcesfullname"] = PageParams.GetValue<string>("sfullname");
            
            // Fills data in place, either from the stored voucher or with new-bill defaults,
            // depending on the page parameters.
            InitialzeBillData(ref data);

            this.Context["bill"] = data;
            // The flow number and voucher group as first shown are kept in the context separately
            // from the bill, which the client may change.
            this.Context["originalflowno"] = data.GetValue<string>("flowno");
            this.Context["originalvgid"] = data.GetValue<object>("vgid");            
        }

        /// <summary>
        /// 获取科目余额类型列表
        /// </summary>
        /// <returns></returns>
        private string GetBalanceType()
        {
            // Produces a "btid=fullname" list in reverse row order with the same loop as
            // GetAccountCurrencyListItem. Two rows (1, Cash) then (2, Cheque) give
            // "2=Cheque,1=Cash".
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = db.Select(
@"SELECT btid,usercode,fullname FROM AC_BALANCETYPE");

                string currlist = "";
                for (int i = list.Count; i > 0; i--)
                {
                    IHashObject row = list[i - 1];
                    currlist += string.Format("{0}={1}", row["btid"], row["fullname"]);
                    if (i - 1 > 0) currlist += ",";
                }

                return currlist;
            }
        }

        /// <summary>
        /// 获取凭证字数据源
        /// </summary>
        private IHashObjectList VourcherGroup { get => al; set => al = value; }
        /// <summary>
        /// Returns every row of the voucher group table with its isdefault flag. Both
        /// GetDefaultVGId and the page's vgid list rely on the vgid, fullname and isdefault
        /// columns.
        /// </summary>
        private IHashObjectList GetVgidDataSource()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT vgid,fullname,isdefault FROM AC_VOUCHER_GROUP";

                return db.Select(sql);
            }
        }

        /// <summary>
        /// 取凭证组默认Id，默认Id不存在时取顺序中的第一个凭证字Id 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetDefaultVGId(IHashObjectList list)
        {
            // Resolves the voucher group for a new bill. A null or empty list gives "-1". A single
            // row is returned whatever its isdefault value. Otherwise rows are scanned from last
            // to first, so when several rows have isdefault = 1 the one latest in the list wins.
            // For example, rows (3, 0), (5, 1), (7, 1) give "7", and a list with no flagged row
            // gives "-1".
            if (list == null || list.Count <= 0) return "-1";

            if (list.Count == 1) return list[0]["vgid"].ToString();

            for (int i = list.Count; i > 0; i--)
            {
                // isdefault is converted to short before comparing. Comparing the boxed database
                // value directly with (short)1 would fail whenever the column comes back as
                // another numeric type.
                if (Convert.ToInt16(list[i - 1]["isdefault"]).Equals((short)1))
                {
                    return list[i - 1]["vgid"].ToString();
                }
            }
            return "-1";
        }

        /// <summary>
        /// 初始化数据源基本数据
        /// </summary>
        /// <param name="iniData"></param>
        private void InitialzeBillData(ref IHashObject iniData)
        {
            // Shared by Initialize (through FormDataSource) and doRefresh. The edit branch is
            // chosen from PageParams and not from iniData, so a refresh on an edit page reloads
            // the stored voucher even if the posted bill differs.
            DateTime today = DateTime.Now;

            IHashObject currPeriod = GetCurrPeriod();

            iniData["servertime"] = today.ToString("yyyy-MM-dd");
            iniData["total"] = "0";
            // The period row is kept whole under voucherlist. The currperiod caption is then read
            // back from it, giving for example "2024年 第 3 期" for fyear 2024 and fperiod 3.
            iniData["voucherlist"] = currPeriod;
            iniData["currperiod"] = string.Format("{0}年 第 {1} 期", ((iniData["voucherlist"] as HashObject)["fyear"]).ToString(), ((iniData["voucherlist"] as HashObject)["fperiod"]).ToString());
            iniData["billtype"] = (int)this.GetBillType();
            // GetBillDate returns the hasperiod value followed by a yyyy-MM-dd date. The first
            // character is split off here and the rest becomes billdate below. The split expects
            // hasperiod to render as exactly one character.
            string ss = this.GetBillDate();
            iniData["hasperiod"] = ss.Substring(0, 1);
            
            if (PageParams.ContainsKey("billnumberid") || PageParams.ContainsKey("BillnumberId"))//编辑
            {
                // Loads the header and lines for the requested id. It throws when that voucher no
                // longer exists.
                GetVoucher(ref iniData);  // 获取单据信息
                if (PageParams.ContainsKey("queryconditions") && PageParams.ContainsKey("orders"))
                {
                    this.Context["orders"] = PageParams["orders"];
                }
            }
            else  //新增
            {
                //表头根据源凭证携带而来的相关信息初始化
                int sourcevgid = string.IsNullOrEmpty(iniData.GetValue<string>("sourcevgid"))
                    ? Convert.ToInt32(GetDefaultVGId(GetVgidDataSource())) : iniData.GetValue<int>("sourcevgid");
                string sourcestypeid = string.IsNullOrEmpty(iniData.GetValue<string>("sourcestypeid"))
                    ? UserInfo.StypeID : iniData.GetValue<string>("sourcestypeid");
                string sourcesfullname = string.IsNullOrEmpty(iniData.GetValue<string>("sourcesfullname"))
                    ? UserInfo.SFullName : iniData.GetValue<string>("sourcesfullname");

                iniData["billdate"] = ss.Substring(1);
                // -1 marks an unsaved bill. CheckBillStill skips bills below 1, and
                // CheckBillExists excludes this id when searching for duplicates.
                iniData["billnumberid"] = -1;
                iniData["vgid"] = sourcevgid;
                iniData["stypeid"] = sourcestypeid;

                int year = Convert.ToInt16((currPeriod as HashObject)["fyear"]);
                int period = Convert.ToInt16((currPeriod as HashObject)["fperiod"]);
                // The flow number is computed for the current period's year and period number, not
                // from the bill date.
                iniData["flowno"] = this.GetFlowNo(year, period, sourcevgid, sourcestypeid);//不依赖于初始值，也不可取最大值，而是取最小值
                iniData["maker"] = UserInfo.UserName;
                iniData["checkeid"] = UserInfo.UserID;
                iniData["sfullname"] = sourcesfullname;
                // New bills start unchecked, unposted, unprinted, with zero totals and voucher
                // type 0. These are the same keys GetVoucher fills from the stored row when
                // editing.
                iniData["ifcheck"] = "f";
                iniData["audited"] = "0";
                iniData["fchecked"] = "0";
                iniData["lendtotal"] = "0";
                iniData["loantotal"] = "0";
                iniData["printcount"] = "0";
                iniData["vouchertype"] = "0";
            }

            // The uppercase amount is derived from lendtotal: zero for a new bill, and the stored
            // debit total for an edited one.
            iniData["totalupper"] = MoneyConvertToUpper.ConvertUppercase(iniData.GetValue<decimal>("lendtotal", 0));
            // Runs last, so its integer values replace the string copies of the same two settings
            // that GetVoucher's header query added.
            GetSysData(ref iniData);
        }

        /// <summary>
        /// 取指定凭证数据
        /// </summary>
        /// <param name="iniData"></param>
        private void GetVoucher(ref IHashObject iniData)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Accepts either spelling of the key, checking the lower-case one first.
                string id = PageParams.GetValue<string>("billnumberid") ?? PageParams.GetValue<string>("BillnumberId");
                db.AddParameter("@billnumberid", id);

                // Header query: joins the branch name and the names of the tally, audit, maker and
                // recheck employees. sourcebill is filled only for VoucherType 3, from the linked
                // goods bill. cashmoneydata is 1 when any cash-flow items exist, else NULL.
                // GetField later treats that 1 as "keep the stored cash-flow rows".
                IHashObjectList list = db.Select(@"SELECT	av.BillNumberId,
		                                                    CAST(av.BillDate as VARCHAR) as BillDate,
		                                                    av.VgId,
		                                                    av.FlowNo,
		                                                    av.STypeId,
		                                                    s.FullName AS sfullname,
		                                                    av.AttachFileCount,
		                                                    av.FComment AS comment,
		                                                    av.FYear,
                                                            av.TallyId,--记账人
		                                                    av.AuditId,--审核人
		                                                    av.ETypeId,--制单人
		                                                    av.ReCheckId,--复核人
                                                            av.IfCheck,
                                                            av.Audited,
                                                            av.FChecked, -- -1作废
		                                                    et.FullName AS accounting,
		                                                    ea.FullName AS checker,
		                                                    ee.FullName AS maker,
		                                                    er.FullName AS review,
		                                                    av.FCreditTotal AS loantotal,
		                                                    av.FDebitTotal AS lendtotal,
                                                            av.VoucherType,
                                                            CASE WHEN av.VoucherType = 3
                                                                THEN    (SELECT TOP 1 n.BillName FROM BillName n INNER JOIN BillIndex b ON b.BillType = n.Billtype INNER JOIN Ac_GoodsBill_VoucherBill g ON g.GoodsBillId = b.BillNumberId WHERE g.VourchBillId = av.BillNumberId) 
                                                                ELSE    '' 
                                                            END AS sourcebill,
                                                            CASE WHEN EXISTS(SELECT TOP 1 nId FROM Ac_Voucher_Bill_CashMoneyItems c WHERE c.BillNumberId = av.BillNumberId) 
                                                                THEN    1 
                                                                ELSE    NULL 
                                                            END AS cashmoneydata,
                                                            (SELECT ISNULL(SUM(PrintCount),0) FROM PrintRecord WHERE BillNumberId=@billnumberid AND BillType=210) AS printcount,  --打印次数
                                                            ISNULL((SELECT SubValue FROM sysdata WHERE SubName='aceditsysvoucher'),'') AS aceditsysvoucher,  --是否允许修改业务凭证
                                                            ISNULL((SELECT SubValue FROM sysdata WHERE SubName='aceditothervoucher'),'') AS aceditothervoucher  --是否允许修改他人凭证
                                                    FROM	Ac_Voucher av 
		                                                    INNER JOIN SType s ON s.TypeId = av.STypeId
                                                            LEFT JOIN employee et ON et.typeId = av.TallyId
	                                                        LEFT JOIN employee ea ON ea.typeId = av.AuditId
	                                                        LEFT JOIN employee ee ON ee.typeId = av.ETypeId
	                                                        LEFT JOIN employee er ON er.typeId = av.ReCheckId
                                                    WHERE   av.BillNumberId = @billnumberid");
                // Throws instead of returning a partly filled bill when the id matches no voucher.
                if (list.Count == 0) throw new Exception("目标凭证不存在!");

                // Header columns are copied straight into iniData under their column names. Keys
                // already set by InitialzeBillData with the same name are overwritten.
                list[0].CopyTo(iniData);

                StringBuilder sb = new StringBuilder();
                // Detail query ordered by RowNo. A line with Cid <= 0 takes moneytype, basistype
                // and rate from the currency row with Sysrow = 1. balanceprice takes the foreign
                // debit amount when FAdc is 1 and the foreign credit amount otherwise. Zero
                // amounts are returned as null.
                sb.AppendLine(@"SELECT	av.Summary AS explain,
		                                    av.ATypeId,
						                        dbo.F_GetAccountPath(av.ATypeId,av.StypeId) as fullname,
		                                    ac.UserCode,
		                                    --ac.FullName,
                                            cu.Sysrow,
		                                    av.Cid,
                                            CASE WHEN av.Cid <=0 THEN (SELECT Cid FROM Ac_Currency WHERE Sysrow=1) ELSE av.Cid END AS moneytype,
                                            CASE WHEN av.Cid <=0 THEN (SELECT ISNULL(BasisType,0) FROM Ac_Currency WHERE Sysrow=1) ELSE cu.BasisType END AS basistype,
                                            CASE WHEN av.Cid <=0 THEN (SELECT Rate FROM Ac_Currency WHERE Sysrow=1) ELSE av.Rate END AS rate,
		                                    CASE WHEN av.FAdc=1   THEN FDebitTotalFor	 ELSE FCreditTotalFor END as balanceprice,
		                                    CASE WHEN av.FDebitTotal != 0 THEN av.FDebitTotal ELSE null END AS lendprice,
		                                    CASE WHEN av.FCreditTotal != 0 THEN av.FCreditTotal ELSE null END AS loanprice,
		                                    av.FSettleNo,
		                                    av.FSettleTypeID,
		                                    av.Comment,
		                                    av.STypeId,
		                                    av.Fdc,
		                                    av.FAdc,
                                            ac.FAcnt,
		                                    av.FCashFlowItem,
		                                    av.RowNo,
                                            av.ID,
		                                    ac.MainItems,
		                                    ac.AdditionItems,
		                                    ac.KeyId,
                                            ac.IsCash,
                                            ac.IsBank,
                                            ac.IsOther,
                                            ac.Typeid,
                                            ac.cid AS mcid,
                                            ac.mainitems AS mainitemsid,--主表项目id
					                        ac.additionitems AS additionitemsid, --附表项目id
					                        acm.fullname AS mainitemsname,--主表项目名称
					                        acmi.fullname AS additionitemsname,--附表项目名称
		                                    dbo.F_GetAc_Assist_CheckItems_Str(av.BillNumberId,av.RowNo) AS assist,
                                            null AS asslist,
                                            av.FSettleNo AS balancenum,
                                            av.FSettleTypeID AS balancetype,
                                            ab.UserCode,
                                            ab.FullName
                                    FROM	Ac_Voucher_Bill av
		                                    LEFT JOIN Ac_Account ac ON ac.TypeId = av.ATypeId AND ac.StypeId = av.STypeId
                                            LEFT JOIN Ac_Currency cu ON cu.CId = av.Cid
                                            LEFT JOIN Ac_BalanceType ab ON ab.btid = av.FSettleTypeID
                                            LEFT JOIN Ac_CashMoneyItems acm ON acm.typeid = ac.mainitems
					                        LEFT JOIN Ac_CashMoneyItems acmi ON acmi.typeid = ac.additionitems"
);
                sb.AppendLine("WHERE  av.billnumberid=@billnumberid ORDER BY av.RowNo");
                db.AddParameter("@billnumberid", id);

                IHashObjectList entitys = db.Select(sb.ToString());
                
                // For each line, two extra queries run: the chosen assist items keyed by the line
                // id, and the assist items allowed for the line's account via GetAssistItems. A
                // line with no stored assist rows gets an empty assistitem list.
                foreach (IHashObject row in entitys)
                {
                    db.AddParameter("@billnumberid", id);
                    // typeName codes 01 to 04 select the name table (SType, Department, employee,
                    // BType) and the displayfield and datafield names the client uses. Any other
                    // code yields nulls in those three columns.
                    row["assistitem"] = 
                        db.Select(string.Format(@"SELECT   a.TypeId,
                                                                            a.typeName AS usercode,
		                                                                    CASE a.typeName
		                                                                    WHEN '01' THEN (SELECT FullName FROM SType WHERE TypeId = a.TypeId)
		                                                                    WHEN '02' THEN (SELECT FullName FROM Department WHERE TypeId = a.TypeId)
		                                                                    WHEN '03' THEN (SELECT FullName FROM employee WHERE TypeId = a.TypeId)
		                                                                    WHEN '04' THEN (SELECT FullName FROM BType WHERE TypeId = a.TypeId)
		                                                                    END AS fullname,
                                                                            CASE a.typeName
		                                                                    WHEN '01' THEN 'sfullname'
		                                                                    WHEN '02' THEN 'dfullname'
		                                                                    WHEN '03' THEN 'efullname'
		                                                                    WHEN '04' THEN 'bfullname'
                                                                            END AS displayfield,
                                                                            CASE a.typeName
		                                                                    WHEN '01' THEN 'stypeid'
		                                                                    WHEN '02' THEN 'dtypeid'
		                                                                    WHEN '03' THEN 'etypeid'
		                                                                    WHEN '04' THEN 'btypeid'
                                                                            END AS datafield
                                                                    FROM    Ac_Voucher_Bill_Assist_CheckItems a
                                                                    WHERE   BillNumberId = @billnumberid AND vBId = {0}", row.GetValue<int>("id", 0)));

                    //辅助核算数据源
                    row["asslist"] = GetAssistItems(row);
                }
                // The detail list replaces any details key copied from the header row.
                iniData["details"] = entitys;
            }
        }

        /// <summary>
        /// 取用户是否有修改权限
        /// </summary>
        private void GetSysData(ref IHashObject iniData)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Each setting is read as an integer from sysdata. The keys end up on the bill for
                // both new and edited vouchers.
                iniData["aceditsysvoucher"] = db.ExecuteIntSQL("SELECT SubValue FROM sysdata WHERE SubName='aceditsysvoucher'");
                iniData["aceditothervoucher"] = db.ExecuteIntSQL("SELECT SubValue FROM sysdata WHERE SubName='aceditothervoucher'");
            }
        }

        /// <summary>
        /// 明细表行辅助核算的数据源
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IHashObjectList GetAssistItems(IHashObject row)
        {
            // Lists the distinct assist check items linked to the row's account within the row's
            // branch, matching on AscIds. The row must carry stypeid and typeid keys, which the
            // detail query supplies.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT distinct a.ascids,a.usercode,a.fullname FROM AC_ASSIST_CHECKITEMS a  ");
                strSql.Append(" INNER JOIN Ac_Account_Assist_CheckItems  i ON a.AscIds=i.Ascids ");
                strSql.Append(" WHERE i.STypeId=@stypeid AND i.ATypeId=@atypeid");

                db.AddParameter("@stypeid", row.GetValue<string>("stypeid"));
                db.AddParameter("@atypeid", row.GetValue<string>("typeid"));
                return db.Select(strSql.ToString());
            }
        }

        /// <summary>
        /// 取默认凭证日期
        /// </summary>
        /// <returns></returns>
        private string GetBillDate()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Takes the first row of the current-month period list and throws when the list is
                // empty.
                IHashObjectList list = VoucherBillUtils.GetCurrMonthPro(db);
                if (list.Count <= 0) throw new Exception("取不到当前日期的会计期间!请在运维平台->帐套管理->帐套设置->核算参数页面中，点击“会计期间设置”按钮设置会计期间。");

                DateTime tmpDate = DateTime.Now;
                // Clamps today's date into the period. Before fbegin gives fbegin, after fend
                // gives fend. For example, a period of 2024-03-01 to 2024-03-31 with today
                // 2024-04-05 yields 2024-03-31.
                if (System.DateTime.Now < Convert.ToDateTime(list[0]["fbegin"])) tmpDate = Convert.ToDateTime(list[0]["fbegin"]);
                if (System.DateTime.Now > Convert.ToDateTime(list[0]["fend"])) tmpDate = Convert.ToDateTime(list[0]["fend"]);
                return Convert.ToString(list[0]["hasperiod"]) + tmpDate.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 获取当前会计期间信息
        /// </summary>
        /// <returns></returns>
        private IHashObject GetCurrPeriod()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = VoucherBillUtils.GetCurrMonthPro(db);
                // Treats a null result as empty, so both cases end in the same exception.
                // Otherwise the first row is the current period.
                list = list?? new HashObjectList();
                if (list.Count <= 0) throw new Exception("取不到当前日期的会计期间!请在运维平台->帐套管理->帐套设置->核算参数页面中，点击“会计期间设置”按钮设置会计期间。");
                return list[0];
            }
        }

        /// <summary>
        /// 取每期最后一位凭证号
        /// </summary>
        /// <param name="data">会计期;会计年份</param>
        /// <returns></returns>
        [WebMethod]
        public int GetFlowNo(int year, int month, int vgid, string stypeid)
        {
            // Returns the flow number for a new voucher in the given year, period, voucher group
            // and branch. By default it is MAX(flowno) + 1, or 1 when there are none.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@year", year);
                db.AddParameter("@period", month);
                db.AddParameter("@vgid", vgid);
                db.AddParameter("@stypeid", stypeid);

                string sql = "SELECT ISNULL(MAX(flowno),0)+1 as lostnum FROM AC_VOUCHER " +
                             " WHERE FYear=@year AND FPeriod=@period AND VgId=@vgid AND STypeId=@stypeid ";

                // With Acvhflowno on, the smallest missing number is used instead. For flow
                // numbers 1, 2 and 4 (count 3), FlowNo 2 is the lowest whose successor is absent
                // and is ≤ 3, so the result is 3. For 1, 2 and 3 the result is 4. For 2 and 3 no
                // row qualifies, and ISNULL gives 1.
                if (SysData.Acvhflowno)
                    sql = @"DECLARE @intRowCount int
		                    SELECT @intRowCount = COUNT(FlowNo) FROM AC_VOUCHER WHERE FYear=@year AND FPeriod=@period AND VgId=@vgid AND STypeId=@stypeid
		                    SELECT ISNULL(MIN(FlowNo+1),1) AS lostnum FROM AC_VOUCHER WHERE (NOT((flowno+1)IN(SELECT flowno from AC_VOUCHER WHERE FYear=@year AND FPeriod=@period AND VgId=@vgid AND STypeId=@stypeid))) AND FYear=@year AND FPeriod=@period AND VgId=@vgid AND STypeId=@stypeid and FlowNo <= @intRowCount";

                return db.ExecuteIntSQL(sql);
            }
        }

        /// <summary>
        /// 指定日期获取会计期间
        /// </summary>
        /// <param name="today">指定日期</param>
        /// <param name="vgid">凭证字Id</param>
        /// <param name="stypeid">操作员Id</param>
        /// <returns></returns>
        [WebMethod]
        public int ChangeVgId(DateTime today, int vgid, string stypeid, bool isvgidnochange)
        {
            // The period row is copied into a new object, so callers never modify the row returned
            // by GetCurrPeriod.
            IHashObject currbill = new HashObject();
            GetCurrPeriod().CopyTo(currbill);

            int year = Convert.ToInt16(currbill["fyear"]);
            int period = Convert.ToInt16(currbill["fperiod"]);

            // Both comparisons are strict. A date inside the current period, with isvgidnochange
            // true, returns -1 so the client keeps its number. A date equal to fbegin or fend
            // falls through and gets a recomputed number.
            if (today > Convert.ToDateTime(currbill["fbegin"]) && today < Convert.ToDateTime(currbill["fend"])
                && isvgidnochange)
            {
                return -1;
            }

            // From here the calendar year and month of the chosen date serve as the fiscal year
            // and period passed to GetFlowNo.
            year = today.Year;
            period = today.Month;

            return GetFlowNo(year, period, vgid, stypeid);
        }

        /// <summary>
        /// 指定日期获取凭证流水号
        /// </summary>
        /// <param name="today">指定日期</param>
        /// <param name="vgid">凭证字Id</param>
        /// <param name="stypeid">操作员Id</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject ChangeBillData(DateTime today, int vgid, string stypeid)
        {
            // Returns the current period fields. A flowno key is added only when the chosen date
            // is after the period end, computed from that date's calendar year and month. For
            // earlier dates the result carries no flowno.
            IHashObject currbill = new HashObject();
            GetCurrPeriod().CopyTo(currbill);
            int year = Convert.ToInt16(currbill["fyear"]);
            int period = Convert.ToInt16(currbill["fperiod"]);

            if (today > Convert.ToDateTime(currbill["fend"]))
            {
                year = today.Year;
                period = today.Month;
                currbill["flowno"] = GetFlowNo(year, period, vgid, stypeid);
            }

            return currbill;
        }

        /// <summary>
        /// 保存前刷新凭证
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObject Refresh(IHashObject bill)
        {
            // A bill posted with a querychange key gets null and no rebuild.
            if (bill.ContainsKey("querychange"))
                return null;
            return doRefresh(bill);
        }

        private IHashObject doRefresh(IHashObject bill)
        {
            // Mirrors FormDataSource but takes the source values from the posted bill, so the
            // rebuilt bill keeps the client's voucher group and branch.
            IHashObject data = new HashObject();
            data["sourcevgid"] = bill.GetValue<string>("vgid");
            data["sourcestypeid"] = bill.GetValue<string>("stypeid");
            data["sourcesfullname"] = bill.GetValue<string>("sfullname");

            InitialzeBillData(ref data);

            return data;
        }

        /// <summary>
        /// 指定常用科目时，判断科目是否唯一，并且取辅助核算数据
        /// </summary>
        /// <param name="data">科目Id;操作员Id</param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // identity stays "*" unless VoucherBillUtils finds exactly one matching account. In
            // that case it becomes "", the account fields are copied in, and asslist gets that
            // account's assist items. A null result is treated as no match.
            IHashObject retData = new HashObject();
            retData["identity"] = "*";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = VoucherBillUtils.GetAccountIdentity(db, data);
                list = list ?? new HashObjectList();
                if (list.Count == 1)
                {
                    retData["identity"] = "";
                    list[0].CopyTo(retData);
                    IHashObject param = new HashObject();
                    param["stypeid"] = data.GetValue<string>("stypeid");
                    param["typeid"] = retData.GetValue<string>("typeid");
                    retData["asslist"] = VoucherBillUtils.GetAssistItems(db, param);
                    return retData;
                }
                //有多个相同的科目
                return retData;
            }
        }

        /// <summary>
        /// 模糊查询摘要、备注
        /// </summary>
        /// <param name="ntype">查询类型:exp，com</param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            int ncount = 0;
            string fid = "";
            string fcontent = "";

            // ntype "com" searches the comment table. Any other value, including null, searches
            // the summary table.
            string sqlstr = "SELECT * FROM OftenExplain";

            if (ntype == "com")
            {
                sqlstr = "SELECT * FROM OftenComment";
            }

            sqlstr += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Both the UserCode and Content conditions use the same parameter, built by
                // GetDoubleLikeStr from the filter text.
                db.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));

                DataTable dt = db.ExecuteSQL(sqlstr);

                // The result is [count, id, content]. Count is 1 with the single row's id and
                // content, 0 when nothing matched, and 2 for any larger number of rows, with id
                // and content left blank.
                if (dt.Rows.Count == 1)
                {
                    ncount = 1;
                    fid = dt.Rows[0]["id"].ToString();
                    fcontent = dt.Rows[0]["content"].ToString();
                }
                else if (dt.Rows.Count == 0)
                {
                    ncount = 0;
                    fid = "";
                    fcontent = "";
                }
                else
                {
                    ncount = 2;
                    fid = "";
                    fcontent = "";
                }
            }
            return new object[] { ncount, fid, fcontent };
        }

        /// <summary>
        /// 草稿装载凭证数据取数
        /// </summary>
        /// <param name="inidata">返回传后台参数</param>
        /// <param name="data">传入后台参数</param>
        private void LoadDraftData(ref IHashObject inidata, IHashObject data)
        {
            // Picks the default audit template for the bill type. The template supplies vgid and
            // AtId, and the group's name comes through the join.
            int billtype = data.GetValue<int>("billtype");
            string vchsourcesql = string.Format(@"SELECT a.vgid,a.AtId,b.FullName FROM dbo.Ac_Auditing_Template a INNER JOIN dbo.Ac_Voucher_Group b ON a.VgId = b.VgId WHERE a.BillType = {0} AND a.IsDefault = 1", billtype);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataRow rowvouichsource = db.ExecuteFirstRowSQL(vchsourcesql);
                // The first row's values are read directly. A missing default template leaves
                // nothing to read.
                inidata["vgid"] = rowvouichsource["vgid"];
                inidata["fullname"] = rowvouichsource["fullname"];
                inidata["stypeid"] = data.GetValue<string>("stypeid");
                inidata["sfullname"] = data.GetValue<string>("stype_fullname");

                // The template id from the first query feeds the procedure that produces the
                // draft's detail rows.
                db.AddParameter("@OperatorId", UserInfo.UserID);       //操作员ID
                db.AddParameter("@BillNumberId", data["billnumberid"]);
                db.AddParameter("@Atdid", rowvouichsource["atid"]);    //凭证模板Id
                db.AddParameter("@Stypeid", data["stypeid"]);          //分支机构Id

                try
                {
                    inidata["details"] = db.ProcedureSelect("Web_BillCreateVoucher");
                }
                catch (Exception)
                {
                    // A failing procedure call is reported with a fixed message instead of the
                    // original exception.
                    AppUtils.CheckError(true, "单据生成凭证失败！");
                }
            }
        }

        /// <summary>
        /// 打印时查询信息
        /// </summary>
        /// <param name="param"> </param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryBaseInfo(HashObject param)

        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {                
                // The connection is disposed once the shared BillUtils query returns.
                return Vch.BillUtils.QueryBaseInfo(db, param);
            }
        }

        /// <summary>
        /// 根据条件查询凭证
        /// </summary>
        /// <param name="param"></param>
        [WebMethod]
        public IHashObjectList QueryVouchersByConditions(HashObject param)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                //查询条件
                db.AddParameter("@stypeid", param.GetValue<string>("stypeid"));
                db.AddParameter("@dateChoose", param.GetValue<string>("dateChoose"));
                db.AddParameter("@startfperiod", param.GetValue<string>("startfperiod"));
                db.AddParameter("@endfperiod", param.GetValue<string>("endfperiod"));
                db.AddParameter("@startbilldate", param.GetValue<string>("startbilldate"));
                db.AddParameter("@endbilldate", param.GetValue<string>("endbilldate"));
                db.AddParameter("@atypeid", param.GetValue<string>("atypeid"));
                db.AddParameter("@cid", param.GetValue<string>("cid"));
                db.AddParameter("@summary", param.GetValue<string>("summary"));
                db.AddParameter("@vgid", param.GetValue<string>("vgid"));
                db.AddParameter("@startfserialnum", param.GetValue<string>("startfserialnum"));
                db.AddParameter("@endfserialnum", param.GetValue<string>("endfserialnum"));
                db.AddParameter("@yfdc", param.GetValue<string>("yfdc"));
                db.AddParameter("@ystarttotal", param.GetValue<string>("ystarttotal"));
                db.AddParameter("@yrealtionship", param.GetValue<string>("yrealtionship"));
                db.AddParameter("@yendtotal", param.GetValue<string>("yendtotal"));
                db.AddParameter("@bfdc", param.GetValue<string>("bfdc"));
                db.AddParameter("@bstarttotal", param.GetValue<string>("bstarttotal"));
                db.AddParameter("@brealtionship", param.GetValue<string>("brealtionship"));
                db.AddParameter("@bendtotal", param.GetValue<string>("bendtotal"));

                db.AddParameter("@etypeid", param.GetValue<string>("etypeid"));
                db.AddParameter("@auditid", param.GetValue<string>("auditid"));
                db.AddParameter("@recheckid", param.GetValue<string>("recheckid"));
                db.AddParameter("@tallyid", param.GetValue<string>("tallyid"));
                db.AddParameter("@fchecked", param.GetValue<string>("fchecked"));
                db.AddParameter("@audited", param.GetValue<string>("audited"));
                db.AddParameter("@operatorid", param.GetValue<string>("operatorid"));
                db.AddParameter("@stypeid1", param.GetValue<string>("stypeid1"));
                db.AddParameter("@dtypeid", param.GetValue<string>("dtypeid"));
                db.AddParameter("@staftypeid", param.GetValue<string>("staftypeid"));
                db.AddParameter("@companytypeid", param.GetValue<string>("companytypeid"));


                return db.ProcedureSelect("Web_AcVoucherBillnumberIdQuery");


            };
        }







        /// <summary>
        /// 保存后取关联凭证的对应的业务单据ID
        /// </summary>
        /// <param name="nbillids"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetGoodsBillID(string nbillids)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Only the first id of a comma-separated list is used. "51,52" looks up goods
                // bills linked to voucher 51.
                db.AddParameter("@vourchbillid", nbillids.Split(',')[0]);
                return db.Select(@"SELECT GoodsBillId,VourchBillId 
                                                FROM   Ac_GoodsBill_VoucherBill
                                                WHERE VourchBillId=@vourchbillid");
            }
        }

        #endregion

        #region Save


        /// <summary>
        /// 保存前检查凭证数据
        /// </summary>
        /// <param name="bill"></param>
        [WebMethod]
        public IHashObject Save(IHashObject bill)
        {
            // Runs before the posted bill is parsed and before any check that opens a connection.
            Vch.PassVch_Helper.CheckValidateAccount();
            //先依次执行下面的业务逻辑类，最后检查
            VoucherMasterField billClass = GetField(bill);

            int billnumberid;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Validation runs before the transaction starts, and each check uses its own
                // connection. A duplicate flow number returns the repeat object, including
                // newflowno and vgidname, to the client without writing anything.
                IHashObject msgObj = CheckBill(billClass);
                // Runs after CheckBill and may set billClass.CashMoney to null. This decides which
                // branch CashMoneySave takes.
                this.CheckCashMoney(bill, billClass);
                //有相同编号的单据存在
                if (msgObj.ContainsKey("repeat")) return msgObj;

                // Every write in BillSave goes through this db, so a failure in any step rolls
                // back the header, lines and links together.
                db.BeginTransaction();
                
                try
                {
                    //保存
                    billnumberid = BillSave(billClass, db);
                    if (db.HasBegunTransaction) db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (db.HasBegunTransaction) db.RollbackTransaction();
                    // The exception's message is passed to the client through CheckError after
                    // rollback.
                    AppUtils.CheckError(true, ex.Message);
                    return new HashObject();
                }
            }
            
            // After a successful save, the next free flow number for the current period is
            // returned so the client can start the next voucher. msg carries any date adjustment
            // made in CheckVoucherDate.
            IHashObject currperiod = GetCurrPeriod();
            int year = Convert.ToInt16((currperiod as HashObject)["fyear"]);
            int period = Convert.ToInt16((currperiod as HashObject)["fperiod"]);

            IHashObject data = new HashObject(new string[] { "flowno", "billnumberid" },
                new Object[] { GetFlowNo(year, period, Convert.ToInt32(billClass.VGId), billClass.Stypeid), billnumberid});
            data["msg"] = billClass.msg;
            return data;
        }

        [WebMethod]
        public IHashObject SaveRefresh(IHashObject bill, IHashObject refreshbill)
        {
            // Same validation and transactional save as Save. Afterwards it returns a rebuilt bill
            // from doRefresh(refreshbill) instead of the next flow number.
            Vch.PassVch_Helper.CheckValidateAccount();
            int billnumberid;
            VoucherMasterField billClass = GetField(bill);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObject msgObj = CheckBill(billClass);
                this.CheckCashMoney(bill, billClass);
                //有相同编号的单据存在
                if (msgObj.ContainsKey("repeat")) return msgObj;
                
               db.BeginTransaction();

                try
                {
                    billnumberid = BillSave(billClass, db);
                    if (db.HasBegunTransaction) db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (db.HasBegunTransaction) db.RollbackTransaction();
                    AppUtils.CheckError(true, ex.Message);
                    return new HashObject();
                }
            }           

            return doRefresh(refreshbill); 
        }

        /// <summary>
        /// 取保存单据数据类
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private VoucherMasterField GetField(IHashObject bill)
        {
            // Maps the posted hash onto VoucherMasterField. Each detail line is then mapped to
            // VoucherDetailField, and its assist item and assist list arrays are converted when
            // the keys exist.
            VoucherMasterField billClass = new VoucherMasterField();
            billClass.FromHash(bill);

            // fentryCount is the number of posted detail rows and is saved with the header.
            billClass.fentryCount = ((object[])bill["details"]).Length;

            object[] value = bill.GetValue<object[]>("details");
            if (value == null) return billClass;

            IList<VoucherDetailField> billdetails = new List<VoucherDetailField>();
            foreach (IHashObject item in value)
            {
                VoucherDetailField trayItem = new VoucherDetailField();
                trayItem.FromHash(item);
                
                trayItem.AssistItem = item.ContainsKey("assistitem") ? trayItem.ConvertToPropertItem<AssisttItemField>(item.GetValue<object[]>("assistitem")) : null;
                trayItem.AssistList = item.ContainsKey("asslist") ? trayItem.ConvertToPropertItem<AssisttListField>(item.GetValue<object[]>("asslist")) : null;
                
                trayItem.facnt = item.GetValue<int>("facnt", 0);
                // Each line inherits the header's branch and bill date. BillDetailsSave passes
                // these per-line values to the line procedure.
                trayItem.stypeid = billClass.Stypeid;
                trayItem.billdate = billClass.Billdate;

                billdetails.Add(trayItem);
            }
            billClass.Details = billdetails;

            // cashmoneydata has three forms. Null gives no list. The value 1, which GetVoucher
            // sets when stored cash-flow rows exist, also gives no list. Any other value is read
            // as an array of entries. A null list later tells CashMoneySave to re-point the stored
            // rows to the new id.
            object[] cashvalue = bill.GetValue<object>("cashmoneydata") == null ? null : bill.GetValue<object>("cashmoneydata", 1).Equals(1) ? null : bill.GetValue<object[]>("cashmoneydata");

            IList<CashMoneyField> cashMoney;
            if (cashvalue != null)
            {
                cashMoney = new List<CashMoneyField>();
                foreach (IHashObject item in cashvalue)
                {
                    CashMoneyField cashItem = new CashMoneyField();
                    cashItem.FromHash(item);
                    cashMoney.Add(cashItem);
                }
                billClass.CashMoney = cashMoney;
            }
            else billClass.CashMoney = null;

            return billClass;
        }

        /// <summary>
        ///  保存检查
        /// </summary>
        /// <returns>存在重复凭证号时返回重复信息，否则返回空对象</returns>
        private IHashObject CheckBill(VoucherMasterField bill)
        {
            //企业有没有打开帐
            CheckValidateAccount(bill.Stypeid);
            //数据是否仍存在
            CheckBillStill(bill.billnumberid);
            //判断凭证字是否重复
            IHashObject checkResult = CheckBillExists(bill);
            if (checkResult.ContainsKey("repeat")) 
                return checkResult;
            //基本单据表检查
            CheckBillIndex(bill);
            //基本单据表明细数据检查
            CheckBillDetails(bill);

            return new HashObject();
        }

        /// <summary>
        /// 检查是否打开帐
        /// </summary>
        /// <param name="stypeid">分支机构Id</param>
        private void CheckValidateAccount(string stypeid)
        {
            // Passes only when the branch has a config row with ConfigNo 1 and Value 1. Otherwise
            // the save is refused with the not-opened message.
            string sqlstr =
                @"SELECT	TOP 1 1 FROM	SType_UserConfig WHERE	ConfigNo = 1 AND Value = 1 AND STypeID=@stypeid";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", stypeid);
                DataRow row = db.ExecuteFirstRowSQL(sqlstr);

                AppUtils.CheckError(row == null, "系统未开账，不能保存！");
            }
        }

        /// <summary>
        /// 保存检查：判断单据是否仍存在
        /// </summary>
        /// <param name="billnumberid"></param>
        private void CheckBillStill(int billnumberid)
        {
            // Ids below 1 are unsaved bills and need no existence check.
            if (billnumberid < 1)
                return;
            
            string sqlstr =
                string.Format(@"SELECT TOP 1 1 FROM dbo.Ac_Voucher WHERE BillNumberId = {0}", billnumberid);

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // ExecuteIntSQL must return exactly 1, the value the TOP 1 query gives when the
                // voucher row is there.
                AppUtils.CheckError(db.ExecuteIntSQL(sqlstr) != 1, "凭证不存在，修改失败，请确认！");
            }
        }

        /// <summary>
        /// 保存检查：判断凭证字是否重复
        /// </summary>
        /// <param name="bill"></param>
        private IHashObject CheckBillExists(VoucherMasterField bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObject currPeriod = GetCurrPeriod();

                StringBuilder strabd = new StringBuilder();
                // The period is derived from the bill date on the server, and the search excludes
                // the bill's own id. A new bill with id -1 or 0 therefore matches any voucher with
                // the same flow number, period, branch and group.
                strabd.Append(@"DECLARE @fyear INT,@fperiod INT ");
                strabd.Append(@"SELECT @fyear = FYear,@fperiod = FPeriod FROM dbo.Ac_Period WHERE @billdate >= FBegin AND @billdate <= FEnd ");
                strabd.AppendFormat(
                    @"SELECT * FROM dbo.Ac_Voucher WHERE FlowNo = @flowno AND FYear = @fyear AND FPeriod =@fperiod AND STypeId = @stypeid AND VgId = @vgid AND BillNumberId <> {0}",
                    bill.billnumberid);

                string exsql = strabd.ToString();

                db.AddParameter("@billdate", bill.Billdate);
                db.AddParameter("@flowno", bill.FlowNo);
                db.AddParameter("@stypeid", bill.Stypeid);
                db.AddParameter("@vgid", bill.VGId);
                DataRow currow = db.ExecuteFirstRowSQL(exsql);

                IHashObject resultObj = new HashObject();
                if (currow != null)
                {
                    resultObj["flowno"] = bill.FlowNo;
                    resultObj["repeat"] = 1;

                    //调整会计期间
                    int checkMonth = string.IsNullOrEmpty(bill.ids) ? currPeriod.GetValue<int>("fperiod") : db.ExecuteIntSQL("SELECT SubValue FROM sysdata WHERE SubName = 'period'");
                    // The replacement number uses the current period's fiscal year with the period
                    // of the conflicting voucher. For example, a clash in period 4 of the current
                    // year gets the next number for period 4.
                    int newFlowNo = GetFlowNo(currPeriod.GetValue<int>("fyear")/*取当前会计年份*/, Convert.ToInt32(currow["fperiod"]), Convert.ToInt32(bill.VGId), bill.Stypeid);
                    // Refuses to propose a number above 9999999.
                    AppUtils.CheckError(newFlowNo > 9999999, "本期凭证号已超过最大值，请联系开发人员。");
                    db.AddParameter("@vgid", bill.VGId);
                    resultObj["vgidname"] = db.ExecuteSingleRowSQL(@"SELECT FullName FROM dbo.Ac_Voucher_Group WHERE VgId = @vgid")["fullname"];
                    resultObj["newflowno"] = newFlowNo;
                }
                return resultObj;
            }
        }
        
        /// <summary>
        /// 保存检查：单据表检查
        /// </summary>
        /// <param name="bill"></param>
        private void CheckBillIndex(VoucherMasterField bill)
        {
            // Debit and credit totals from the header must be equal.
            AppUtils.CheckError(bill.LendTotal != bill.LoanTotal, "凭证借贷不平衡！");
            //判断当前期间是否存在
            CheckVoucherDate(bill);
            // CheckVoucherDate reports through bill.msg. "error" means no current period row was
            // found, and any other non-empty text is the current period's start date.
            AppUtils.CheckError(bill.msg == "error", "系统不存在当前期间，无法保存！");
            AppUtils.CheckError(!string.IsNullOrEmpty(bill.msg), "凭证日期小于当前会计期间起始日期[{0}]，请修改凭证日期！", bill.msg);
            //查看是否被过账、已审核、删除
            if (bill.billnumberid > 0)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    string sqlstr =
                        string.Format(@"SELECT Audited,FChecked,ReCheckId FROM dbo.Ac_Voucher WHERE BillNumberId = {0}", bill.billnumberid);

                    DataRow dr = db.ExecuteFirstRowSQL(sqlstr);

                    AppUtils.CheckError(Convert.ToInt32(dr["Audited"]) == 1, "凭证已过账，无法修改！");
                    AppUtils.CheckError(Convert.ToInt32(dr["FChecked"]) == 1, "凭证已审核，无法修改！");
                    AppUtils.CheckError(Convert.ToInt32(dr["FChecked"]) == -1, "凭证已作废，无法修改！");
                    AppUtils.CheckError(!string.IsNullOrEmpty(Convert.ToString(dr["ReCheckId"])), "凭证已复核，无法修改！");    
                } 
            }

            CheckSTypeLimit(bill);
        }

        /// <summary>
        /// 判断是否有此分支机构权限
        /// </summary>
        /// <param name="bill"></param>
        private void CheckSTypeLimit(VoucherMasterField bill)
        {
            StringBuilder sb = new StringBuilder();

            // Returns 0 only for users whose login row has the MangerSTypeID value tested here and
            // whose managed branch list lacks the bill's branch. Every other user gets 1. The user
            // id literal in the next check skips the query.
            sb.Append("IF EXISTS(SELECT TOP 1 1 FROM dbo.loginuser WHERE etypeid = @userid AND MangerSTypeID = -99999) ");
            sb.Append(" IF EXISTS(SELECT TOP 1 1 FROM F_GetAllManagerBaseTypeId('',11,@userid) WHERE typeid =@stypeid  )");
            sb.Append(" SELECT 1 ");
            sb.Append("ELSE ");
            sb.Append(" SELECT 0 ");
            sb.Append("ELSE ");
            sb.Append(" SELECT 1 ");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {               
                db.AddParameter("@userid", UserInfo.UserID);
                db.AddParameter("@stypeid", bill.Stypeid);
                AppUtils.CheckError(UserInfo.UserID != "00001" && db.ExecuteIntSQL(sb.ToString()) == 0, "当前操作员不具有此分支机构权限，无法保存！");
            }
        }

        private void CheckVoucherDate(VoucherMasterField bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The end of the period with the highest FPeriod is the latest date allowed. A
                // bill date after it is rejected.
                string runsql =
                    @"SELECT TOP 1 FEnd FROM dbo.Ac_Period ORDER BY FPeriod DESC ";

                DataRow date = db.ExecuteFirstRowSQL(runsql);

                AppUtils.CheckError(DateTime.Compare(Convert.ToDateTime(bill.Billdate), Convert.ToDateTime(date["fend"])) > 0, "凭证日期超出当前年度，请重新选择！");

                StringBuilder strabd = new StringBuilder();
                strabd.Append(@"SELECT FYear,FPeriod FROM dbo.Ac_Period WHERE @billdate >= FBegin AND @billdate <= FEnd ");

                //根据选择日期检测当天所属期间
                db.AddParameter("@billdate", bill.Billdate);
                // currow is the period containing the bill date, and topow is the period named by
                // the FPeriod setting in sysdata.
                DataRow currow = db.ExecuteSingleRowSQL(strabd.ToString());

                strabd.Remove(0, strabd.Length);
                strabd.Append(@"SELECT FBegin,FPeriod FROM Ac_Period a INNER JOIN dbo.sysdata b ON a.FPeriod = b.SubValue ");
                strabd.Append("WHERE SubName = 'FPeriod' ");

                //取当前会计月开始日期
                DataRow topow = db.ExecuteFirstRowSQL(strabd.ToString());
                bill.msg = "";
                if (topow == null)
                {
                    bill.msg = "error";
                    return;
                }
                // A bill date in an earlier period than the current one sets msg to the current
                // period's start date and moves Billdate to that start. For example, with the
                // current period at 5 and a bill dated in period 3, the date becomes the first day
                // of period 5.
                if (Convert.ToInt32(currow["FPeriod"]) < Convert.ToInt32(topow["FPeriod"]))
                {
                    bill.msg = Convert.ToDateTime(topow["FBegin"]).ToShortDateString();
                    bill.Billdate = Convert.ToString(topow["FBegin"]);
                }
            }
        }

        /// <summary>
        /// 保存检查：检查凭证字
        /// </summary>
        /// <param name="bill"></param>
        private void CheckVoucherRule(VoucherMasterField bill)
        {
            // The group's multi-debit, multi-credit limit is checked first. The group's
            // per-account rules are checked after it.
            AppUtils.CheckError(CheckVoucherGroupConfig(bill), "此凭证字规则限制多借多贷！");

            string sqlstr =
                @"SELECT ATypeId,IsDebit,IsCredit,IsDebitOrCredit,IsNoDebit,IsNoCredit,IsNoDebitAndCredit,b.UserCode,b.FullName FROM Ac_Voucher_Group_Detail a INNER JOIN dbo.Ac_Account b ON a.ATypeId=b.TypeId  WHERE vgid = @vgid";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@vgid", bill.VGId);
                DataTable dt = db.ExecuteSQL(sqlstr);
                foreach (DataRow row in dt.Rows)
                {
                    // Columns 1 to 6 of the query are the six rule flags (IsDebit through
                    // IsNoDebitAndCredit), since column 0 is ATypeId. Each flag set to 1 becomes a
                    // CheckRow call with rule number i.
                    for (int i = 1; i <= 6; i++)
                    {
                        if (Convert.ToInt32(row[i]) == 1)
                        {
                            CheckRow(bill, i, row["atypeid"].ToString(), row["usercode"].ToString(), row["fullname"].ToString());
                        }
                    }
                }
            }
        }

        private bool CheckVoucherGroupConfig(VoucherMasterField bill)
        {
            // Returns true, meaning a violation, only when the group's IsMulVourchLimit is 1 and
            // the bill has at least two positive debit lines and two positive credit lines. Two
            // debits with one credit pass.
            int alowcsetting = 0;

            string sqlstr =
                @"SELECT IsMulVourchLimit FROM dbo.Ac_Voucher_Group WHERE vgid = @vgid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@vgid", bill.VGId);
                alowcsetting = db.ExecuteIntSQL(sqlstr);
            }

            int lendcount = 0;
            int loancount = 0;
            for (int i = 0; i < bill.Details.Count; i++)
            {
                if (bill.Details[i].Lendprice > 0) lendcount++;
                if (bill.Details[i].Loanprice > 0) loancount++;
            }

            if (alowcsetting == 1 && lendcount >= 2 && loancount >= 2) return true;

            return false;
        }

        /// <summary>
        /// 检查凭证字表中的科目是否满足凭证字规则
        /// </summary>
        /// <param name="rule">凭证规则</param>
        /// <param name="atypeid">科目Id</param>
        private void CheckRow(VoucherMasterField bill, int rule, string atypeid, string usercode, string fullname)
        {
            // Rules 1 to 3 need some line to satisfy them, so the loop stops at the first success.
            // Rules 4 to 6 must hold on every line, so it stops at the first failure. With no
            // lines, ischeck stays false and every rule fails.
            IList<VoucherDetailField> details = bill.Details;

            bool ischeck = false;
            for (int i = 0; i < details.Count; i++)
            {
                VoucherDetailField field = details[i];
                switch (rule)
                {
                    case 1: //借方必有
                        ischeck = CheckField(field, atypeid, 1, 1);
                        break;
                    case 2://贷方必有
                        ischeck = CheckField(field, atypeid, -1, 1);
                        break;
                    case 3://借方或贷方
                        ischeck = CheckField(field, atypeid, 1, 1) || CheckField(field, atypeid, -1, 1);
                        break;
                    case 4://借方必无
                        ischeck = CheckField(field, atypeid, 1, 2);
                        break;
                    case 5://贷方必无
                        ischeck = CheckField(field, atypeid, -1, 2);
                        break;
                    case 6://借方和贷方
                        ischeck = CheckField(field, atypeid, 1, 2) && CheckField(field, atypeid, -1, 2);
                        break;
                    default:
                        break;
                }

                // After the loop, ischeck holds the result for the line where it stopped, or for
                // the last line. That single value decides the error below.
                if ((ischeck && rule <= 3) || (!ischeck && rule >= 4)) break;
            }


            IDictionary ht = new Dictionary<int, string>();
            ht.Add(1, "借方必有");
            ht.Add(2, "贷方必有");
            ht.Add(3, "借方或贷方必有");
            ht.Add(4, "借方必无");
            ht.Add(5, "贷方必无");
            ht.Add(6, "借方或贷方必无");
            AppUtils.CheckError(!ischeck, string.Format("违反凭证字规则：\n{0}科目：{1} {2}", ht[rule], usercode, fullname));
        }

        private bool CheckField(VoucherDetailField row, string atypeid, int field, int flag)
        {
            // field 1 reads the debit amount and any other value reads the credit amount. flag 1
            // asks "does this line use the account on that side with a positive amount". flag 2
            // asks the opposite. Any other flag is false.
            decimal val = field == 1 ? row.Lendprice : row.Loanprice;

            if (flag == 1)
            {
                if (val > 0)
                {
                    if (row.Typeid == atypeid)
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (flag == 2)
            {
                if (val > 0)
                {
                    if (row.Typeid == atypeid)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 判断科目是否存在
        /// </summary>
        /// <param name="bill"></param>
        private void CheckBillDetails(VoucherMasterField bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IList<VoucherDetailField> details = bill.Details;

                // The first line always needs a summary. The acsummary setting extends this
                // requirement to every line.
                bool blnchecksummary = CheckSummaryConfig();
                AppUtils.CheckError(string.IsNullOrEmpty(details[0].Explain), "分录第一行未填写摘要！");

                // The first pass only checks that every line's account exists for the bill's
                // branch. The message prefix is added only when AppUtils.productName equals the
                // literal tested here.
                for (int i = 0; i < details.Count; i++)
                {
                    string acSql = @"SELECT * FROM dbo.Ac_Account WHERE StypeId = @stypeid AND TypeId = @typeid";

                    db.AddParameter("@stypeid", bill.Stypeid);
                    db.AddParameter("@typeid", details[i].Typeid);
                    DataTable dt = db.ExecuteSQL(acSql);

                    AppUtils.CheckError(dt.Rows.Count == 0, "{0}不存在科目：{1} {2}", AppUtils.productName == "A8" ? "此分支机构" : "", details[i].usercode, details[i].fullname);
                }

                for (int i = 0; i < details.Count; i++)
                {
                    if (blnchecksummary)
                    {
                        AppUtils.CheckError(string.IsNullOrEmpty(details[i].Explain), "每条凭证分录必有摘要！");
                    }

                    string cidSql = @"SELECT cid FROM dbo.Ac_Account WHERE TypeId = @typeid AND StypeId = @stypeid";

                    db.AddParameter("@typeid", details[i].Typeid);
                    db.AddParameter("@stypeid", bill.Stypeid);
                    int cid = db.ExecuteIntSQL(cidSql);

                    // An account currency of -1, 0 or 1 is counted under cid 1. The count gives
                    // how many distinct assist items the account requires.
                    string checkItemSql =
                        string.Format(@"SELECT COUNT(DISTINCT Ascids) FROM dbo.Ac_Account_Assist_CheckItems WHERE ATypeId = @typeid AND STypeId = @stypeid AND cid  = {0}", (cid == -1 || cid == 1 || cid == 0) ? 1 : cid);
                    db.AddParameter("@typeid", details[i].Typeid);
                    db.AddParameter("@stypeid", bill.Stypeid);
                    int acCheckItemCount = db.ExecuteIntSQL(checkItemSql);

                    // Applies only to lines whose facnt is 1 and whose account has assist items.
                    // Fewer chosen items than required fails as incomplete, and more fails as
                    // abnormal. For an account requiring 2, choosing 1 or 3 is rejected, and only
                    // exactly 2 passes.
                    AppUtils.CheckError(details[i].facnt == 1 && details[i].AssistList != null && details[i].AssistList.Count > 0 && (details[i].AssistItem == null || details[i].AssistItem.Count < acCheckItemCount), "科目：{0} {1}\n未完全选择辅助核算项目！", details[i].usercode, details[i].fullname);

                    AppUtils.CheckError(details[i].facnt == 1 && details[i].AssistList != null && details[i].AssistList.Count > 0 && (details[i].AssistItem == null || details[i].AssistItem.Count > acCheckItemCount), "科目：{0} {1}\n辅助核算项目异常，请重新选填！", details[i].usercode, details[i].fullname);
                }
            }
        }

        /// <summary>
        /// 检查摘要是否允许为空
        /// </summary>
        /// <returns></returns>
        private bool CheckSummaryConfig()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sqlstr = @"SELECT SubValue FROM sysdata WHERE SubName = 'acsummary' ";

                // True only when the acsummary value is 1.
                return db.ExecuteIntSQL(sqlstr) == 1;
            }
        }

        /// <summary>
        /// 保存前检查现金流量数据并标记明细中的现金类科目行
        /// </summary>
        /// <param name="bill">由表头子表组成的IHashObject集合</param>
        /// <param name="billClass">对应要保存的凭证数据</param>
        private void CheckCashMoney(IHashObject bill, VoucherMasterField billClass)
        {
            // Marks every cash, bank or other-cash line with its side (借 or 贷 and fadc 1 or -1), a
            // 1-based row index, a list position and its amount. It also sums debit minus credit
            // across those lines.
            object[] details = bill.GetValue<object[]>("details");
            string explain = "";
            int count = 0;
            decimal amount = 0;
            bool flag = true;
            foreach (IHashObject item in details)
            {
                if (item.GetValue<string>("iscash", "0") == "1" || item.GetValue<string>("isbank", "0") == "1" || item.GetValue<string>("isother", "0") == "1")
                {
                    explain += string.Format("{0}={1},", count, item.GetValue<string>("usercode", ""));
                    item["fadcname"] = item.GetValue<decimal>("lendprice", 0) != 0 ? "借" : "贷";
                    item["fadc"] = item.GetValue<decimal>("lendprice", 0) != 0 ? 1 : -1;
                    item["rowindex"] = item.GetValue<int>("__rowIndex", 0) + 1;
                    item["listitem"] = count;
                    item["total"] = item.GetValue<decimal>("lendprice", item.GetValue<decimal>("loanprice", 0));
                    amount = amount + item.GetValue<decimal>("lendprice", 0) - item.GetValue<decimal>("loanprice", 0);
                    count++;
                }
            }
            // A zero net means cash moved only between cash-type accounts, so no cash-flow entries
            // are required. For example, cash debit 100 with bank credit 100 gives 0.
            if (amount == 0)
            {
                flag = false;
            }
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string configSql = @"SELECT SubValue FROM sysdata WHERE SubName = 'acpitdataflow'";
                int config = db.ExecuteIntSQL(configSql);
                // With acpitdataflow on and a nonzero net, a new bill must carry cash-flow
                // entries. An existing bill is refused only when cashmoneydata is missing, or when
                // it is neither the stored marker "1" nor a non-empty array.
                AppUtils.CheckError(config == 1 && flag != false && bill.GetValue<int>("billnumberid", 0) < 1 && (bill.GetValue<object>("cashmoneydata") == null || bill.GetValue<object[]>("cashmoneydata").Length == 0), "凭证未指定现金流量，无法保存！");

                // Clearing the list here means CashMoneySave keeps or re-points stored rows
                // instead of writing new ones.
                if (!flag) billClass.CashMoney = null;
                if (config == 1 && flag != false && bill.GetValue<int>("billnumberid", 0) >= 1 && (bill.GetValue<object>("cashmoneydata") == null || bill.GetValue<object>("cashmoneydata").ToString() != "1" && bill.GetValue<object[]>("cashmoneydata").Length == 0))
                {
                    AppUtils.CheckError(true, "凭证未指定现金流量，无法保存！");
                }
                CheckModifyCash(config, flag, bill, billClass.CashMoney);
                CheckCashWithDetails(billClass);
            }
        }

        /// <summary>
        /// 检查是否存在现金流量项目
        /// </summary>
        /// <param name="config"></param>
        /// <param name="flag"></param>
        /// <param name="bill"></param>
        /// <param name="cashMoney"></param>
        private void CheckModifyCash(int config, bool flag, IHashObject bill, IList<CashMoneyField> cashMoney)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                if (flag)
                {

                    // Null and the "1" marker both mean the posted bill carries no new entries, so
                    // the stored rows are compared with the lines. A posted array is compared by
                    // CheckCashForExists instead.
                    if (bill.GetValue<object>("cashmoneydata") == null)
                    {
                        CheckCashForEmpty(config, flag, bill, cashMoney, db);
                    }
                    else if (bill.GetValue<object>("cashmoneydata").ToString() == "1")
                    {
                        CheckCashForEmpty(config, flag, bill, cashMoney, db);
                    }
                    else
                    {
                        //判断是否发生变更
                        CheckCashForExists(bill);
                    }
                }
            }
        }

        /// <summary>
        /// 已存在现金流量项目的凭证
        /// </summary>
        /// <param name="bill"></param>
        private static void CheckCashForExists(IHashObject bill)
        {
            // i is the 1-based position of each detail line, matching the rowindex that
            // CheckCashMoney puts on cash lines.
            int i = 1;
            foreach (IHashObject item in bill.GetValue<object[]>("details"))
            {
                var temp = (HashObject)item;
                IHashObject cashtotal = new HashObject();
                cashtotal["total"] = 0;
                if (temp.GetValue<string>("iscash", "0") == "1" || temp.GetValue<string>("isbank", "0") == "1" || temp.GetValue<string>("isother", "0") == "1")
                {
                    double tatalso = 0;
                    foreach (var iitem in bill.GetValue<object[]>("cashmoneydata"))
                    {
                        IHashObject m = (IHashObject)iitem;
                        // Adds up the entries posted for this row and account. For a cash line at
                        // position 2 with debit 100 and entries totalling 120, the check fails.
                        // Entries of 100 or less pass.
                        if (m.GetValue<int>("rowindex") == i && temp.GetValue<string>("typeid") == m["typeid"].ToString()) tatalso += m.GetValue<double>("total");
                        cashtotal["total"] = tatalso;
                        cashtotal["typeid"] = item["typeid"];
                    }
                    bool mcheck = (temp.GetValue<decimal>("lendprice", 0) != 0 ? temp.GetValue<decimal>("lendprice", 0) : temp.GetValue<decimal>("loanprice")) < Convert.ToDecimal(cashtotal["total"]);

                    AppUtils.CheckError(mcheck, "发生变更，请重新取数指定流量！");
                }
                i++;
            }
        }

        /// <summary>
        /// 未保存现金流量项目的凭证
        /// </summary>
        /// <param name="config"></param>
        /// <param name="flag"></param>
        /// <param name="bill"></param>
        /// <param name="cashMoney"></param>
        /// <param name="dh"></param>
        private static void CheckCashForEmpty(int config, bool flag, IHashObject bill, IList<CashMoneyField> cashMoney, DbHelper dh)
        {
            StringBuilder sb = new StringBuilder();
            // Sums the stored cash-flow totals per line for the bill, joined to its lines by
            // RowNo. A new bill id finds no rows.
            sb.Append(@"SELECT b.ATypeId,SUM(a.Total) AS total,a.RowNo ");
            sb.Append(@"FROM dbo.Ac_Voucher_Bill_CashMoneyItems a ");
            sb.Append(@"INNER JOIN dbo.Ac_Voucher_Bill b ON a.RowNo = b.RowNo ");
            sb.AppendFormat(@"WHERE a.BillNumberId = {0} AND b.BillNumberId = {0}", bill.GetValue<int>("billnumberid"));
            sb.Append(@"GROUP BY b.ATypeId,a.RowNo ");
            sb.Append(@"ORDER BY a.RowNo ");

            DataTable tbIniCash = dh.ExecuteSQL(sb.ToString());

            if (tbIniCash.Rows.Count == 0)
            {
                // Without stored rows, the only failure is the rule that an enabled config with a
                // nonzero net requires entries.
                AppUtils.CheckError(config == 1 && flag != false && cashMoney == null, "凭证未指定现金流量，无法保存！");
                return;
            }

            int i = 0;
            //判断是否发生变更
            foreach (var item in bill.GetValue<object[]>("details"))
            {
                i++;

                DataRow[] rows = tbIniCash.Select(string.Format(@"rowno = {0}", i));
                if (rows.Length == 0) continue;
                var temp = (HashObject)item;
                // A stored total fails the check only when the line at that position still uses
                // the same account and its amount is now smaller than the stored total. A line
                // whose account changed is not compared here.
                bool mcheck = (temp.GetValue<string>("typeid") == rows[0]["atypeid"].ToString()) && (temp.GetValue<decimal>("lendprice", 0) != 0 ? temp.GetValue<decimal>("lendprice", 0) : temp.GetValue<decimal>("loanprice", 0)) < Convert.ToDecimal(rows[0]["total"]);
                AppUtils.CheckError(mcheck, "发生变更，请重新取数指定流量！");
            }
        }

        private void CheckCashWithDetails(VoucherMasterField billclass)
        {
            if (billclass.CashMoney != null)
            {
                int item = 1;
                foreach (VoucherDetailField row in billclass.Details)
                {
                    foreach (CashMoneyField row2 in billclass.CashMoney)
                    {
                        AppUtils.CheckError(row.Typeid != row2.Typeid && item == row2.Rowindex, "现金流量科目数据与凭证明细不匹配，保存失败，请确认！");
                    }
                    item++;
                }
            }
        }

        private int BillSave(VoucherMasterField bill, DbHelper dh)
        {
            // Order: the header first, to obtain the new id used by every later step, then the
            // lines, the AscIds rewrite and the cash-flow rows. The old id is passed along so old
            // lines and cash rows can be deleted or carried over.
            int id = BillIndexSave(bill, dh);
            // An id of -1 from the header procedure aborts the save with the demo-bill limit
            // message.
            CarpaServer.Vch.VchUtils.CheckError(id == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向示例软件公司或其当地代理商申请升级更换正版！");
            BillDetailsSave(bill.Details, bill.Stypeid, id, bill.billnumberid, dh);
            UpDateBillDetailsAscids(id, dh);
            CashMoneySave(bill, id, bill.billnumberid, dh);
            return id;
        }
        
        /// <summary>
        /// 保存主表
        /// </summary>
        /// <param name="field"></param>
        /// <param name="dh"></param>
        /// <returns></returns>
        private int BillIndexSave(VoucherMasterField field, DbHelper dh)
        {
            int billnumberid = 0;

            try
            {
                dh.AddParameter("@stypeid"         , field.Stypeid);
                dh.AddParameter("@vgid"            , field.VGId);
                dh.AddParameter("@billdate"        , field.Billdate);
                dh.AddParameter("@flowno"          , field.FlowNo);
                dh.AddParameter("@attachfilecount" , field.AttachfileCount);
                dh.AddParameter("@etypeid"         , UserInfo.UserID);
                dh.AddParameter("@fcredittotal"    , field.LoanTotal);
                dh.AddParameter("@fdebittotal"     , field.LendTotal);
                dh.AddParameter("@fentrycount"     , field.fentryCount);
                dh.AddParameter("@fcomment"        , field.Comment);
                // The previous id is sent to the header procedure together with the new header
                // fields. It is -1 or 0 for a new bill.
                dh.AddParameter("@oldbillnumberid" , field.billnumberid);
                dh.AddParameter("@type"            , field.VoucherType);
                
                billnumberid = dh.ExecuteReturnValueProcedure("GP_SaveAc_VoucherIndex");
                
            }
            catch (Exception)
            {
                throw;
            }
            //储存凭证和流量表营业单据的一一对应关系
            CheckVoucherRelation(field.ids, billnumberid, dh);
            WriteVoucherRelation(field.ids, billnumberid, dh);

            return billnumberid;
        }

        private void CheckVoucherRelation(string ids, int id, DbHelper dh)
        {
            if (string.IsNullOrEmpty(ids)) return;
            // Builds one parameter per id. For "12,15" the clause becomes IN
            // (@goodsbillid0,@goodsbillid1). Any of them already linked to a real voucher, meaning
            // a VourchBillId other than -1, stops the save.
            string[] totalnids = ids.Split(',');
            StringBuilder strs = new StringBuilder();
            strs.Append("SELECT TOP 1 1 FROM dbo.Ac_GoodsBill_VoucherBill WHERE GoodsBillId IN (");
            for (int i = 0; i < totalnids.Length; i++)
            {
                if (i == 0)
                    strs.AppendFormat("@goodsbillid{0}", i);
                else
                    strs.AppendFormat(",@goodsbillid{0}", i);
                dh.AddParameter("@goodsbillid" + i, totalnids[i]);
            }
            strs.Append(") AND VourchBillId <> -1");
            AppUtils.CheckError(dh.ExecuteIntSQL(strs.ToString()) == 1, "选中单据已生成凭证，凭证保存失败！");
        }

        private void WriteVoucherRelation(string ids, int id, DbHelper dh)
        {
            if (string.IsNullOrEmpty(ids)) return;
            string[] totalnids = ids.Split(',');
            StringBuilder strs = new StringBuilder();
            // Placeholder links with VourchBillId -1 are deleted first. One insert then adds a row
            // per goods bill pointing at the new voucher. The substring drops the trailing comma
            // left by the VALUES loop.
            strs.Append("DELETE FROM dbo.Ac_GoodsBill_VoucherBill WHERE GoodsBillId IN ( ");
            for (int i = 0; i < totalnids.Length; i++)
            {
                if (i == 0)
                    strs.AppendFormat("@goodsbillid{0}", i);
                else
                    strs.AppendFormat(",@goodsbillid{0}", i);
                dh.AddParameter("@goodsbillid" + i, totalnids[i]);
            }
            strs.Append(") AND VourchBillId = -1 ");
            strs.Append("INSERT INTO dbo.Ac_GoodsBill_VoucherBill( GoodsBillId, VourchBillId) ");
            strs.Append("VALUES");
            for (int i = 0; i < totalnids.Length; i++)
            {
                strs.AppendFormat("(@goodsbillid{0},{1}),", i, id);
            }
            try
            {
                string sql = strs.ToString().Substring(0, strs.ToString().Length - 1);
                dh.ExecuteNonQuerySQL(sql);

                //更新billindex表
                string UPDATEsql = @"UPDATE BillIndex SET TallyId = @tallyid FROM	BillIndex B INNER JOIN Ac_GoodsBill_VoucherBill V ON B.BillNumberId = V.GoodsBillId WHERE V.VourchBillId = @nBillId";
                dh.AddParameter("@tallyid", UserInfo.UserID);
                dh.AddParameter("@nBillId", id);
                dh.ExecuteNonQuerySQL(UPDATEsql);
            }
            catch (Exception)
            {
                AppUtils.CheckError(true, "单据与凭证对照表表写入失败！");
            }
        }

        /// <summary>
        /// 插入明细表
        /// </summary>
        /// <param name="details"></param>
        /// <param name="billnumberid"></param>
        /// <param name="dh"></param>
        private void BillDetailsSave(IList<VoucherDetailField> details, string stypeid, int billnumberid, int oldbillnumberid, DbHelper dh)
        {
            try
            {
                int rowno = 1;
                int m = 0;

                // The old line ids are read before the old lines are deleted. They are used below,
                // by position m, when a posted line has no assist items.
                string sql = string.Format(@"SELECT id FROM dbo.Ac_Voucher_Bill WHERE BillNumberId={0}", oldbillnumberid);
                DataTable tbOldVoucher = dh.ExecuteSQL(sql);
                sql = string.Format(@"DELETE FROM dbo.Ac_Voucher_Bill WHERE BillNumberId = {0}", oldbillnumberid);
                dh.ExecuteNonQuerySQL(sql);

                // The old bill's assist rows are removed only when there was a saved bill (id
                // above 0).
                if (oldbillnumberid > 0)
                {
                    dh.ExecuteNonQuerySQL(string.Format(@"DELETE FROM dbo.Ac_Voucher_Bill_Assist_CheckItems WHERE BillNumberId = {0} ", oldbillnumberid));
                }
                int lastvbid;
                foreach (VoucherDetailField row in details)
                {
                    //判断科目是否明细
                    AppUtils.CheckError(!this.CheckAccount(row.Typeid, stypeid), @"科目：{0} {1}不是明细科目！", row.usercode, row.fullname);

                    // A line with any non-zero debit is a debit line (1). Otherwise it is a credit
                    // line (-1). The foreign-currency amount is stored on the matching side only.
                    int fadc = row.Lendprice != 0 ? 1 : -1;

                    dh.AddParameter("@billnumberid", billnumberid);
                    dh.AddParameter("@summary", row.Explain == null ? "" : row.Explain);
                    dh.AddParameter("@atypeid", row.Typeid);
                    dh.AddParameter("@fdc", row.Fdc);
                    dh.AddParameter("@f_exchidfor", row.Moneytype);
                    dh.AddParameter("@fdebittotal", row.Lendprice);
                    dh.AddParameter("@fcredittotal", row.Loanprice);
                    dh.AddParameter("@fdebittotalfor", fadc == 1 ? row.Balanceprice : 0);
                    dh.AddParameter("@fcredittotalfor", fadc == -1 ? row.Balanceprice : 0);
                    dh.AddParameter("@fsettleno", row.Balancenum == null ? "" : row.Balancenum);
                    dh.AddParameter("@fsettletypeid", row.Balancetype);
                    dh.AddParameter("@comment", row.Comment == null ? "" : row.Comment);
                    // Row numbers restart at 1 and follow the posted order. Cash-flow rows later
                    // find their lines by this RowNo.
                    dh.AddParameter("@rowno", rowno++);
                    dh.AddParameter("@cid", row.Moneytype);
                    dh.AddParameter("@rate", row.Rate);
                    dh.AddParameter("@fadc", fadc);
                    dh.AddParameter("@stypeid", row.stypeid);
                    dh.AddParameter("@billdate", row.billdate);
                    dh.AddParameter("@oldbillnumberid", oldbillnumberid);

                    // The line procedure returns the new line id, which keys the assist item rows
                    // inserted below.
                    lastvbid = dh.ExecuteReturnValueProcedure("GP_SaveAc_VoucherBill");

                    string ascids = string.Empty;

                    if (row.AssistItem != null)
                    {
                        for (int i = 0; i < row.AssistItem.Count; i++)
                        {
                            StringBuilder sbl = new StringBuilder();
                            AssisttItemField item = row.AssistItem[i];
                            sbl.Append("INSERT INTO dbo.Ac_Voucher_Bill_Assist_CheckItems");
                            sbl.Append("( vBId ,typeName ,TypeId ,BillNumberId)");
                            sbl.AppendFormat("VALUES({0},@typename,@typeid,{1})"
                                , lastvbid, billnumberid);

                            dh.AddParameter("@typename", item.UserCode);
                            dh.AddParameter("@typeid", item.TypeId);
                            dh.ExecuteNonQuerySQL(sbl.ToString());

                            // AscIds is built as "Value:TypeId," per item. UpDateBillDetailsAscids
                            // runs after this method and replaces it with the database function's
                            // value.
                            ascids += item.Value + ":" + item.TypeId + ",";
                        }
                        dh.AddParameter("@ascids", ascids);
                        dh.ExecuteNonQuerySQL(String.Format(@"UPDATE dbo.Ac_Voucher_Bill SET AscIds = @ascids WHERE BillNumberId = {0} AND id = {1} ", billnumberid, lastvbid));
                    }
                    else //表示当前行，在辅助核算界面中，没有选择任意一项辅助核算内容
                    {
                        // The line at position m in the old bill is paired with this new line. Any
                        // assist rows still stored for it are copied to the new line and then
                        // deleted from the old one. Without an old bill or an old line at that
                        // position, oldVbId stays 0.
                        int oldVbId = 0;
                        if (oldbillnumberid != 0 && m < tbOldVoucher.Rows.Count)
                        {
                            oldVbId = Convert.ToInt32(tbOldVoucher.Rows[m]["id"]);
                        }
                        StringBuilder sbl = new StringBuilder();
                        sbl.AppendFormat(@"SELECT typeName,TypeId INTO #tmp FROM dbo.Ac_Voucher_Bill_Assist_CheckItems WHERE BillNumberId ={0} AND vBId={1}", oldbillnumberid, oldVbId);
                        sbl.Append(@" INSERT INTO dbo.Ac_Voucher_Bill_Assist_CheckItems ");
                        sbl.Append(@"( BillNumberId ,vBId ,typeName ,TypeId) ");
                        sbl.AppendFormat(@"SELECT {0} AS billnumberid,{1} as vBId,typeName,TypeId FROM #tmp ", billnumberid, lastvbid);
                        sbl.Append(@"DROP TABLE #tmp ");
                        sbl.AppendFormat(@"DELETE FROM dbo.Ac_Voucher_Bill_Assist_CheckItems WHERE BillNumberId = {0} AND vBId = {1} ", oldbillnumberid, oldVbId);
                        dh.ExecuteNonQuerySQL(sbl.ToString());
                    }

                    m++;
                }
            }
            catch (Exception)
            {
                AppUtils.CheckError(true, "凭证明细保存失败！");
            }
        }
        
        /// <summary>
        /// 反写凭证明细中辅助核算的字段信息
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="dh"></param>
        private void UpDateBillDetailsAscids(int billnumberid, DbHelper dh)
        {
            // Recomputes AscIds for every line of the saved bill in one update. Any failure is
            // rethrown with a fixed message so the save is rolled back.
            string sql =
                string.Format(@"UPDATE dbo.Ac_Voucher_Bill SET AscIds= dbo.F_Get_VoucherAscids(id,1) WHERE BillNumberId = {0}", billnumberid);

            try
            {
                dh.ExecuteNonQuerySQL(sql);
            }
            catch (Exception)
            {

                throw new Exception("反写明细辅助核算字段出错！");
            }
        }

        /// <summary>
        /// 现金流量项目保存
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="billnumberid"></param>
        /// <param name="db"></param>
        private void CashMoneySave(VoucherMasterField bill, int billnumberid, int oldbillnumberid, DbHelper db)
        {
            // There are three cases. A non-empty list replaces the stored rows. An empty list
            // deletes the old bill's rows. A null list re-points the old bill's rows to the new
            // id, which is how a voucher saved with the "1" marker keeps its cash-flow data.
            if (bill.CashMoney != null)
            {
                if (bill.CashMoney.Count != 0)
                {
                    try
                    {
                        // The new lines must already exist, because each cash-flow row copies
                        // branch, sides, currency, period and rate from its line.
                        DataTable tbIni = db.ExecuteSQL(string.Format(@"SELECT TOP 1 1 FROM dbo.Ac_Voucher_Bill WHERE BillNumberId = {0}", billnumberid));
                        AppUtils.CheckError(tbIni.Rows.Count == 0, "凭证不存在，无法保存现金流量项目！");


                        string sql = string.Format(@"DELETE Ac_Voucher_Bill_CashMoneyItems WHERE BillNumberId = {0}  ", oldbillnumberid);
                        sql += @"INSERT INTO Ac_Voucher_Bill_CashMoneyItems ";
                        for (int i = 0; i < bill.CashMoney.Count; i++)
                        {
                            CashMoneyField row = bill.CashMoney[i];

                            if (i != 0) sql += "UNION ALL ";

                            // Each entry becomes one SELECT from its line, joined with UNION ALL,
                            // with its own numbered parameters. Two entries give @total0 and
                            // @total1, and the foreign amount is total divided by the line's Rate.
                            sql += string.Format(@"SELECT {0},STypeId,@mainids{1},@addids{1},fdc,fadc,rowno,cid,@total{1},@total{1} / Rate,FYear,FPeriod ", billnumberid, i);
                            sql += "FROM dbo.Ac_Voucher_Bill ";
                            sql += string.Format(@"WHERE BillNumberId = {0} AND RowNo = {1}", billnumberid, row.Rowindex);
                            db.AddParameter("@mainids" + i, row.Mainitemsid);
                            db.AddParameter("@addids" + i, row.Additionitemsid);
                            db.AddParameter("@total" + i, row.Total);
                        }

                        db.ExecuteNonQuerySQL(sql);
                    }
                    catch (Exception)
                    {
                        AppUtils.CheckError(true, "现金流量项目保存失败！");
                    }
                }
                else
                {
                    try
                    {
                        string sql = string.Format(@"DELETE FROM dbo.Ac_Voucher_Bill_CashMoneyItems WHERE BillNumberId = {0}", oldbillnumberid);
                        db.ExecuteNonQuerySQL(sql);
                    }
                    catch (Exception)
                    {
                        AppUtils.CheckError(true, "现金流量项目保存失败！");
                    }
                }
            }
            else
            {
                if (oldbillnumberid > 0)
                {
                    string sql = string.Format(@"UPDATE dbo.Ac_Voucher_Bill_CashMoneyItems SET BillNumberId = {0} WHERE BillNumberId = {1}", billnumberid, oldbillnumberid);
                    try
                    {
                        db.ExecuteNonQuerySQL(sql);
                    }
                    catch (Exception)
                    {
                        AppUtils.CheckError(true, "现金流量项目保存失败！");
                    }
                }
            }

        }

        /// <summary>
        /// 检查是否为明细科目
        /// </summary>
        /// <param name="atypeid"></param>
        private bool CheckAccount(string atypeid, string stypeid)
        {
            // A detail account is one with SonNum 0 for the given branch. BillDetailsSave rejects
            // lines whose account has children.
            string sqlstr =
                    @"SELECT * FROM dbo.Ac_Account WHERE TypeId = @atypeid AND StypeId = @stypeid AND SonNum = 0";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@atypeid", atypeid);
                db.AddParameter("@stypeid", stypeid);
                DataTable dt = db.ExecuteSQL(sqlstr);

                if (dt.Rows.Count > 0) return true;

                return false;
            }
        }

        #endregion
    }
}
