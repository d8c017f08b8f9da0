/*
 * Serves the voucher query page. Initialize puts three things into the page context: a paged data
 * source, a copy of the query conditions and the actellerchk option. The web methods answer
 * per-voucher checks and pass batch operations to PassVchVoucherBill and VoucherHelper. Most of
 * them take bill ids as one comma-separated string. VoucherQueryDataSource runs the stored
 * procedure Web_AcVoucherQuery one page at a time and keeps the procedure's output parameters in
 * outList. Its sum step reuses those parameters as totals and row count, so a query must have run
 * before the sums are read.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.AC
{
    [NeedLogin]
    public class VoucherQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source receives PageParams itself and writes operatorid into it. The
            // conditions built below work on a clone, so the page values set on them do not reach
            // the paged source.
            base.Context["list"] = new VoucherQueryDataSource(base.PageParams);
            IHashObject queryParams = PageParams.Clone();
            queryParams["operatorid"] = UserInfo.UserID;
            // For product V3 the filter is fixed to stypeid 00001 with an empty stypeid1. DoQuery
            // forces the same values on every page.
            if (AppUtils.productName == "V3")
            {
                queryParams["stypeid"] = "00001";
                queryParams["stypeid1"] = "";
            }
            // DoQuery computes a page number from 1 upward, but these conditions carry -1 and a
            // size of 200000. They are only stored in the context here, not executed.
            queryParams["nPageCol"] = -1;
            queryParams["nPageColSize"] = 200000;
            base.Context["queryconditions"] = queryParams;

            IHashObject obj = new HashObject();
            obj["actellerchk"] = GetActellerchk();
            base.Context["obj"] = obj;
        }

        /// <summary>
        /// Reads the actellerchk option from sysdata. ISNULL turns a NULL SubValue into an empty
        /// string, while a missing row leaves the scalar query without a value.
        /// </summary>
        public object GetActellerchk() {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteScalerSQL("select ISNULL(SubValue,'') from sysdata where SubName='actellerchk'");
            }
        }

        /// <summary>
        /// Answers whether any of the comma-separated bill ids has rows in
        /// Ac_Voucher_Bill_CashMoneyItems. F_Split turns the single string parameter into rows
        /// inside SQL, and TOP 1 1 stops at the first match, so the returned row carries count = 1
        /// whenever a match exists.
        /// </summary>
        [WebMethodAttribute]
        [NeedSyncProxy]
        public IHashObject GetCashMoneyItems(string nbillids)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nbillids", nbillids);
                return dbHelper.SelectFirstRow(@"SELECT TOP 1 1 count 
FROM Ac_Voucher_Bill_CashMoneyItems item
INNER JOIN (SELECT A FROM dbo.F_Split(@nbillids,',')) B ON B.a=item.BillNumberId");
            }
        }

        /// <summary>
        /// 获取GOODSBillID
        /// </summary>
        /// <param name="nbillids"></param>
        /// <returns></returns>
        [WebMethodAttribute]
        public IHashObjectList GetGoodsBillID(string nbillids)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT GoodsBillId,VourchBillId FROM Ac_GoodsBill_VoucherBill WHERE VourchBillId=@vourchbillid";
                // Only the first id is used. For "12,15" the lookup runs with 12 alone and returns
                // every goods bill linked to that voucher; an empty string queries with an empty
                // id.
                dbHelper.AddParameter("@vourchbillid", nbillids.Split(',')[0]);
                return dbHelper.Select(sql);
            }
        }


        /// <summary>
        /// Each of the three batch methods creates a fresh PassVchVoucherBill and returns its
        /// result unchanged. Only the chosen operation differs: pass, convert pass or red pass.
        /// </summary>
        [WebMethodAttribute]
        public IHashObject VoucherBatchPass(string nbillids)
        {
            PassVchVoucherBill voucherBatchPass = new PassVchVoucherBill();
            return voucherBatchPass.BatchPass(nbillids);
        }
        [WebMethodAttribute]
        public IHashObject VoucherConvertBatchPass(string nbillids)
        {
            PassVchVoucherBill voucherBatchPass = new PassVchVoucherBill();
            return voucherBatchPass.BatchConvertPass(nbillids);
        }
        [WebMethodAttribute]
        public IHashObject VoucherBatchRedPass(string nbillids)
        {
            PassVchVoucherBill voucherBatchPass = new PassVchVoucherBill();
            return voucherBatchPass.BatchRedPass(nbillids);
        }

        [WebMethodAttribute]
        public IHashObject doEdit(string billId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the voucher's state fields and the aceditsysvoucher and
                // aceditothervoucher options in one row. Every value is wrapped in ISNULL, so the
                // caller gets empty strings instead of NULL.
                string sql = @"SELECT TOP 1 
                                                isnull(fchecked,'') fchecked,
                                                isnull(recheckid,'') recheckid,
                                                isnull(ifcheck,'') ifcheck,
                                                isnull(etypeid,'') etypeid,
                                                isnull(vouchertype,'') vouchertype,
                                                isnull((SELECT SubValue FROM sysdata WHERE SubName='aceditsysvoucher'),'') aceditsysvoucher,
		                                        isnull((SELECT SubValue FROM sysdata WHERE SubName='aceditothervoucher'),'') aceditothervoucher,
                                                isnull(fperiod,'') fperiod
                                        FROM Ac_Voucher 
                                        WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", billId);
                return dbHelper.SelectFirstRow(sql);
            }
        }
        //检测是否能够修改
        [WebMethodAttribute]
        [NeedSyncProxy]
        public IHashObjectList doSelectSource(string billId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billId);
               
                // Lists the goods bills linked to this voucher whose BillDate lies before the
                // StartDate of the MonthProc row marked 本期. A non-empty list means at least one
                // source bill belongs to an earlier period.
                string sql = @"SELECT bill.BillDate
                                                        FROM Ac_GoodsBill_VoucherBill ac
                                                        INNER JOIN BillIndex bill ON bill.BillNumberId=ac.GoodsBillId
                                                        WHERE 
	                                                        AC.VourchBillId=@billnumberid AND
	                                                        bill.BillDate<(select StartDate FROM MonthProc WHERE MonthNo='本期')";
                return dbHelper.Select(sql);
            }
        }
      

        /// <summary>
        /// The status methods below share one pattern: split the id string on commas, pass the
        /// array to the matching VoucherHelper method and return its result as is. A trailing comma
        /// yields an empty last id, which the helper receives like any other.
        /// </summary>
        [WebMethodAttribute]
        public IHashObject doDeleted(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doDeletedBills(billId);
            return obj;
        }

        [WebMethodAttribute]
        public IHashObject doAudited(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doAuditedBills(billId);
            return obj;

        }
        [WebMethodAttribute]
        public IHashObject doReAudited(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doReAuditedBills(billId);
            return obj;

        }

        [WebMethodAttribute]
        public IHashObject doChecked(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doCheckedBills(billId);
            return obj;
        }

        [WebMethodAttribute]
        public IHashObject doReChecked(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doReCheckedBills(billId);
            return obj;
        }

        [WebMethodAttribute]
        public IHashObject doCanceled(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doCanceledBills(billId);
            return obj;
        }


        [WebMethodAttribute]
        public IHashObject doReCanceled(string billIds)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doReCanceledBills(billId);
            return obj;
        }

        /// <summary>
        /// markError is passed through to VoucherHelper together with the split ids.
        /// </summary>
        [WebMethodAttribute]
        public IHashObject doMarkError(string billIds,string markError)
        {
            VoucherHelper voucherHelper = new VoucherHelper();
            string[] billId = billIds.Split(',');
            IHashObject obj = voucherHelper.doMarkErrorBills(billId, markError);
            return obj;
        }



    }

    [Serializable]
    public class VoucherQueryDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters of the last Web_AcVoucherQuery call. DoQuery fills it and
        /// DoSum reads it; it stays null until a query has run.
        /// </summary>
        public IHashObject outList = null;
        public VoucherQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The dictionary is stored without copying, so setting operatorid here also changes
            // the caller's object.
            queryParams = pageParams;
            queryParams["operatorid"] = UserInfo.UserID;
        }
         
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int page, int pageSize)
        {
            try
            {
                if (AppUtils.productName == "V3")
                {
                    queryParams["stypeid"] = "00001";
                    queryParams["stypeid1"] = "";
                }
                // page is treated as a row offset and turned into a 1-based page number. With
                // pageSize 20, page 0 gives ceil(1/20)=1, page 19 gives 1 and page 20 gives
                // ceil(21/20)=2.
                int npage = (int)Math.Ceiling((decimal)(page + 1) / pageSize);
                queryParams["nPageCol"] = npage;
                queryParams["nPageColSize"] = pageSize;
                DataTable dt = dbHelper.ExecuteProcedure("Web_AcVoucherQuery", queryParams);
                // The output parameters are kept for DoSum, which takes the row count and totals
                // from them instead of running another query.
                outList = dbHelper.OutputParameters;
                if (dt != null && dt.Rows.Count > 0)
                {
                    HashObject h = new HashObject();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Only the first row of each voucher keeps its header columns. A row whose
                        // billnumberid was already recorded, or whose rowno is not 1, has its id,
                        // dates, name and state blanked. Ids are recorded only from rows that keep
                        // them, so the first rowno 1 row for each id wins.
                        if (h.ContainsKey(dt.Rows[i]["billnumberid"].ToString()) || dt.Rows[i]["rowno"].ToString() != "1")
                        {
                            dt.Rows[i]["billnumberid"] = DBNull.Value;
                            dt.Rows[i]["billdate"] = DBNull.Value;
                            dt.Rows[i]["fperioddate"] = DBNull.Value;
                            dt.Rows[i]["fullname"] = DBNull.Value;
                            dt.Rows[i]["billstate"] = DBNull.Value;
                        }
                        else h.Add(dt.Rows[i]["billnumberid"].ToString(), dt.Rows[i]["billnumberid"].ToString());

                        // Zero totals are shown as empty cells. The comparison is on text, so only
                        // "0.00" and "0" are blanked and a zero formatted any other way stays.
                        dt.Rows[i]["fdebittotal"] = dt.Rows[i]["fdebittotal"].ToString() == "0.00" || dt.Rows[i]["fdebittotal"].ToString()== "0" ? System.DBNull.Value: dt.Rows[i]["fdebittotal"];
                        dt.Rows[i]["fcredittotal"] = dt.Rows[i]["fcredittotal"].ToString() == "0.00" || dt.Rows[i]["fcredittotal"].ToString() == "0" ? System.DBNull.Value : dt.Rows[i]["fcredittotal"];
                    }
                }
                return dt;
            }
            catch 
            {

                // Every failure, whatever its cause, is replaced by one fixed message asking the
                // user to narrow the selection. The original exception is discarded.
                throw new Exception("所选择的凭证过多，请筛选后重试！");
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Reads the debit and credit totals from the base class's sum data under
            // sumFdebittotal and sumFcredittotal and attaches them to the matching columns.
            IHashObject sumList = base.GetSumData();
            items.Add("fdebittotal", sumList["sumFdebittotal"]);
            items.Add("fcredittotal", sumList["sumFcredittotal"]);

        }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // The procedure's outRet becomes the item count, and the whole output set is returned
            // as the sum data. If no query has filled outList yet, the count is 0 and the sums are
            // empty.
            if (outList != null && outList.Count > 0)
            {
                itemCount = outList.GetValue<int>("outRet");
                return outList;
            }
            else
            {
                itemCount = 0;
                return new HashObject();
            }

        }
    }
}
