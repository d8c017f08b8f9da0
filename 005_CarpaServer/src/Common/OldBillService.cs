/*
 * Builds the page that lists earlier bills to pick from. OldBillService.Initialize reads
 * PageParams and fills Context with dates, column titles, visibility flags and lookup values, then
 * creates two pager data sources with procedure names chosen by bill type. OldBillPagerSource
 * keeps its filters in an OldBillParams object. When queried, it replaces empty filters with
 * blanks or today's date and then calls the stored procedure positionally. columnInfo supplies the
 * price, total and returned-quantity titles for each bill type, and SetMoneyType puts an empty
 * entry in front of the account currency list.
 */
using System;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

/// <summary>
/// Filter values that OldBillPagerSource carries between construction and query. isini starts at 0,
/// and the string fields stay null until the constructor copies its arguments in.
/// </summary>
[Serializable]
public class OldBillParams
{
    public String strProcName;
    public String startDate;
    public String endDate;
    public String dealbtypeid;
    public String etypeid;
    public String ktypeid;
    public String ptypeid;
    public String chvOperatorID;
    public String billType;
    public String sh;
    public String stypeid;
    public int isini = 0;
    public String querytype;
    public String cid;
    public string btypeid;
}

/// <summary>
/// Paged source for the old-bill grid. The procedure name it runs is chosen by OldBillService, not
/// here.
/// </summary>
[Serializable]
public class OldBillPagerSource : XWDbPagerDataSource<OldBillParams>
{
    /// <summary>
    /// getdata//gp_OldBill
    /// </summary>
    public OldBillPagerSource(String strProcName, String startDate, String endDate, String dealbtypeid,
        String etypeid, String ktypeid, String ptypeid, String chvOperatorID, String billType, String sh, String stypeid, int isini, String querytype, String cid, string btypeid)
        : base(CarpaServer.AppUtils.ConnectionString)
    {
        queryParams.strProcName = strProcName;
        queryParams.startDate = startDate;
        queryParams.endDate = endDate;
        queryParams.dealbtypeid = dealbtypeid;
        queryParams.etypeid = etypeid;
        queryParams.ktypeid = ktypeid;
        queryParams.ptypeid = ptypeid;
        queryParams.chvOperatorID = chvOperatorID;
        queryParams.billType = billType;
        queryParams.sh = sh;
        queryParams.stypeid = stypeid;
        queryParams.isini = isini;
        queryParams.querytype = querytype;
        queryParams.cid = cid;
        queryParams.btypeid = btypeid;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        // Null or empty ID filters become "", and missing dates fall back to the current date from
        // AppUtils.GetCruDate, so a query with no range covers a single day. stypeid, sh, cid and
        // querytype are passed on as received.
        if (string.IsNullOrEmpty(queryParams.dealbtypeid)) queryParams.dealbtypeid = "";
        if (string.IsNullOrEmpty(queryParams.etypeid)) queryParams.etypeid = "";
        if (string.IsNullOrEmpty(queryParams.ktypeid)) queryParams.ktypeid = "";
        if (string.IsNullOrEmpty(queryParams.ptypeid)) queryParams.ptypeid = "";
        if (string.IsNullOrEmpty(queryParams.startDate)) queryParams.startDate = CarpaServer.AppUtils.GetCruDate();
        if (string.IsNullOrEmpty(queryParams.endDate)) queryParams.endDate = CarpaServer.AppUtils.GetCruDate();
        if (string.IsNullOrEmpty(queryParams.btypeid)) queryParams.btypeid = "";
        // The two procedures take different argument lists by position. Gp_QueryOldBill gets
        // ptypeid after billType, and querytype in place of sh. Any other name, such as
        // Gp_QueryDXBill, gets ptypeid after stypeid and sh before isini. Reordering either list
        // shifts every later value.
        if (queryParams.strProcName == "Gp_QueryOldBill")
            return dbHelper.ExecuteProcedure(queryParams.strProcName, queryParams.startDate, queryParams.endDate,
            queryParams.dealbtypeid, queryParams.etypeid, queryParams.ktypeid, queryParams.stypeid, queryParams.chvOperatorID,
            queryParams.billType, queryParams.ptypeid, queryParams.isini, queryParams.querytype, queryParams.cid, queryParams.btypeid
            );
        else
            return dbHelper.ExecuteProcedure(queryParams.strProcName, queryParams.startDate, queryParams.endDate,
            queryParams.dealbtypeid, queryParams.etypeid, queryParams.ktypeid, queryParams.stypeid, queryParams.ptypeid,
            queryParams.chvOperatorID, queryParams.billType, queryParams.sh, queryParams.isini, queryParams.cid, queryParams.btypeid
            );
    }
}

