/*
 * Serves a page built on per-user temporary AutoPh data. Initialize fills the page context with
 * the current date, an operation list, the price and discount type options the user may pick, and
 * numeric precision settings. When asked, it first clears the user's temporary AutoPh rows.
 * GetPriceDiscount backs both option lists and is called twice during Initialize. The two web
 * methods are called later from the page: GetBillPtypeData fetches product quantities for chosen
 * bills through a stored procedure, and GetDefaultInfoList builds one row per branch with its
 * default stock and its price and discount types.
 */
using System;
using System.Collections;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.vch;

namespace CarpaServer.PH
{
    /// <summary>
    /// BCTypePHWithRuleService 的服务端脚本
    /// </summary>
    public class BCTypePHWithRuleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();            
            Context["title"] = "按规则配货";
            Context["Date"] = AppUtils.GetCruDate();
            Context["sendType"] = VchServiceUtils_Config.GetOperationInfos(8, AppUtils.UserInfo.BranchID);
            Context["PriceData"] = GetPriceDiscount("P", AppUtils.UserInfo.UserID);
            Context["DiscountData"] = GetPriceDiscount("D", AppUtils.UserInfo.UserID);
            Context["ConfigNum_Qty"] = AppUtils.ConfigNum.Pub_Qty;
            Context["ConfigNum_Price"] = AppUtils.ConfigNum.Pub_Price;
            // Precision is six digits beyond the quantity precision; for example, Pub_Qty = 2
            // gives 8.
            Context["DecimalPrecision"] = AppUtils.ConfigNum.Pub_Qty + 6;  

