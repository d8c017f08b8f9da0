/*
 * Serves a page for editing sale-plan bills: a header row in SalePlanBill plus per-branch detail
 * rows in SalePlanBillDetail. Initialize fills the page Context with the plan list, the bill to
 * show and permission flags; getData either loads an existing bill through getPlanData,
 * getBillData and getDetailData or builds a blank one through newBill and getNumber. SaveBillData
 * first checks every grid row's branch against other bills of the same plan, and only if none
 * clash writes the header and detail rows inside one transaction on a single DbHelper.
 * BillDetailSource is a pager data source that returns the raw detail rows for one vchcode.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.SysUtils;
using System.Collections;
using System.Data.SqlClient;

namespace CarpaServer.SalePlan
{
    [NeedLogin]
    public class SalePlanBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The plan list is the same set GetSalePlanList returns for the current user; the
            // client presumably uses it to choose a plan, whose dates come from dropDownDate.
            Context["planlist"] = GetSalePlanList();

            Context["billetype"] = AppUtils.UserInfo.UserName;
            // getData receives PageParams, so a request carrying both saleplanid and vchcode opens
            // that bill, and any other request gets a new bill with a freshly generated number.
            Context["Bill"] = getData(PageParams);
            // The "enable" page parameter is exposed both inverted and as given, and the two save
            // permissions below are granted only when it is false, while the print permission
            // ignores it.
            Context["enable"] = !PageParams.GetValue<bool>("enable");
            Context["enable2"] = PageParams.GetValue<bool>("enable");
            Context["ConfigNum_Total"] = AppUtils.ConfigNum.Pub_Total;
            Context["LSJHD_BC"] = UserLimit.LSJHD_BC && !PageParams.GetValue<bool>("enable");
            Context["LSJHD_SHBBC"] = UserLimit.LSJHD_SHBBC && !PageParams.GetValue<bool>("enable");
            Context["LSJHD_DY"] = UserLimit.LSJHD_DY;
            Context["Branchid"] = AppUtils.UserInfo.BranchID;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote lets the value sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil; null stays null, and string.Format then writes it as
            // an empty string between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取销售方案
        /// </summary>
        public IHashObjectList GetSalePlanList()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // LEFT JOIN keeps plans with no matching employee, but their e.BranchId is then
                // NULL and the EXISTS comparison fails, so only plans whose employee shares a
                // branch with the current user are listed.
                string sql = @"SELECT s.SalePlanID,s.SalePlanName FROM SalePlanConfig s LEFT JOIN Employee e ON s.EtypeID = e.TypeId WHERE EXISTS(SELECT 1 FROM Employee WHERE TypeId = @OperatorID AND BranchId = e.BranchId)";
                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(sql);
            }
        }

        /// <summary>
        /// 获取单据编号
        /// </summary>
        /// <returns></returns>
        public String getNumber()
        {
            string billNumber = "LSJHD-";     //UCode(“零售计划单”缩写）+日期（yyyy-MM-dd）+编号（位数统一）
            // The date is today's server date, not the bill date, so a bill keeps the number
            // generated when it was first numbered.
            string date=DateTime.Now.Date.ToString("yyyy-MM-dd");
            billNumber += date;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // The search for '-' starts at position 15, past the two dashes inside the date,
                // so it finds the dash after the date at position 17 and reads up to five
                // characters after it as the sequence; ISNULL makes the first bill of a day get 1,
                // and every bill whose number contains today's date counts toward the maximum.
                string sql = string.Format(@"SELECT ISNULL(MAX(CAST(SUBSTRING(BillNumber,CHARINDEX('-',BillNumber,15)+1,5)AS INT)),0)+1 FROM SalePlanBill WHERE BillNumber LIKE '%{0}%'",
                    date);
                int num = dbHelper.ExecuteIntSQL(sql);
                // Left-pads to four digits by keeping the last four characters: 7 gives "00007"
                // and then "0007", while 12345 gives "000012345" and then "2345".
                billNumber += "-" + ("0000" + num).Substring(("0000" + num).Length - 4, 4);
            }
            return billNumber;
        }
        [WebMethod]
        public IHashObjectList dropDownDate(string saleplanid)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns an empty list when the plan id matches no configuration.
                string sql = @"SELECT StartDate,EndDate FROM dbo.SalePlanConfig  WHERE SalePlanID = @SalePlanID";
                dbHelper.AddParameter("@SalePlanID", saleplanid);
                IHashObjectList hol = dbHelper.Select(sql);
                return hol;
            }
        }
        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public HashObject SaveBillData(IHashObject data, int flag)
        {
            // ret starts as state 0, which is what the caller receives when an exception is
            // caught; state 2 means a branch clash and state 1 means the bill was saved.
            HashObject ret = new HashObject();
            ret["state"] = 0;
            ret["rowindex"] = 0;
            ret["branchid"] = "";
            ret["branchname"] = "";
            //判断有没有已经在该销售计划中被占用的门店
            IList ilist = data.GetValue<IList>("xwgrid");
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    int i = 1;
                    int count = 0;
                    bool flagb = false;

                    // Checks every row before writing anything, so a single clash blocks the whole
                    // save; each row's branch is compared with detail rows of other bills (VchCode
                    // differs) under the same plan.
                    foreach (HashObject hash in ilist)
                    {
                        count = dbHelper.ExecuteIntSQL(string.Format("SELECT 1 FROM SalePlanBill a INNER JOIN SalePlanBillDetail b ON a.VchCode = b.VchCode WHERE a.VchCode <>{0} AND a.SalePlanID = {1} AND b.BranchID = '{2}'", data.GetValue<int>("vchcode"), data.GetValue<int>("saleplanid"), EscapeSql(hash.GetValue<string>("branchid"))));
                        // The query selects the constant 1, so a branch already used by another
                        // bill of this plan yields 1.
                        if (count == 1)
                        {
                            // The first clash sets state 2 and records its 1-based row index;
                            // later clashes are only appended, so three clashing rows give ids
                            // like "a,b,c" with the row index of "a".
                            if (flagb)
                            {
                                ret["branchid"] += "," + hash.GetValue<string>("branchid");
                                ret["branchname"] += "," + hash.GetValue<string>("bcfullname");
                            }
                            else
                            {
                                flagb = true;
                                ret["state"] = 2;
                                ret["rowindex"] = i;
                                ret["branchid"] = hash.GetValue<string>("branchid");
                                ret["branchname"] = hash.GetValue<string>("bcfullname");
                            }
                        }
                        i++;
                    }
                    if (flagb)
                    {
                        return ret;
                    }
                    else
                    {
                        // The transaction starts only after the clash check and covers the header
                        // write and all detail writes, so a failure in any detail row rolls back
                        // the header as well.
                        dbHelper.BeginTransaction();
                        int vchcode = 0;
                        string billdate = data.GetValue<DateTime>("billdate").ToString("yyyy-MM-dd");
                        int saleplanid = data.GetValue<int>("saleplanid");
                        string billnumber;
                        // Flags 1 and 2 create a new bill and take a new number and the current
                        // user as maker; any other flag updates the bill and keeps the number and
                        // maker sent by the client.
                        billnumber = flag == 1 || flag == 2 ? getNumber() : data.GetValue<string>("billnumber");
                        string makebilletypeid;
                        makebilletypeid = flag == 1 || flag == 2 ? AppUtils.UserInfo.UserID : data.GetValue<string>("makebilletypeid");
                        string makeetypeid = data.GetValue<string>("makeetypeid");
                        string comment = data.GetValue<string>("comment");
                        string billstate;
                        // Flags 2 and 4 mark the bill approved and stamp the current user and time
                        // as auditor; other flags clear the auditor fields to empty strings and
                        // set state 0.
                        billstate = flag == 2 || flag == 4 ? "1" : "0";//计划单审核通过时状态置为1
                        string aduitetypeid;
                        aduitetypeid = flag == 2 || flag == 4 ? AppUtils.UserInfo.UserID : "";
                        string aduitdate;
                        aduitdate = flag == 2 || flag == 4 ? DateTime.Now.ToString() : "";
                        // A missing vchcode key is read as 0, which only matters for the update
                        // branch, because the insert branch ignores it.
                        vchcode = ((IDictionary<string,object>)data).Keys.Contains("vchcode")?data.GetValue<int>("vchcode"):0;
                        string sql = "";         //sql语句
                        if (flag == 1 || flag == 2)
                        {
                            // Appending SELECT @@IDENTITY in the same batch returns the new header
                            // key as the first row, so the insert and update paths can both be
                            // read through the "vchcode" column.
                            sql = @"insert into SalePlanBill (SalePlanID,BillDate,BillNumber,MakeBillEtypeID,MakeEtypeID,Comment,BillState,AduitEtypeID,AduitDate) values({0},'{1}','{2}','{3}','{4}','{5}',{6},'{7}','{8}') SELECT @@IDENTITY AS vchcode";
                            sql = string.Format(sql, saleplanid, billdate, EscapeSql(billnumber), EscapeSql(makebilletypeid), EscapeSql(makeetypeid), EscapeSql(comment), billstate, EscapeSql(aduitetypeid), EscapeSql(aduitdate));
                        }
                        else
                        { 
                            // The update echoes the given vchcode back in the same shape as the
                            // insert path, so the code after this treats both alike.
                            sql = @"update SalePlanBill set SalePlanID={0},BillDate='{1}', BillNumber='{2}',MakeBillEtypeID='{3}',MakeEtypeID='{4}', Comment='{5}', BillState={6}, AduitEtypeID='{7}', AduitDate='{8}' where Vchcode={9} SELECT {9} AS vchcode";
                            sql = string.Format(sql, saleplanid, billdate, EscapeSql(billnumber), EscapeSql(makebilletypeid), EscapeSql(makeetypeid), EscapeSql(comment), billstate, EscapeSql(aduitetypeid), EscapeSql(aduitdate), vchcode);
                        }
                      
                        var hash = AppUtils.ConvertDataRowToHashObject(dbHelper.ExecuteFirstRowSQL(sql));
                        var retvchcode = hash.GetValue<int>("vchcode");
                        // Detail rows are written only when a grid list was sent and the header
                        // returned a nonzero key; the insert path uses the key just returned,
                        // while the update path uses the vchcode taken from the request.
                        if (ilist != null && retvchcode != 0)
                        {
                            if (flag == 1 || flag == 2)
                            {
                                saveBillDetail(dbHelper, ilist, retvchcode);
                            }
                            else { updateBillDetail(dbHelper, ilist, vchcode); }
                        }
                        dbHelper.CommitTransaction();
                        ret["state"] = 1;
                        return ret;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception rolls back and returns ret unchanged, so the caller sees state
                    // 0, or the values already set if the failure came during the clash check.
                    dbHelper.RollbackTransaction();
                    return ret;
                }


            }




        }

        /// <summary>
        /// 保存单据详情
        /// </summary>
        /// <param name="list"></param>
        /// <param name="vchcode"></param>
        public void saveBillDetail(DbHelper dbHelper, IList list, int vchcode)
        {
            try
            {
                // Runs on the caller's DbHelper, so each insert joins the transaction SaveBillData
                // opened; the vchcode is the header key that SaveBillData obtained from the
                // insert.
                foreach (IHashObject hash in list)
                {
                    string branchid = hash.GetValue<string>("branchid");
                    string etypeid = hash.GetValue<string>("etypeid");
                    decimal salecount = hash.GetValue<decimal>("salecount");
                    decimal averagesaleprice = hash.GetValue<decimal>("averagesaleprice");
                    decimal salemoney = hash.GetValue<decimal>("salemoney");
                    String sql = @"insert into SalePlanBillDetail (Vchcode,Branchid,EtypeID,SaleCount,AverageSalePrice,SaleMoney) values({0},'{1}','{2}',{3},{4},{5})";
                    sql = string.Format(sql, vchcode, EscapeSql(branchid), EscapeSql(etypeid), salecount, averagesaleprice, salemoney);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing keeps only the message, which sends control to SaveBillData's catch
                // and rolls the whole save back.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 修改单据详情
        /// </summary>
        /// <param name="list"></param>
        /// <param name="vchcode"></param>
        public void updateBillDetail(DbHelper dbHelper, IList list, int vchcode)
        {
            try
            {
                // Replaces the detail set wholesale: every existing row for the bill is deleted
                // and the posted rows are inserted again, so a row left out of the list is
                // removed.
                string del = string.Format("delete from SalePlanBillDetail where vchcode={0}", vchcode);
                dbHelper.ExecuteNonQuerySQL(del);
                foreach (IHashObject hash in list)
                {
                    string sql = @"insert into SalePlanBillDetail (Vchcode,BranchID,EtypeID,SaleCount,AverageSalePrice,SaleMoney) values({0},'{1}','{2}',{3},{4},{5})";
                    string branchid = hash.GetValue<string>("branchid");
                    string etypeid = hash.GetValue<string>("etypeid");
                    decimal salecount = hash.GetValue<decimal>("salecount");
                    decimal averagesaleprice = hash.GetValue<decimal>("averagesaleprice");
                    decimal salemoney = hash.GetValue<decimal>("salemoney");
                    sql = string.Format(sql, vchcode, EscapeSql(branchid), EscapeSql(etypeid), salecount, averagesaleprice, salemoney);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 新单据
        /// </summary>
        /// <returns></returns>
        public IHashObject newBill()
        {
            // The blank bill carries the current user as both maker and the employee field, the
            // current date from AppUtils, and a number taken from getNumber when the page opens.
            IHashObject hash = new HashObject();
            hash["makebillfullname"] = AppUtils.UserInfo.UserName;
            hash["makebilletypeid"] = AppUtils.UserInfo.UserID;
            hash["startdate"] = "";
            hash["enddate"] = "";
            hash["billdate"] = AppUtils.GetCruDate();
            hash["saleplanid"] = "";
            hash["makeetypeid"] = AppUtils.UserInfo.UserID;
            hash["efullname"] = AppUtils.UserInfo.UserName;
            hash["comment"] = "";
            hash["billnumber"] = getNumber();
            return hash;
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public IHashObject getData(IHashObject obj)
        {
            int saleplanid = PageParams.GetValue<int>("saleplanid");
            int vchcode = PageParams.GetValue<int>("vchcode");
            // An existing bill needs both ids; if either is zero a new bill is built instead, even
            // if the other id points at a saved bill.
            if (saleplanid != 0 && vchcode != 0)
            {
                IHashObject ihash = getPlanData(obj);
                IHashObject hash = getBillData(obj);
                IHashObjectList ilist = getDetailData(obj);
                //添加日期进去
                hash.CopyTo(ihash);
                ihash.Add("xwgrid", ilist);
                //添加制单人
                ihash.Add("makebillfullname", obj["makebillfullname"].ToString());
                ihash.Add("makebilletypeid", obj["makebilletypeid"].ToString());


                return ihash;
            }
            else
                return newBill();
        }
        public IHashObject getPlanData(IHashObject obj)
        {
            int saleplanid = obj.GetValue<int>("saleplanid");
            // Returns null for a zero plan id; getData only calls this after checking the id is
            // nonzero.
            if (saleplanid != 0)
            {
                using (var dbHelper = AppUtils.CreateDbHelper())
                {

                    try
                    {
                        // The integer id is placed between quotes, so SQL Server compares it as a
                        // string literal converted to the column's type.
                        string sql = @"select StartDate,EndDate,SalePlanID from SalePlanConfig where SalePlanID='{0}'";
                        sql = string.Format(sql, saleplanid);
                        return dbHelper.SelectFirstRow(sql);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
            else
                return null;

        }
        public IHashObject getBillData(IHashObject obj)
        {
            int vchcode = obj.GetValue<int>("vchcode");
            if (vchcode != 0)
            {
                using (var dbHelper = AppUtils.CreateDbHelper())
                {

                    try
                    {
                        // The LEFT JOIN keeps the bill even when its employee id has no matching
                        // employee, in which case efullname is null.
                        string sql = @"select BillDate,BillNumber,a.Comment,MakeEtypeID,e.fullname as efullname from SalePlanBill a left join employee e on a.makeetypeid=e.typeid where VchCode={0}";
                        sql = string.Format(sql, vchcode);
                        return dbHelper.SelectFirstRow(sql);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
            else
                return null;

        }
        public IHashObjectList getDetailData(IHashObject obj)
        {
            int vchcode = obj.GetValue<int>("vchcode");
            if (vchcode != 0)
            {
                using (var dbHelper = AppUtils.CreateDbHelper())
                {

                    try
                    {
                        // The comma joins are inner joins, so a detail row whose branch or
                        // employee is not found in branch or employee is left out of the result.
                        string sql = @"select a.branchid ,a.etypeid,b.fullname as bcfullname, e.fullname as efullname ,SaleCount,AverageSalePrice ,SaleMoney from (select BranchID,EtypeID,SaleCount,AverageSalePrice,SaleMoney from SalePlanBillDetail where vchcode={0}) as a ,branch b,employee e where a.branchid=b.branchid and a.etypeid=e.typeid";
                        sql = string.Format(sql, vchcode);
                        return dbHelper.Select(sql);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
            else
                return new HashObjectList();

        }
        [Serializable]
        public class BillDetailSource : XWDbPagerDataSource
        {
            /// <summary>
            /// Opens its own connection from the user's connection string and keeps the page
            /// parameters as the query parameters that DoQuery reads later.
            /// </summary>
            public BillDetailSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }               


            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                // Reads vchcode from the stored page parameters on each query; a zero id returns a
                // DataTable with no columns and no rows instead of running the query.
                int vchcode = queryParams.GetValue<int>("vchcode");
                if (vchcode != 0)
                {
                    try
                    {
                        // Unlike getDetailData, this query returns ids only, with no branch or
                        // employee names, and does not drop rows that lack a matching branch or
                        // employee.
                        string sql = @"select BranchID,EtypeID,SaleCount,AverageSalePrice,SaleMoney from SalePlanBillDetail where vchcode={0}";
                        sql = string.Format(sql, vchcode);
                        return dbHelper.ExecuteSQL(sql);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    DataTable dt = new DataTable();
                    return dt;
                }
            }


        } 
    }

}