namespace CarpaServer.Common
{
    [NeedLogin]
    public class OldBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["startDate"] = AppUtils.GetCruDate();
            Context["endDate"] = AppUtils.GetCruDate();
            Context["visablestype"] = SysData.IfSType;  //是否启用仓库

            // billType defaults to "0", while oldBillType stays null when absent. CheckBillInfo
            // gets oldBillType if it is present, else billType, and int.Parse throws if the chosen
            // text is not an integer.
            String billType = PageParams.ContainsKey("billType") ? PageParams["billType"].ToString() : "0";
            var oldBillType = PageParams.ContainsKey("oldBillType") ? PageParams["oldBillType"].ToString() : null;
            var btypeAll = AppUtils.CheckBillInfo(int.Parse(oldBillType == null ? billType : oldBillType), 2, 4);
            // The "B1B2" test must come before the "B1" test, because any string containing B1B2
            // also contains B1. When UserConfig.BtypeAll is set, the result is "rtbtype" whatever
            // CheckBillInfo returned.
            Context["typename"] = UserConfig.BtypeAll || (btypeAll.IndexOf("B1B2") > -1) ? "rtbtype" : (btypeAll.IndexOf("B1") > -1 ? "rtjtype" : "rtgtype");
            //单价、金额列标题

            String sh = PageParams.ContainsKey("sh") ? PageParams["sh"].ToString() : "0";
            String strProcName = "Gp_QueryOldBill";//加入电销
            // Both procedure names switch to their DX variants only for old bill types 140 and
            // 144. The same test at strProcName1 keeps the two grids on procedures of the same
            // family.
            if (AppUtils.ListContains("140,144", oldBillType))
            {
                strProcName = "Gp_QueryDXBill";
            }
            String ptypeid = PageParams.ContainsKey("ptypeid") ? PageParams["ptypeid"].ToString() : null;

            String startDate = PageParams.ContainsKey("startDate") ? PageParams["startDate"].ToString() : null;
            String endDate = PageParams.ContainsKey("endDate") ? PageParams["endDate"].ToString() : null;
            String dealbtypeid = PageParams.ContainsKey("dealbtypeid") ? PageParams["dealbtypeid"].ToString() : null;
            String etypeid = PageParams.ContainsKey("etypeid") ? PageParams["etypeid"].ToString() : null;;
            String ktypeid = PageParams.ContainsKey("ktypeid") ? PageParams["ktypeid"].ToString() : null;

            String btypeid = PageParams.ContainsKey("btypeid") ? PageParams["btypeid"].ToString() : null;
            
                // An empty or missing stypeid falls back to the user's own StypeID.
                String stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");

                String querytype = "normal";
            // querytype is fixed to "normal" and only reaches the Gp_QueryOldBill call. cid
            // defaults to "0".
            String cid = PageParams.GetValue<string>("cid","0");  
            
            String strProcName1 = "Gp_QueryOldPtype";//加入电销
            if (AppUtils.ListContains("140,144",oldBillType))
            {
                strProcName1 = "Gp_QueryOldDXPtype";
            }
            String billType1 = PageParams.ContainsKey("billType1") ? PageParams["billType1"].ToString() : null;
            String billnumberid1 = PageParams.ContainsKey("billnumberid1") ? PageParams["billnumberid1"].ToString() : null;
                // The 入库 label is used only when billType is 6, 145, 146 or 161. Every other type,
                // including the default "0", shows 出库.
                Context["ktypeTitle"] = (AppUtils.ListContains("6,145,146,161", billType) ? "入库" : "出库");
                //换算率、本位币计量单位
                var mmm=columnInfo(oldBillType, billType);
                string priceText = "";
                string totalText = "";
                string backText = "已按单结算数量";
                string npriceText = "";
                var backVisible = true;
                    //总进价 - 总销售价 - 已退结算数量 - IsCostBack- 单价  
                priceText = mmm[0].ToString();

