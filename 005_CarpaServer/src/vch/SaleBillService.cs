/*
 * Backs the sale-bill page on the server. Initialize fills Context with the flags the page reads:
 * permission switches from Limit, user grid settings, per-column show and read-only rights from
 * OperatorBillAuthority, give-bill checks on the current bill, and the account currency. The
 * WebMethods then answer single page requests, such as customer contacts, order checks, stock and
 * customer details, cost prices, gross margin and receivable balances. Each method opens its own
 * DbHelper in a using block and disposes it before returning. Bill loading and saving reach
 * SaleBillHelper through CreateBillHelper, and GetBillType fixes the base class to the sale bill
 * type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.Base;
using System.Data;
namespace CarpaServer.Vch
{
    #region 销售服务类
    /// <summary>
    /// 销售单据服务
    /// </summary>
    public class SaleBillService : GoodsBillService
    {
        #region Override
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // This must run first, because the lines below read Context["GridReadOnly"],
            // Context["taxgridtype"], Context["discountgridtype"] and Context["bill"], and nothing
            // in this class sets them.
            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_SALE_VCHPASS;
            Context["IfshowDiyDraft"] = Limit.LIMIT_LOADDIYDRAFT_LOAD && AppUtils.CheckIfShowdiy();
            // Fee sharing shows only when the grid is in mode "1" and Costing is 0. For example,
            // GridReadOnly "1" with Costing 1 gives false.
            Context["sharefeevisible"] = Context["GridReadOnly"].ToString() == "1" && SysData.Costing == 0 ? true : false;
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            Context["canimport"] = Limit.LIMIT_SALE_IMPORT;
            Context["showcode"] = UserConfig.DoubleUnit && !SysData.IfUseEntryCodeEXT;

            // Column rights are looked up for the current user and the sale bill type, whose
            // integer code is passed as a string.
            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID,Convert.ToString((int)CarpaServer.Common.BillType.SALE_VCHTYPE));
            Context["qtyVisible"] = oba.CanShow("qty");
            Context["priceVisible"] = oba.CanShow("price");
            Context["totalVisible"] = oba.CanShow("total");
            // Tax and discount columns need both the grid-type flag set by the base class and the
            // user's right. The explicit Boolean cast throws if that key is missing or holds a
            // non-boolean value.
            Context["taxVisible"] = (Boolean)Context["taxgridtype"] && oba.CanShow("tax");
            Context["taxpriceVisible"] = (Boolean)Context["taxgridtype"] && oba.CanShow("taxprice");
            Context["taxtotalVisible"] = (Boolean)Context["taxgridtype"] && oba.CanShow("taxtotal");
            Context["discountVisible"] = (Boolean)Context["discountgridtype"] && oba.CanShow("discount");
            Context["discountpriceVisible"] = (Boolean)Context["discountgridtype"] && oba.CanShow("discountprice");
            Context["discounttotalVisible"] = (Boolean)Context["discountgridtype"] && oba.CanShow("discounttotal");


            Context["nocompleteqtyVisible"] = oba.CanShow("nocompleteqty");
            Context["baseVisible"] = oba.CanShow("base");
            Context["afterpreferenceVisible"] = oba.CanShow("afterpreference");


            Context["qtyReadonly"] = oba.CanReadonly("qty");
            Context["priceReadOnly"] = oba.CanReadonly("price");
            Context["totalReadOnly"] = oba.CanReadonly("total");
            Context["taxReadOnly"] = oba.CanReadonly("tax");
            Context["taxpriceReadOnly"] = oba.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = oba.CanReadonly("taxtotal");
            Context["discountReadOnly"] = oba.CanReadonly("discount");
            Context["discountpriceReadOnly"] = oba.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = oba.CanReadonly("discounttotal");

            // The input-money button needs grid type 2 and an editable discounted total. It reads
            // back the flag stored a few lines above, so it must stay after that assignment.
            Context["btnInputMoneyVisible"] = UserConfig.Gridtype == 2 && (!Convert.ToBoolean(Context["discounttotalReadOnly"]));
            // Administrators always see file upload; other users need the upload permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            Context["vipVisible"] = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4;
            // The billnumberid of the bill already in Context decides this. && binds tighter than
            // ?:, so the whole chain is the condition, and a new bill (-1) gives false at once
            // inside QueryGiveBill.
            Context["ContactGiveBilVisible"] = QueryGiveBill(Convert.ToInt32(((HashObject)Context["bill"])["billnumberid"])) && ((String)Context["GridReadOnly"]).ToString() == "1" ? true : false;
            // Short-circuit order matters here. For a new bill (-1), GiveBillIfVisible returns
            // false before GiveMeBillIfYear runs, and GiveMeBillIfYear has no -1 guard. Each of
            // these helpers opens its own database connection.
            Context["InputGiveBillVisible"] = Limit.LIMIT_GIVE_VCHTYPE && Limit.LIMIT_SALEANDGIVE_BILL && GiveBillIfVisible(Convert.ToInt32(((HashObject)Context["bill"])["billnumberid"])) && ((String)Context["GridReadOnly"]).ToString() == "1" && !GiveMeBillIfYear(Convert.ToInt32(((HashObject)Context["bill"])["billnumberid"])) ? true : false;
            Context["startDate"] = AppUtils.CheckSysStartDate();//系统启用期间

            Context["endDate"] = AppUtils.GetCruDate();
            Context["showQueryCost"] = Limit.LIMIT_QP_COSPRICE_VIEW;
            Context["showExpenseBill"] = Limit.LIMIT_EXPENSE;
            Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            Context["ShowBtypeDetail"] = Limit.LIMIT_BILL_BTYPEDETAIL;
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
            // Price adjustment is the reverse of the flags above: it needs the permission and grid
            // mode "0".
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0" ? true : false;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;

            // A new bill (billnumberid -1) never offers the related order query, whatever the
            // permission says.
            Context["QueryOrder"] = Convert.ToInt32(((HashObject)Context["bill"])["billnumberid"])!=-1&&Limit.LIMIT_RELATEDORDERBILL_SEARCH;//关联订货单查询限权
            Context["ImportExcel"] = !UserConfig.OrderToSaleBillAudit;//是否允许从订货载入时导入excel
            // A short-lived helper is opened only to read the account-set and currency row for the
            // page.
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                SaleBillHelper saleHelper = new SaleBillHelper(helper);
                Context["sysrowcid"] = saleHelper.GetSysBaseAccountCurrency();
            }

        }
        /// <summary>
        /// The base service uses this factory, so loading and saving on this page go through
        /// SaleBillHelper.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SaleBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return (int)CarpaServer.Common.BillType.SALE_VCHTYPE;
        }
        #endregion

        #region IfValidateAccount
        [WebMethod, NeedSyncProxy]
        public Boolean IfValidateAccount()
        {
            // Passes the system-wide account validation setting through to the page.
            return SysData.IfValidateAccount;
        }

        #endregion

        #region 
        /// <summary>
        /// 客户联系人
        /// </summary>
        /// <param name="btypeid">客户typeid</param>
        /// <returns>HashObject</returns>
        [WebMethod]
        public IHashObject getConInfo(String btypeid)
        {
            string strSQL = string.Empty;
            strSQL = @"SELECT TOP 1 ConsigneeAddress,ConsigneeTel,Consignee FROM BType WHERE TYPEID=@btypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null btypeid is sent as an empty string. When no customer row matches, null
                // comes back instead of an empty object.
                dbHelper.AddParameter("@btypeid", btypeid ?? string.Empty);
                IHashObjectList result = dbHelper.Select(strSQL);
                if (result.Count < 1) return null;
                else return result[0];
            }
        }
        #endregion
        #region 判断订单是否下过销售单
        /// <summary>
        /// 判断订单是否下过销售单
        /// </summary>
        /// <param name="orderids"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetOrderBillExistsId(String orderids)
        {
            // f_split breaks the comma-separated IDs apart, and its column a is joined to
            // OrderBill. The result lists, once each, only those IDs that have an OrderBill row;
            // IDs with no row are left out.
            String strSql = @" select distinct o.OrderID from OrderBill O
                            inner join f_split(@orderids, ',') f on f.a = o.OrderID";
            IHashObjectList result = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@orderids", orderids);
                result = dbHelper.Select(strSql);
            }
            return result;
        }
        #endregion
        #region 
        /// <summary>
        /// 通过仓库编码查询仓库信息
        /// </summary>
        /// <param name="typeid">typeid</param>
        /// <param name="billtype">billtype</param>
        /// <param name="contrlName">contrlName</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetKtypeInfo(String typeid, int billtype, String contrlName)
        {
            IHashObject result = new HashObject();
            // Two answers are bundled for one request: the bill code from IfReGetBillCode for the
            // given bill type and control, and the warehouse base info.
            result["billcode"] = IfReGetBillCode(billtype, contrlName);
            result["baseinfo"] = new PrintBaseField().GetBaseInfo(PrintBaseField.BaseType.Stock, typeid);
            return result;
        }

        #endregion
        #region 
        /// <summary>
        /// 通过往来单位编码查询往来单位信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetBtypeInfo(String typeid)
        {
            IHashObject result = new HashObject();
            result["IsEmployeeDisable"] = new BillPublicService().IsEmployeeDisable(typeid);
            result["baseinfo"] = new PrintBaseField().GetBaseInfo(PrintBaseField.BaseType.Btype, typeid);
            // Employee info is fetched only when the employee check reports false, so
            // "getemployee" is absent from the result otherwise.
            if (!Convert.ToBoolean(result["IsEmployeeDisable"]))
            {
                result["getemployee"] = new BillPublicService().GetEmployeeInfo(typeid, UserInfo.UserID);
            }
            return result;

        }
        #endregion
        #region 获取需要预加载的本地数据

        /// <summary>
        /// 获取需要预加载的本地数据
        /// </summary>
        [WebMethod]
        public void getLoadedData()
        {
            BaseCheck.bCheck();
        }
        #endregion


        /// <summary>
        /// 获取业务部门全名路径
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string GetBaseFullName(String dbName, String etypeid)
        {
            return AppUtils.GetBaseFullName(dbName, etypeid);
        }

        /// <summary>
        /// 单据自定义列，查询草稿单
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public DataTable DiyOrderBill(string billnumberid, string userid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", billnumberid);
                dbHelper.AddParameter("@OperatorID", userid);
                // The stored procedure's table is returned directly, and the helper is disposed as
                // the using block exits.
                return dbHelper.ExecuteProcedure("Web_Diy_FindDiyOrderBill");
            }
        }

        /// <summary>
        /// 从订单里载入数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public IList LoadOrderBill(IList data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                SaleBillHelper saleHelper = new SaleBillHelper(helper);
                IList result = new ArrayList();
                // Each order that the order picker returns (LoadOrderBillAction.ReturnData): its billnumberid and the chosen lines' orderids.
                foreach (IHashObject order in data)
                    result.Add(saleHelper.LoadOrderBill(order.GetValue<int>("billnumberid"), order.GetValue<string>("orderids")));
                // The result holds one entry per input order, in input order. An order whose index
                // is missing adds a null entry, not an error.
                return result;
            }
        }

        /// <summary>
        /// 销售从订单生单重新获取订单号
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject SaleLoadOrderReGetBillCode(HashObject bill)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                return BillUtils.BuySaleLoadOrderReGetBillCode(helper, bill);
            }
        }



        /// <summary>
        /// 检查是否存在商品库存信息
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int ExistsGoodsStocksPtype(string ptypeid, string ktypeid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@ptypeid", ptypeid);
                // The warehouse is matched with LIKE on the pattern built by GetRightLikeStr,
                // while the product must match exactly. The method returns -1 when no stock row
                // exists and 0 when one does.
                helper.AddParameter("@ktypeid", AppUtils.GetRightLikeStr(ktypeid));

                DataRow dr = helper.ExecuteFirstRowSQL("select top 1 ptypeid from goodsstocks where ktypeid like @ktypeid and ptypeid = @ptypeid");
                if (dr == null) return -1;
                else return 0;
            }
        }

        /// <summary>
        /// 查询该商品的成本价，毛利，以及往来单位的赊销额度
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBillInfo(string stypeid, string ptypeid, string strqty, string btypeid, string ktypeid, decimal total, IList billDetails)
        {
            // The result carries "araptotal" (the customer's receivable), "total" (cost) and
            // "maoli" (the passed-in total minus cost).
            IHashObject m = new HashObject();   // 存储返回值

            string chvPtypeIds = string.Empty;
            string strQtys = string.Empty;
            string chvPtypeNames = string.Empty;
            ArrayList arrayList = new ArrayList();

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@btypeid", btypeid);
                helper.AddParameter("@stypeid", stypeid);
                // The receivable is ArTotal minus YSTotal, with nulls counted as 0, for this
                // customer and stypeid. When there is no row, the receivable is 0.
                DataRow drArapTotal = helper.ExecuteFirstRowSQL("SELECT top 1 (ISNULL(ArTotal,0)-ISNULL(YSTotal,0)) AS ArApTotal FROM Btype_ArApTotal WHERE BTypeId = @btypeid AND stypeid=@stypeid");
                if (drArapTotal == null) m["araptotal"] = 0;
                else m["araptotal"] = AppUtils.FormatNumberZero(drArapTotal["araptotal"], 2);

                helper.AddParameter("@operatorid", UserInfo.UserID);
                helper.AddParameter("@ptypeid", ptypeid);
                helper.AddParameter("@ktypeid", ktypeid);
                helper.AddParameter("@strqty", strqty);
                DataTable dt = helper.ExecuteProcedure("Qp_CalSaleCostInfo");
                if (dt.Rows.Count == 0)
                {
                    m["total"] = 0;
                }
                else
                {
                    // If the procedure returns several rows, the last row's total wins.
                    foreach (DataRow dr in dt.Rows)
                    {
                        m["total"] = dr["total"];
                    }
                }
                m["total"] = AppUtils.FormatNumberZero(m["total"], 2);
                // Margin equals the bill total passed in minus the cost, rounded to 2 places. For
                // example, total 100 and cost 80 give 20.
                m["maoli"] = AppUtils.FormatNumberZero(Convert.ToDecimal(total) - Convert.ToDecimal(m["total"]), 2);

                // Under the two period costing methods, the single-product cost above is replaced
                // by a cost computed over every product on the bill.
                if (SysData.Costing == (int)Costing.AVGPeriod || SysData.Costing == (int)Costing.LSPeriod)
                {
                    foreach (IHashObject iho in billDetails)
                    {
                        // This collects distinct typeids in first-seen order, appending each
                        // product's fullname with a "|" separator in the same order.
                        if (!(arrayList.Contains(iho["typeid"].ToString())))
                        {
                            arrayList.Add(iho["typeid"].ToString());
                            chvPtypeNames = chvPtypeNames + iho["fullname"].ToString() + "|";
                        }
                    }

                    decimal sumQty = 0;

                    // Quantities are summed per distinct typeid. For example, details A qty 2, B
                    // qty 1, A qty 3 give PTypeIDs "A|B|", Qtys "5|1|" and names "nameA|nameB|".
                    // Decimal.Parse throws on a non-numeric qty.
                    foreach (String st in arrayList)
                    {
                        sumQty = 0;
                        foreach (IHashObject iho in billDetails)
                        {
                            if (iho["typeid"].ToString() == st)
                            {
                                sumQty = sumQty + Decimal.Parse(iho["qty"].ToString());
                            }
                        }
                        chvPtypeIds = chvPtypeIds + st + "|";
                        strQtys = strQtys + sumQty + "|";
                    }

                    DataTable dtA;
                    // A second connection is opened while the outer helper is still in scope; the
                    // procedure runs on it alone.
                    using (DbHelper sf = AppUtils.CreateDbHelper())
                    {
                        sf.AddParameter("@PTypeIDs", chvPtypeIds);
                        sf.AddParameter("@PTypeNames", chvPtypeNames);
                        sf.AddParameter("@KTypeIDs", ktypeid);
                        sf.AddParameter("@Qtys", strQtys);
                        dtA = sf.ExecuteProcedure("Gp_GetNowCostPrice_OutByPtypesTotal");
                    }
                    // Cost and margin are overwritten only when the procedure returns a row;
                    // otherwise the values from Qp_CalSaleCostInfo stay.
                    if (dtA.Rows.Count > 0)
                    {
                        m["total"] = AppUtils.FormatNumberZero(dtA.Rows[0]["costpricetotal"], 2);
                        m["maoli"] = AppUtils.FormatNumberZero(Convert.ToDecimal(total) - Convert.ToDecimal(m["total"]), 2);
                    }  
                }
            }
            return m;
        }

        public bool QueryGiveBill(int billnumberId)
        {
            // -1 marks an unsaved bill, which has no give bill, so no query runs.
            if (billnumberId == -1) return false;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // The query yields a single 1 or 0 column, and only the string "1" counts as
                // having a give bill.
                string strSql = "select case when exists(select 1 from GiveFromSaleOrBuy where SourceBillNumberId=@billNumberID) then 1 else 0 end as hasbill";
                dbhelper.AddParameter("billnumberid", billnumberId);
                IHashObjectList lst = dbhelper.Select(strSql);
                if (lst.Count == 0 || Convert.ToString(lst[0]["hasbill"]) != "1") return false;
                else
                {
                    return true;
                }
            }
        }

        public bool GiveBillIfVisible(int billnumberId)
        {
            if (billnumberId == -1) return false;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string strSql = @"SELECT checke, redword, IfAudit,IfCheck From Billindex Where billnumberid=@billnumberid";
                dbhelper.AddParameter("billnumberid", billnumberId);
                IHashObjectList lst = dbhelper.Select(strSql);
                // Give-bill entry is offered only when the index row exists, redword is "0" and
                // ifcheck is "t".
                if (lst.Count == 0) return false;
                else if (Convert.ToString(lst[0]["redword"]) == "0" && Convert.ToString(lst[0]["ifcheck"]) == "t")
                {
                    return true;
                }
                return false;
            }
        }

        public bool GiveMeBillIfYear(int billnumberId)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string strSql = @"SELECT ifyearbill From Billindex Where billnumberid=@billnumberid";
                dbhelper.AddParameter("billnumberid", billnumberId);
                IHashObject ht = dbhelper.SelectSingleRow(strSql);

                // True only when ifyearbill reads "1"; any other value gives false.
                if (ht["ifyearbill"].ToString() == "1") return true;

                return false;
            }
        }

        #region 获取客户全称
        /// <summary>
        /// 获取客户全称
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetBtypeInfoObj(String typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@btypeid", typeid);
                // Returns the first matching customer's typeid and full name.
                return dbHelper.SelectFirstRow("select Typeid, FullName from btype where typeId = @btypeid");
            }
        }

        #endregion

        #region 检查是否系统账套
        /// <summary>
        /// 检查是否系统账套
        /// </summary>
        /// <param name="cid">资金账户信息</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject CheckIsSysCID(int cid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns one row holding the number of system-row currency entries with this cid,
                // so a count above 0 means the cid is a system account.
                IHashObject oHash = dbHelper.SelectFirstRow("select count(*) as count from ac_currency where  Sysrow=1 and cid=" + cid);
                return oHash;
            }
        }
        #endregion


        /// <summary>
        /// 根据出库仓库获取成本价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public String GetPtypeCostPrice(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                decimal nowQty = 0;
                string costing = SysData.Costing.ToString();
                // The quantity is converted to the base unit when isunittwo is "1". For example,
                // qty 2 with unitrate 12 gives 24, rounded to 4 places.
                nowQty = Convert.ToDecimal(param["qty"]);
                if (Convert.ToString(param["isunittwo"]) == "1")
                {
                    nowQty = AppUtils.Round(Convert.ToDecimal(param["qty"]) * Convert.ToDecimal(param["unitrate"]), 4);
                }
                // A zero quantity forces costing method "0" before the procedure is called.
                if (nowQty == 0 && costing != "0") costing = "0";
                dbHelper.AddParameter("chvPtypeId", param["typeid"]);
                dbHelper.AddParameter("chvKtypeId", param["ktypeid"]);
                dbHelper.AddParameter("decQty", nowQty);
                dbHelper.AddParameter("intCosting", costing);
                IHashObjectList dt = dbHelper.ProcedureSelect("Web_CalculateCostPrice");


                // An empty string means no cost was found, either because there is no row or
                // because costprice is null or blank. Otherwise the price is rounded to 4 places.
                if (dt.Count == 0)
                    return "";

                else

                {
                    if (dt[0]["costprice"] != null && dt[0]["costprice"].ToString() != "")
                        return AppUtils.Round(Convert.ToDecimal(dt[0]["costprice"]), 4).ToString();
                    else
                        return "";
                }
            }
        }

        /// <summary>
        /// 获取往来账余额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public decimal GetBtypeArAp(IHashObject param)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Delegates to StatUtils, which reads the balance from the values in param.
                return CarpaServer.Stat.StatUtils.GetBtypeArApByCID(helper, param);
            }
        }


        /// <summary>
        /// 得到点击成本盈亏时的grid详细数据
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetGridDetails(string billnumberid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Several sale columns are renamed to the price, total and discounttotal names the
                // grid uses. afterpreference comes from the bill index, so every row repeats the
                // same value, and the LEFT JOIN leaves it null when there is no index row. Rows
                // follow detail ID order.
                string sql = @"SELECT   s.curmsaleprice,
                                        s.nsaletotal,
                                        s.nsaleprice,
                                        s.curmdiscountprice,
                                        s.ntotal,
                                        s.curmtaxprice,
                                        s.ntaxmoney,
                                        s.ntaxtotal,
                                        s.taxmoney, 
                                        b.ntotalmoney - b.npreferencemoney  as afterpreference , 
                                        s.SalePrice as  price, 
                                        s.SaleTotal as  total,
                                        s.discount,
                                        s.discountprice,
                                        s.total as  discounttotal,
                                        s.tax,s.taxprice,
                                        s.taxtotal 
                                FROM salebill s 
                                left join BillIndex b on s.BillNumberId = b.BillNumberId 
                                WHERE s.Billnumberid=@billnumberid order by s.ID asc";
                helper.AddParameter("@billnumberid", billnumberid);
                return helper.Select(sql);
            }
        }

        /// <summary>
        /// 得到点击成本盈亏时的减速成本价
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetSallBillCostPriceList(HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty string is passed as the second argument, and the detail rows go to
                // BillUtils.GetCostPrice unchanged.
                return BillUtils.GetCostPrice(dbHelper, String.Empty, details);
            }
        }
    }

    #endregion
}
