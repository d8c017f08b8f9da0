/*
 * Loads and saves the opening record and detail rows for one ptype, btype, stype and type.
 * Initialize calls QueryCommissionInitPtypeBaseInfo to read the product header, then
 * QueryCommissionInitDetail for its detail rows, and puts both into Context with flags derived
 * from the stype's opening flag and the cost-price right. Save validates the ids through
 * doSaveCheck, packs the detail rows into a seven-column DataTable and sends header and table to
 * GP_CommissionInitInsert inside one transaction.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class CommissionInitEditGridService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject baseInfo;
            string ptypeId, btypeId, type, stypeId;
            // The out values carry the ids read from PageParams, so the detail query and flags
            // below use the same defaults.
            QueryCommissionInitPtypeBaseInfo(out baseInfo, out ptypeId, out btypeId, out type, out stypeId);

            IHashObjectList items = QueryCommissionInitDetail(ptypeId, btypeId, stypeId, type);

            // isInit is stored with the header and also drives the two Context flags below.
            bool isInit = CarpaServer.Service.ServiceUtils.GetIniSflag(stypeId);
            baseInfo["initSflag"] = isInit;
            // details may be null, because QueryCommissionInitDetail returns null when its
            // procedure throws.
            baseInfo["details"] = items;

            Context["baseInfo"] = baseInfo;
            // Type "140" loads the btype list with argument "1"; every other type uses "cg".
            Context["bTypeLx"] = (type == "140" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg"));

            // IsReadOnly is always the negation of IsEnabled: isInit false with the right granted
            // gives IsEnabled true and IsReadOnly false, while isInit true gives false and true
            // whatever the right.
            Context["IsEnabled"] = !isInit && (Limit.LIMIT_CHECKCOSTPRICE);
            Context["IsReadOnly"] = isInit || (!Limit.LIMIT_CHECKCOSTPRICE );
        }

        private void QueryCommissionInitPtypeBaseInfo(out IHashObject baseInfo, out string ptypeid, out string btypeid, out string type, out string stypeid)
        {
            // Missing ids become empty strings; stypeid falls back to the user's own stype.
            ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty) ?? string.Empty;
            btypeid = PageParams.GetValue<string>("btypeid", string.Empty) ?? string.Empty;
            string ktypeid = PageParams.GetValue<string>("ktypeid", string.Empty) ?? string.Empty;
            type = PageParams.GetValue<string>("type", string.Empty) ?? string.Empty;
            stypeid = PageParams.GetValue<string>("stypeid", UserInfo.StypeID) ?? UserInfo.StypeID;
            baseInfo = new HashObject();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList baseAndStockMcountItems = null;
                IHashObject mcount = null;
                try
                {
                    IHashObject queryParams = new HashObject();
                    queryParams["Ptypeid"] = ptypeid;
                    queryParams["bTypeId"] = btypeid;
                    queryParams["sTypeId"] = stypeid;
                    queryParams["type"] = type;
                    // Quantities, prices and totals are sent as 0 and explain as empty; the
                    // results used from this call are the first product row and the output values
                    // returned in mcount.
                    queryParams["qty"] = 0;
                    queryParams["price"] = 0;
                    queryParams["costprice"] = 0;
                    queryParams["costtotal"] = 0;
                    queryParams["total"] = 0;
                    queryParams["explain"] = string.Empty;

                    baseAndStockMcountItems = dbHelper.ProcedureSelectAndOutputParameter("GP_CommissionInitQueryPTypeInfo", out mcount, queryParams);
                }
                catch (System.Exception)
                {
                    AppUtils.CheckError(true, "商品信息读取失败, 请确认后重试!");
                }

                // The header needs at least one row and a non-null mcount; otherwise the not-found
                // message is reported.
                AppUtils.CheckError(!(baseAndStockMcountItems != null && baseAndStockMcountItems.Count >= 1 && mcount != null), "商品信息读取失败, 商品不存在或已经被删除, 请确认后重试!");

                // Only the first row is used, and mcount is copied in after it.
                baseAndStockMcountItems[0].CopyTo(baseInfo);
                mcount.CopyTo(baseInfo);
            }

            // The request ids are written after both copies, so they replace any same-named values
            // read from the database.
            baseInfo["ptypeid"] = ptypeid;
            baseInfo["ktypeid"] = ktypeid;
            baseInfo["btypeid"] = btypeid;
            baseInfo["stypeid"] = stypeid;
            baseInfo["type"] = type;

            // Display names for the btype and stype are looked up separately by id.
            baseInfo["btypefullname"] = AppUtils.GetBaseFullName("btype", btypeid);
            baseInfo["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
        }

        /// <summary>
        /// 读取期初串码序列
        /// </summary>
        public IHashObjectList QueryCommissionInitDetail(string pTypeId, string bTypeId, string sTypeId, string type)
        {
            IHashObjectList items;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@pTypeId", pTypeId);
                dbHelper.AddParameter("@bTypeId", bTypeId);
                dbHelper.AddParameter("@sTypeId", sTypeId);
                dbHelper.AddParameter("@type", type);

                // A failing procedure is not reported: the caller receives null instead of an
                // error.
                try
                {
                    items = dbHelper.ProcedureSelect("GP_CommissionInitQueryDetails");
                }
                catch(Exception)
                {
                    return null;
                }
            }

            return  items;
        }

        [WebMethod]
        public bool Save(IHashObject data, bool isGridVisible)
        {
            // Missing ids become empty strings and stypeid defaults to "00001"; type and explain
            // are read by indexer and ToString, so both keys must be present and non-null.
            string btypeid = data.GetValue<string>("btypeid", string.Empty) ?? string.Empty;
            string ptypeid = data.GetValue<string>("ptypeid", string.Empty) ?? string.Empty;
            string ktypeid = data.GetValue<string>("ktypeid", string.Empty) ?? string.Empty;
            string stypeid = data.GetValue<string>("stypeid", "00001") ?? "00001";
            string type = data["type"].ToString();
            string explain = data["explain"].ToString();
            decimal qty = data.GetValue<decimal>("qty",0);
            decimal price = data.GetValue<decimal>("price",0);
            decimal costprice = data.GetValue<decimal>("costprice",0); ;
            decimal total = data.GetValue<decimal>("total",0);
            decimal costtotal = data.GetValue<decimal>("costtotal",0);

            // When price is 0 the total is recomputed as qty * 0, so a nonzero total sent by the
            // page is replaced by 0; for example qty 5, price 0, total 40 saves total 0. The same
            // rule applies to costprice and costtotal below.
            if (price == 0)
                total = qty * price;

            if (costprice == 0)
                costtotal = qty * costprice;

            // Validation runs before any table is built or the database is touched.
            doSaveCheck(btypeid, ptypeid, ktypeid);

            // Rows are filled by position, so the order of these names must match the order of the
            // row[i++] assignments below.
            string[] columnNames = new string[] { "qty", "nqty", "goodsnumber", "itemid", "iscombined", "producedate", "validdate" };
            // Columns added by name alone default to the string type, so numbers and dates are
            // held as text in this table.
            System.Data.DataTable itemTable = new System.Data.DataTable();
            foreach (string name in columnNames)
            {
                itemTable.Columns.Add(name);
            }

            if (isGridVisible)
            {
                // With the grid visible each detail item becomes one row; dates are reparsed and
                // written as yyyy-MM-dd, and an empty date stays empty.
                foreach (IHashObject item in (System.Collections.IList)data["details"])
                {
                    System.Data.DataRow row = itemTable.NewRow();
                    int i = 0;
                    row[i++] = item.GetValue<decimal>("qty",0);
                    row[i++] = item.GetValue<decimal>("nqty",0);
                    row[i++] = item.GetValue<string>("goodsnumber", string.Empty) ?? string.Empty;
                    row[i++] = item.GetValue<int>("itemid",0);
                    row[i++] = item.GetValue<int>("iscombined",0);
                    string producedate = item.GetValue<string>("producedate", string.Empty) ?? string.Empty;
                    string validdate = item.GetValue<string>("validdate", string.Empty) ?? string.Empty;
                    // Convert.ToDateTime throws on text it cannot parse, and that happens before
                    // the transaction below is opened.
                    row[i++] = producedate != string.Empty ? Convert.ToDateTime(producedate).ToString("yyyy-MM-dd") : string.Empty;
                    row[i++] = validdate != string.Empty ? Convert.ToDateTime(validdate).ToString("yyyy-MM-dd") : string.Empty;
                    itemTable.Rows.Add(row);
                }
            }
            else
            {
                // Without the grid a single row carries the header qty and nqty, with empty
                // goodsnumber and dates and zero ids.
                System.Data.DataRow row = itemTable.NewRow();
                int i = 0;
                row[i++] = data.GetValue<decimal>("qty",0);
                row[i++] = data.GetValue<decimal>("nqty",0);
                row[i++] = string.Empty;
                row[i++] = 0;
                row[i++] = 0;
                row[i++] = string.Empty;
                row[i++] = string.Empty;
                itemTable.Rows.Add(row);
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // 开始保存数据
                try
                {
                    // The insert runs inside a transaction that is rolled back on any exception
                    // and committed only after the procedure returns.
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("@PTypeId", ptypeid);
                    dbHelper.AddParameter("@KTypeId", ktypeid);
                    dbHelper.AddParameter("@BTypeId", btypeid);
                    dbHelper.AddParameter("@STypeId", stypeid);
                    dbHelper.AddParameter("@Type", type);
                    dbHelper.AddParameter("@Qty", qty);
                    dbHelper.AddParameter("@CostTotal", costtotal);
                    dbHelper.AddParameter("@Total", total);
                    dbHelper.AddParameter("@Explain", explain);
                    // The whole detail table is passed as one parameter.
                    dbHelper.AddParameter("@Detail", itemTable);
                    dbHelper.ExecuteNonQueryProcedure("GP_CommissionInitInsert");
                }
                catch (System.Exception)
                {
                    dbHelper.RollbackTransaction();
                    // The message text depends on whether type is "140".
                    AppUtils.CheckError(true, (type == "140" ? "委托代销期初" : "受托代销期初") + "失败， 请确认后重试!");
                    return false;
                }
                dbHelper.CommitTransaction();
            }
            
            return true;
        }

        /// <summary>
        /// 保存本页期初的前期检查
        /// </summary>
        /// <param name="btypeid">往来单位</param>
        /// <param name="ptypeid">商品编号</param>
        /// <param name="ktypeid">仓库编号</param>
        private void doSaveCheck(string btypeid, string ptypeid, string ktypeid)
        {
            // The error needs both conditions: iniCanModify is "F" and the warehouse's opening
            // flag is set.
            AppUtils.CheckError(SysData.iniCanModify == "F"&& CarpaServer.Service.ServiceUtils.GetIniKflag(ktypeid)
                    , "当前仓库所属分支机构已开帐, 不能修改期初!");

            // 判断商品编号是否合法
            AppUtils.CheckError(!AppUtils.GetBaseInfo("ptype", ptypeid, 3), "商品信息无效, 请确认后重试!");

            // 判断供应商编号是否存在和是否合法
            AppUtils.CheckError(!AppUtils.GetBaseInfo("btype", btypeid, 3), "往来单位信息无效, 请确认后重试!");
        }
    }
}