                    totalText = mmm[1].ToString();
                    backText = mmm[2].ToString();
                    // Example: old bill type 11 with UserConfig.QtySaleBack false gives mmm[3] =
                    // "0", so backVisible becomes false. An unmatched type leaves every title
                    // empty and the column visible.
                    backVisible = mmm[3].ToString() == "1";
                    npriceText = mmm[4].ToString();

            Context["priceTitle"] = priceText;
            Context["totalTitle"] = totalText;
            Context["backTitle"] = backText;
            Context["npriceTitle"] = npriceText;
            Context["backTitleVisible"] = backVisible;
            Context["radioVisible"] = (billType == "45");
            Context["commssionVisible"] = AppUtils.ListContains("140,144", oldBillType) ;
            
            // Gridtype 4 turns on both the tax and the discount columns, 1 turns on only tax, 2
            // only discount, and 3 neither.
            int appCode = UserConfig.Gridtype;
           // 纳税额:1)增值税
            //     2)普通（不可用）
            //     3)销售价扣除折扣后的金额
            //     4)增值税+销售价扣除折扣后的金额
            Context["taxVisible"] = (appCode == 1 || appCode == 4);
            Context["disVisible"] = (appCode == 2 || appCode == 4);

             Context["serialVisible"] = AppUtils.ListContains("2,5,8", AppUtils.GetEdition());  
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;

            Context["kfullname"] = AppUtils.ListContains("34,144", oldBillType) ? "入库仓库" : "出库仓库";                             //仓库名称
            // Cost figures are hidden with "****" only when the user lacks LIMIT_CHECKCOSTPRICE
            // and the old bill type is 34 or 144. limitCost below carries the same condition as a
            // flag.
            Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE || !AppUtils.ListContains("34,144", oldBillType) ? "" : "****";


            IHashObject obj = new HashObject();
            obj["billType"] = oldBillType;
            obj["limitCost"] = !Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,144", oldBillType);
            // Bill types 6, 145 and 146 get the partner list for "cg", and all other types get the
            // one for "1".
            obj["bTypeLx"] = AppUtils.ListContains("6,145,146", billType)? AppUtils.GetBtypeAll("cg"):AppUtils.GetBtypeAll("1") ;
            obj["dealbtypeid"] = dealbtypeid;
            obj["etypeid"] = etypeid;
            obj["btypeid"] = btypeid;

            String dealbname = PageParams.ContainsKey("dealbname") ? PageParams["dealbname"].ToString() : null;
            String efullname = PageParams.ContainsKey("efullname") ? PageParams["efullname"].ToString() : null;
            String bfullname = PageParams.ContainsKey("bfullname") ? PageParams["bfullname"].ToString() : null;
            obj["dealbname"] = dealbname;
            obj["efullname"] = efullname;
            obj["bfullname"] = bfullname;