            // The page must pass delTempBill as a boolean, because a null value makes the unboxing
            // cast throw. When it is true, the current user's rows in both temp tables are removed
            // before the page loads.
            if ((bool)PageParams["delTempBill"])
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Both DELETE statements run as one batch keyed by the user ID, so grid rows
                    // and title rows are cleared together inside the transaction.
                    string sql = "delete AutoPhGrdData WHERE Etypeid = @etypeid " +
                                 " delete AutoPhTitleData WHERE Etypeid = @etypeid";

                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                    dbHelper.ExecuteNonQuerySQL(sql);
                    dbHelper.CommitTransaction();
                }
            }
             
            
        }

        /// <summary>
        /// 查询价格类型
        /// </summary>
        /// <param name="flag">标识P价格类型，D折扣类型</param>
        public IList GetPriceDiscount(string flag, string Etypeid)
        {

            // Any flag other than "P" is treated as the discount case. Every result starts with a
            // blank row (id '', SortLevel 0) joined by UNION, so the dropdown offers an empty
            // choice, and ORDER BY SortLevel sorts the whole union.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (flag == "P")
                {
                    // User ID "00000" gets every price type of type R or S. Other users only get
                    // types whose ID appears as an ActionID in their EmployeePower rows for
                    // modules 1201, 1202 and 1203.
                    if (Etypeid == "00000")
                    {
                        return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(@"Select '' as id, ' ' as priceName, '' as displayName, 0 AS SortLevel
Union 
Select r.PriceTypeid as id, r.priceName, r.displayName, SortLevel  from PriceType R    
where  R.Type in ('R','S') ORDER BY SortLevel"));
                    }
                    else
                    {
                        // The last branch of the union repeats the permission join for type 'R'
                        // only, and UNION drops rows the earlier branch already returned.
                        dbHelper.AddParameter("@etypeid", Etypeid);
                        return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(@"Select '' as id, ' ' as priceName, '' as displayName, 0 AS SortLevel 
 Union  
Select r.PriceTypeid as id, r.priceName, r.displayName, SortLevel  from ( SELECT A.* FROM PriceType A INNER JOIN 
(SELECT ActionID FROM EmployeePower WHERE Etypeid=@etypeid AND ModuleID in(1201,1202,1203) 
)B ON A.PriceTypeID=B.ActionID ) R   
 where  R.Type in ('R','S')
 Union
 Select PriceTypeid as id, priceName, displayName, SortLevel From 
(SELECT A.* FROM PriceType A INNER JOIN 
(SELECT ActionID FROM EmployeePower WHERE Etypeid=@etypeid AND ModuleID in(1201,1202,1203) 
)B ON A.PriceTypeID=B.ActionID ) R
where R.type='R' ORDER BY SortLevel"));
                    }
                }
                else
                {
                    // This follows the same pattern as the price branch, limited to type 'D'.
                    if (Etypeid == "00000")
                    {
                        return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(@"Select '' as id, ' ' as priceName, '' as displayName, 0 AS SortLevel 
Union 
Select r.PriceTypeid as id, r.priceName, r.displayName, SortLevel  from PriceType R    
where  R.Type in ('D') ORDER BY SortLevel"));
                    }
                    else
                    {
                        dbHelper.AddParameter("@etypeid", Etypeid);
                        return AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(@"Select '' as id, ' ' as priceName, '' as displayName, 0 AS SortLevel 
Union
Select r.PriceTypeid as id, r.priceName, r.displayName, SortLevel  from ( SELECT A.* FROM PriceType A INNER JOIN 
(SELECT ActionID FROM EmployeePower WHERE Etypeid=@etypeid AND ModuleID in(1201,1202,1203) 
)B ON A.PriceTypeID=B.ActionID ) R   
 where  R.Type in ('D') ORDER BY SortLevel"));
                    }
                }
            }
        }

        /// <summary>
        /// Passes the bill list, branch, stock and order flag straight to the stored procedure
        /// together with the current user ID, and returns the procedure's result table as a list.
        /// </summary>
        [WebMethod()]
        public IList GetBillPtypeData(string vchlist, string branchid, string ktypeid, int isorder)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = new DataTable();
                dbHelper.AddParameter("Vchlist", vchlist);
                dbHelper.AddParameter("BranchId", branchid);
                dbHelper.AddParameter("KtypeId", ktypeid);
                dbHelper.AddParameter("IsOrder", isorder);
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);              
                dt = dbHelper.ExecuteProcedure("GetAutoPhPtyeQtyFromBill_BS");
                return AppUtils.ConvertDataTableToList(dt);
            }
        }

        /// <summary>
        /// Each input item is reshaped into one output row. With isBranchGroup the item carries
        /// usercode, fullname, branchid and proportion. Otherwise it already uses the bc* keys, and
        /// proportion is fixed at 1.
        /// </summary>
        [WebMethod()]
        public IList GetDefaultInfoList(IList branchidList, bool isBranchGroup)
        { 
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IList resultList = new HashObjectList();
                foreach (IHashObject item in branchidList)
                {
                    IHashObject info = new HashObject();
                    IHashObject bkinfo = new HashObject();
                    if (isBranchGroup)
                    {
                        info["bcusercode"] = item.GetValue<string>("usercode");
                        info["bcfullname"] = item.GetValue<string>("fullname");
                        info["bctypeid"] = item.GetValue<string>("branchid");
                        info["proportion"] = item.GetValue<int>("proportion");                     
                    }
                    else
                    {
                        info["bcusercode"] = item.GetValue<string>("bcusercode");
                        info["bcfullname"] = item.GetValue<string>("bcfullname");
                        info["bctypeid"] = item.GetValue<string>("bctypeid");
                        info["proportion"] = 1;                        
                    }
                    // istjph starts false for every row built here.
                    info["istjph"] = false;
                    try
                    {
                        // Finds the branch's default stock that is not deleted and has SonNum = 0.
                        // The LEFT JOIN to BtypeDistribute with Type 4 supplies the price and
                        // discount type IDs, which fall back to '' when no such row exists.
                        dbHelper.AddParameter("@branchid", info["bctypeid"]);
                        bkinfo = AppUtils.ConvertDataRowToHashObject(dbHelper.ExecuteSingleRowSQL("SELECT s.typeid,s.FullName,ISNULL(bd.PriceTypeid,'') AS PriceTypeid,ISNULL(bd.DiscountTypeId,'') AS DiscountTypeId FROM Stock s LEFT JOIN BtypeDistribute bd ON s.BranchID = bd.BranchID AND bd.Type = 4 WHERE s.BranchID = @branchid AND s.IsDefault = 1 AND s.SonNum = 0 AND s.Deleted = 0"));
                    }
                    catch
                    {
                        // A failed lookup is caught, so one branch cannot abort the whole list,
                        // and the loop goes on with the next item.
                        bkinfo["kfullname"] = "";
                        bkinfo["ktypeid"] = "";
                        bkinfo["price"] = "";
                        bkinfo["discount"] = "";
                    }
                    // The output row takes the stock name, stock ID, price type and discount type
                    // from the looked-up row.
                    info["kfullname"] = bkinfo.GetValue<string>("fullname");
                    info["ktypeid"] = bkinfo.GetValue<string>("typeid");
                    info["price"] = bkinfo.GetValue<string>("pricetypeid");
                    info["discount"] = bkinfo.GetValue<string>("discounttypeid");
                    resultList.Add(info);
                }
                return resultList;
            }
        }
    }
}