            Context["stypeid"] = stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);

            Context["obj"] = obj;
            Context["priceTitleVisible"] = SysData.IsForeignCurrency;

            // isini stays 0 unless the key is present. Convert.ToInt32 throws on a non-numeric
            // value rather than defaulting.
            int isini = 0;
            if (PageParams.ContainsKey("isini"))
            {
                isini = Convert.ToInt32(PageParams.GetValue<string>("isini", "0"));
            }

            Context["moneytype"] = SetMoneyType();
            //bug 2080
            Context["dataSource1"] = new OldPtypePagerSource(strProcName1, billnumberid1,
                UserInfo.UserID, billType1, sh);
          
            // The bill source receives oldBillType, not billType, as its bill type, and the
            // current user's ID as operator. The null filters collected above are turned into
            // blanks or today's date in its DoQuery.
            Context["dataSource"] = new OldBillPagerSource(strProcName, startDate, endDate,
                dealbtypeid, etypeid, ktypeid, ptypeid, UserInfo.UserID, oldBillType, sh, stypeid, isini, querytype,cid,btypeid);
            
            //新增是否根据数量和生产日期、有效期录入数据 
            Context["IfUseGoodsNumber"] = (UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0));
            Context["IfUseProduceDate"] = (UserConfig.IfUseProduceDate && SysData.Costing == 3);
            Context["IfUseValidDate"] = (UserConfig.IfUseValidDate && SysData.Costing == 3);
                
        }

        /// <summary>
        /// 获得单价、金额、已退数量列标题及显示设置
        /// </summary>
        /// <returns></returns>
        private string[] columnInfo(string oldBillType , string billType)
        {
            //总进价 - 总销售价 - 已退结算数量 - IsCostBack- 单价  

            string priceText = string.Empty;
            string totalText = string.Empty;
            string backText = string.Empty;
            bool backVisible = true;
            string npriceText = string.Empty;

            // Only old bill types 11, 305, 34, 140 and 144 set titles. For 140 and 144, billType
            // chooses between two label sets, with 142 and 146 choosing the first. For those two
            // types the returned title is always 已按单结算数量 and backVisible keeps its default of
            // true.
            switch (oldBillType) // billtype=34    type=11,305  orderType = 140,144, billType  142,146
             {
                case"11":
                case "305": // 销售开单, 发货单
                    priceText = "销售单价（本位币）";
                    totalText = "销售金额";
                    backText = "已退货数量";
                    backVisible = UserConfig.QtySaleBack;
                    // With foreign currency on, the unit price title names the original currency,
                    // while priceText always names the base currency.
                    npriceText = SysData.IsForeignCurrency ? "销售单价（原币）" : "销售单价";
                    break;
                case"34": // 采购开单
                    priceText = "采购单价（本位币）";
                    totalText = "采购金额";
                    backText = "已退货数量";
                    backVisible = UserConfig.QtyBuyBack;
                    npriceText = SysData.IsForeignCurrency ? "采购单价（原币）" : "采购单价";
                    break;
                case "140":
                        if (billType == "142")
                        {
                            priceText = "委托单价（本位币）";
                            totalText = "委托金额";
                            backText = "已按单结算数量";
                            npriceText = SysData.IsForeignCurrency ? "委托单价（原币）" : "委托单价";
                        }
                        else
                        {
                            priceText = "发货单价（本位币）";
                            totalText = "发货金额";
                            backText = "已按单结算数量";
                            npriceText = SysData.IsForeignCurrency ? "发货单价（原币）" : "发货单价";
                        }
                        break;
                case "144":
                        if (billType == "146")
                        {
                            priceText = "受托单价（本位币）";
                            totalText = "受托金额";
                            backText = "已按单结算数量";
                            npriceText = SysData.IsForeignCurrency ? "受托单价（原币）" : "受托单价";
                        }
                        else
                        {
                            priceText = "收货单价（本位币）";
                            totalText = "收货金额";
                            backText = "已按单结算数量";
                            npriceText = SysData.IsForeignCurrency ? "收货单价（原币）" : "收货单价";
                        }
                        break;
            }
            // backVisible is flattened to "1" or "0" so the whole result fits in one string array.
            return new string[] { priceText, totalText, backText, backVisible ? "1" : "0",npriceText }; 

        }

        /// <summary>
        /// Opens its own DbHelper and disposes it at the end of the using block, after the currency
        /// list has been read.
        /// </summary>
        protected IHashObjectList GetAccountCurrency()
        {
            IHashObjectList accountCurrency;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                accountCurrency = CarpaServer.AC.VoucherBillUtils.GetAccountCurrency(dbHelper);
            }

            return accountCurrency;
        }

        protected IHashObjectList SetMoneyType()
        {
            var data = GetAccountCurrency();
            var empty = new Dictionary<string, object>();
            empty.Add("cid", "");
            empty.Add("usercode", "");
            empty.Add("fullname", "");
            empty.Add("Sysrow", "");
            empty.Add("basistype", "");
            empty.Add("rate", "");
            // The empty row goes in at index 0 so the currency choice starts blank. It carries six
            // keys, cid, usercode, fullname, Sysrow, basistype and rate, each set to "".
            data.Insert(0, new HashObject(empty));
            return data;
        }
    }
}

/// <summary>
/// Fields named to match the arguments passed for dataSource1 in Initialize: procedure name, bill
/// number, operator, bill type and sh.
/// </summary>
[Serializable]
public class OldPtypeParams
{
    public string strProcName1;
    public string billnumberid1;
    public string chvOperatorID1;
    public string billType1;
    public string sh1;
}
