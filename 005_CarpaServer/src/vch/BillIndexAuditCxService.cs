/*
 * Backs a bill search and audit page that requires login, and exposes web methods that act on
 * individual bills. Initialize fills Context with the bill type list, a paged data source, and one
 * visibility flag per column from the operator's "indexAudit" bill authority. The web methods do
 * the following: copy a bill to drafts, report or change voucher and finance-check state, check
 * whether an audited bill may be modified, pass deletion to PassVchRedWord.RedWordBill, and report
 * print counts and auditing templates. BatchCreateVoucher generates vouchers for many bills inside
 * one transaction. It groups the bills so that each ProcessVoucher call passes a comma-separated
 * ID list to GP_Call_Voucher_Generate.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System;
using System.Linq;
using System.Text;
using CarpaServer.AC;
using CarpaServer.Service;
using CarpaServer;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据查询服务类   单据查询和单据审核有相同的逻辑：
    /// </summary>
    [NeedLogin]
    public class BillIndexAuditCxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["billTypes"] = AppUtils.GetBillTypeList();

            Context["BillIndexAuditCxDataSource"] = new BillIndexAuditCxDataSource(PageParams);
            // All column flags below come from this one authority object, one CanShow call per
            // column name.
            var billStationAuthority = new OperatorBillAuthority(UserInfo.UserID, "indexAudit");


            Context["billdateVisible"] = billStationAuthority.CanShow("billdate");
            Context["billcodeVisible"] = billStationAuthority.CanShow("billcode");
            Context["billtypeVisible"] = billStationAuthority.CanShow("billtype");
            Context["totalqtyVisible"] = billStationAuthority.CanShow("totalqty");
            Context["ntotalmoneyVisible"] = billStationAuthority.CanShow("ntotalmoney");
            Context["ntotalinmoneyVisible"] = billStationAuthority.CanShow("ntotalinmoney");
            Context["cwcheckVisible"] = billStationAuthority.CanShow("cwcheck");
            Context["checkenameVisible"] = billStationAuthority.CanShow("checkename");
            Context["checktimeVisible"] = billStationAuthority.CanShow("checktime");
            Context["updateefullnameVisible"] = billStationAuthority.CanShow("updateefullname");
            Context["lastupdatetimeVisible"] = billStationAuthority.CanShow("lastupdatetime");
            Context["postnameVisible"] = billStationAuthority.CanShow("postname");
            Context["posttimeVisible"] = billStationAuthority.CanShow("posttime");

            Context["printcountVisible"] = billStationAuthority.CanShow("printcount");
            Context["commentVisible"] = billStationAuthority.CanShow("comment");
            Context["explainVisible"] = billStationAuthority.CanShow("explain");

            // Print visibility comes from a limit setting, not from the column authority.
            Context["isprintvisible"] = Limit.LIMIT_VCH_SEARCH_CONTINOUSPRINT;

            //给前台界面使用
            Context["isV3"] = AppUtils.productName == "V3";
            Context["ntaxtotalvisible"] = billStationAuthority.CanShow("ntaxtotal");
            Context["ntotalvisible"] = billStationAuthority.CanShow("ntotal");

        }
        /// <summary>
        /// 复制到草稿
        /// </summary>
        [WebMethod]
        public int CopyBill(string nBillId)
        {
            // Stays 0 unless the procedure runs and returns a value.
            int a = 0;
            using (var dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@OperatorId", UserInfo.UserID);
                dh.AddParameter("@BillNumberId", nBillId);
                dh.AddParameter("@Ip", System.Web.HttpContext.Current.Request.UserHostAddress);
                try
                {
                    // The copy info is written to the text file before the procedure runs, so the
                    // file write happens even if the procedure then fails. Any failure in either
                    // step is logged with the user name. It is then rethrown as a fixed message,
                    // and the original exception type and text are lost to the caller.
                    new DraftBillCxService().WriteCopyBillInfoToTxtFile(nBillId);
                    a = dh.ExecuteProcedureAndReturnValue("Web_CopyBillToDraftAll");
                }
                catch (Exception ex)
                {
                    Galbenia.Logging.Log.Error(string.Format("{0}执行复制草稿算法出错！{1}", UserInfo.UserName, ex.Message));
                    throw new Exception("执行复制草稿算法出错！");
                }

                return a;
            }
        }

        /// <summary>
        /// 判断该单据是否生成过凭证
        /// </summary>
        [WebMethod]
        public bool IfVoucher(string billnumberid)
        {
            // Rows with VourchBillId -1 are excluded. BatchCreateVoucher and ProcessException
            // insert such -1 rows, so bills carrying only that marker still return false here.
            var sql = "SELECT GoodsBillId FROM Ac_GoodsBill_VoucherBill  WHERE VourchBillId<>-1 and  GoodsBillId = @billnumberid";
            using (var dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@billnumberid", billnumberid);
                return dh.Select(sql).Count > 0;
            }
        }
        /// <summary>
        /// 修改财务审核状态
        /// </summary>
        [WebMethod]
        public void UpdateBillCwCheck(Galbenia.Web.Script.IHashObject hashParams)
        {
            using (var dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@val", hashParams["cwcheckBool"]);
                dh.AddParameter("@billnumberId", hashParams["billnumberid"]);
                // The update happens only when the bill's RedWord is 0. Otherwise nothing changes
                // and no error is raised. If no billindex row matches, the subquery yields NULL,
                // the comparison is not true, and nothing is updated.
                dh.ExecuteNonQuerySQL(@"
                IF((SELECT TOP 1 RedWord FROM  billindex WHERE BillNumberId=@billnumberId)=0)
                BEGIN
                    UPDATE billindex SET cwcheck=@val WHERE BillNumberId=@billnumberId
                END
                ");
            }
        }

        /// <summary>
        /// 用于检验单据是否可以修改
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        public int IsCanModifyAuditBill(Galbenia.Web.Script.IHashObject data)
        {
            // Checks run in a fixed order: voucher existence, then the listed bill types, then the
            // auditing-flow permission, then the stored procedure.
            if (IfVoucher(data["billnumberid"].ToString()))
                throw new Exception("该单据已生成凭证，不能进行修改！");
            using (var dh = AppUtils.CreateDbHelper())
            {
                // Wrapping the type in commas makes Contains match whole entries only. For
                // example, billtype 16 becomes ",16," and is not found, while 165 becomes ",165,"
                // and is found.
                var billtypes = "," + data.GetValue<string>("billtype") + ",";
                string stypeid = data.GetValue<string>("stype", "");
                if (",165,166,167,168,169,170,171,172,173,174,175,177,178,198,192,195,205,206,".Contains(billtypes))
                    VchUtils.CheckError(true, "此单无法修改！");
                // Without the modify-audit limit, CheckError receives true when an active auditing
                // flow (ifuse=1) exists for this bill type and stype.
                if (!Limit.LIMIT_MODIFYAUDIT_BILL)
                {
                    var sql = "select top 1 1 from AuditingFlowSet where billtype=@billtype and stypeid=@stypeid AND ifuse=1";
                    dh.AddParameter("@billtype", data["billtype"]);
                    dh.AddParameter("@stypeid", stypeid);
                    var rs = dh.Select(sql);
                    VchUtils.CheckError(rs.Count == 1, "该单据不能修改，你没有修改有审核流程单据的权限！");
                }
                int num = 0;
                IHashObject ho = new HashObject();
                // The transaction covers only the Gp_OldBill_CanModify call. It is rolled back
                // when the call throws or reports a nonzero @nCanModify, and committed when the
                // result is 0.
                dh.BeginTransaction();
                try
                {
                    dh.AddParameter("@nBillID", data["billnumberid"]);
                    dh.AddParameter("@nBillType", data["billtype"]);
                    dh.AddOutputParameter("@nCanModify", 1);
                    dh.AddOutputParameter("@strMsg", "");
                    ho = dh.ExecuteOutputParameterProcedure("Gp_OldBill_CanModify");
                    // A null output becomes 0, which is the value treated as modifiable.
                    num = Convert.ToInt16(ho["@nCanModify"] ?? 0);
                }
                catch (Exception ex)
                {
                    dh.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
                if (num != 0)
                {
                    dh.RollbackTransaction();
                    string msg = ho["@strMsg"] as string;
                    VchUtils.CheckError(true, msg);
                }
                dh.CommitTransaction();
                return num;
            }
        }


        /// <summary>
        /// 单据删除
        /// </summary>
        [WebMethod]
        public IHashObject DeleteBill(IHashObject data)
        {
            // type is set to 1 on the caller's object before it is passed on, so RedWordBill
            // always sees 1.
            data["type"] = 1;
            if (IfVoucher(data["billnumberid"].ToString()))
                throw new Exception("该单据已生成凭证，不能进行删除！");
            PassVchRedWord pvrw = new PassVchRedWord();
            return pvrw.RedWordBill(data);
        }

        /// <summary>
        /// 获取打印次数
        /// </summary>
        /// <param name="billnumberids"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList PrintCount(string billnumberids)
        {
            using (var dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@billnumberids", billnumberids);
                dh.AddParameter("@operatorid", UserInfo.UserID);
                // billnumberids goes to Web_GetPrintCount as one string together with the operator
                // ID.
                return dh.ProcedureSelect("Web_GetPrintCount");
            }
        }

        /// <summary>
        /// 根据单据获取对应模板类型
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetStypeID(string billids, int billType)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT DISTINCT b.VerifyID FROM dbo.BillIndex a ");
            strSQL.Append("INNER JOIN dbo.SType b ON a.Stypeid = b.TypeId ");
            // The ID list is passed as one parameter and split on commas inside the query.
            // DISTINCT gives one row per VerifyID however many bills share it.
            strSQL.Append("WHERE BillNumberId IN (SELECT * FROM dbo.f_split(@billids,','))");

            IHashObjectList result = new HashObjectList();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billids", billids);
                DataTable tmp_dt = db.ExecuteSQL(strSQL.ToString());
                IHashObject obj;
                foreach (DataRow row in tmp_dt.Rows)
                {
                    obj = new HashObject();
                    // For each VerifyID, counts the auditing templates for that stype and the
                    // given billType and fetches the stype name. A num of 0 means no template
                    // exists for that pair.
                    string tmp_sql = "SELECT COUNT(*) AS num, (SELECT FullName FROM dbo.SType WHERE TypeId = @typeid) AS fullname ";
                    tmp_sql += "  FROM dbo.Ac_Auditing_Template WHERE STypeId = @typeid AND BillType = @billtype ";
                    db.AddParameter("@typeid", row[0].ToString());
                    db.AddParameter("@billtype", billType);
                    DataRow r = db.ExecuteSingleRowSQL(tmp_sql);
                    obj["VerifyID"] = row[0];
                    obj["num"] = r["num"];
                    obj["fullname"] = r["fullname"];

                    result.Add(obj);
                }
            }
            return result;
        }

        /// <summary>
        /// 批量生成凭证
        /// </summary>
        /// <param name="billids">单据ID</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="atidObject">模板类型ID</param>
        [WebMethod]
        public IHashObjectList BatchCreateVoucher(string billids, int billtype, IHashObject atidObject)
        {
            IHashObjectList result = new HashObjectList();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();

                    string[] ids;
                    // Bills of the types listed here are sent one at a time to ProcessVoucher. All
                    // other types are grouped, so bills that share VerifyID, cid, atypeid and
                    // atypeid1 produce one call per group.
                    if (AppUtils.CheckExists(Convert.ToString(billtype), "181,36,158,77,93,5,10,84,85,78,57,205,159,4,66,189,190"))
                    {
                        ids = billids.Split(',');
                        for (int j = 0; j < ids.Length; j++)
                        {
                            ProcessVoucher(ids[j], db, atidObject, billtype, ref result);
                        }
                    }
                    else
                    {
                        //获取根据类型和模板分组的数据
                        StringBuilder tmp_sql = new StringBuilder();
                        tmp_sql.Append(" SELECT b.VerifyID,c.fullname as sfullname,cid,a.atypeid,atypeid1 FROM dbo.BillIndex a ");
                        tmp_sql.Append(" INNER JOIN dbo.SType b ON a.Stypeid = b.TypeId INNER JOIN stype c ON b.VerifyID = c.TypeId");
                        tmp_sql.AppendFormat(" WHERE BillType = {0} AND billnumberid in(select * from f_split(@billids,','))", billtype);
                        tmp_sql.Append(" GROUP BY b.VerifyID,c.fullname,cid,a.atypeid,atypeid1 ");
                        db.AddParameter("@billids", billids);
                        DataTable tmp_dt = db.ExecuteSQL(tmp_sql.ToString());
                        foreach (DataRow item in tmp_dt.Rows)
                        {
                            StringBuilder errQuery = new StringBuilder();
                            errQuery.Append("SELECT BillNumberId,redword,ifwx FROM dbo.BillIndex a ");
                            errQuery.Append(" INNER JOIN dbo.SType b ON a.Stypeid = b.TypeId");
                            // ISNULL lets bills with NULL account IDs match the group's values,
                            // because ToString on DBNull gives an empty string.
                            errQuery.AppendFormat(" WHERE a.BillType = {0} AND b.VerifyID = @verifyid AND cid = @cid AND ISNULL(a.atypeid,'') = @atypeid AND ISNULL(atypeid1,'') = @atypeid1 AND billnumberid in(select * from f_split(@billids,',')) ", billtype);
                            db.AddParameter("@verifyid", item["verifyid"].ToString());
                            db.AddParameter("@cid", item["cid"].ToString());
                            db.AddParameter("@atypeid", item["atypeid"].ToString());
                            db.AddParameter("@atypeid1", item["atypeid1"].ToString());
                            db.AddParameter("@billids", billids);
                            DataTable errdt = db.ExecuteSQL(errQuery.ToString());
                            string good = string.Empty;
                            string init = string.Empty;
                            foreach (DataRow r in errdt.Rows)
                            {
                                // Only rows whose ID exactly equals one of the split billids
                                // entries are collected.
                                string[] arr = billids.Split(',');
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    if (r["BillNumberId"].ToString() == arr[i])
                                    {
                                        // For bill types 9 and 14 with ifwx 1, the bill gets a -1
                                        // marker row instead of a voucher. If it was the only bill
                                        // requested, the "-1" exception ends the batch. The
                                        // rollback then undoes this insert, and ProcessException
                                        // writes the marker again.
                                        if (AppUtils.CheckExists(Convert.ToString(billtype), "9,14") && Convert.ToInt32(r["ifwx"]) == 1)
                                        {
                                            db.AddParameter("@billnumberid", r["billnumberid"].ToString());
                                            db.ExecuteNonQuerySQL("INSERT INTO dbo.Ac_GoodsBill_VoucherBill( GoodsBillId, VourchBillId) VALUES  (@billnumberid,-1)");
                                            if (arr.Length == 1)
                                            {
                                                throw new Exception("-1");
                                            }
                                        }
                                        else
                                        {
                                            // Bills with redword 2 are gathered apart from all
                                            // others, so one group can lead to two ProcessVoucher
                                            // calls.
                                            if (Convert.ToInt32(r["redword"]) != 2)//正常单据过收集
                                            {
                                                good = good + "," + r["BillNumberId"].ToString();
                                            }
                                            else//红冲单据过收集
                                            {
                                                init = init + "," + r["BillNumberId"].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            //收集到直接生成
                            if (good != "")
                            {
                                // Removes the leading comma left by collection. For example,
                                // ",12,15" becomes "12,15".
                                good = good.Substring(1);
                                ProcessVoucher(good, db, atidObject, billtype, ref result);
                            }
                            if (init != "")
                            {
                                init = init.Substring(1);
                                ProcessVoucher(init, db, atidObject, billtype, ref result);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // All groups share one transaction, so any failure also discards vouchers
                    // already generated earlier in this call.
                    if (db.HasBegunTransaction)
                        db.RollbackTransaction();
                    // "-1" is the signal raised by the single-bill branch above, and it gets the
                    // message built by ProcessException. Any other error is rethrown with only its
                    // message text.
                    if (ex.Message.Equals("-1"))
                    {
                        throw new Exception(ProcessException(db, billids));
                    }
                    else
                        throw new Exception(ex.Message);
                }
                db.CommitTransaction();
            }
            return result;
        }

        /// <summary>
        /// 生成凭证并处理返回结果
        /// </summary>
        /// <param name="ids">单据ID</param>
        /// <param name="dh">数据库连接</param>
        /// <param name="atidObject">模板ID</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="list">成功结果集</param>
        private void ProcessVoucher(string ids, DbHelper dh, IHashObject atidObject, int billtype, ref IHashObjectList list)
        {
            // The template is picked from the first bill's VerifyID only, so every ID passed must
            // share that VerifyID. The grouping in BatchCreateVoucher ensures this. atidObject
            // maps VerifyID to a template ID and gives 0 when the key is missing.
            string[] arr = ids.Split(',');
            dh.AddParameter("@firstBillId", arr[0]);
            DataRow tmp_dr = dh.ExecuteSingleRowSQL("SELECT b.VerifyID,b.FullName AS sfullname FROM dbo.BillIndex a INNER JOIN dbo.SType b ON a.Stypeid = b.TypeId WHERE BillNumberId = @firstBillId");
            string verifyid = tmp_dr["verifyid"].ToString();
            int atid = atidObject.GetValue<int>(verifyid, 0);

            dh.AddParameter("@BillNumberId", ids);
            dh.AddParameter("@szCheckMan", UserInfo.UserID);
            dh.AddParameter("@atid", atid);
            DataTable[] dtArr = dh.ExecuteProcedureEx("GP_Call_Voucher_Generate");
            IHashObject hashObj = new HashObject();
            // Results are processed only when the first table has a row with more than one column.
            // A processed result whose details list is empty is not added.
            if (dtArr[0].Rows.Count > 0 && dtArr[0].Rows[0].ItemArray.Length > 1)
            {
                AcUtils.ProcessVoucherData(dh, dtArr, verifyid, ids, -1, billtype, 3, ref hashObj);
                if (((HashObjectList)hashObj["details"]).Count != 0)
                    list.Add(hashObj);
            }
        }

        /// <summary>
        /// Builds the message for the "-1" case and writes a -1 marker row for each requested bill.
        /// It runs on the same helper after the rollback, so these inserts fall outside the
        /// rolled-back transaction. The IF NOT EXISTS guard keeps repeated calls from adding
        /// duplicate markers.
        /// </summary>
        private string ProcessException(DbHelper dh, string billids)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT billnumberid,BillCode ");
            query.Append("FROM dbo.BillIndex  ");
            query.Append("WHERE BillNumberId IN (SELECT * FROM dbo.f_split(@billids,','))   ");
            dh.AddParameter("@billids", billids);
            DataTable errdt = dh.ExecuteSQL(query.ToString());
            string msg = "单据";
            int num = 0;
            foreach (DataRow r in errdt.Rows)
            {
                // Only the first row's BillCode appears in the message. The fixed text appended
                // afterwards covers the rest.
                if (num == 0)
                    msg += string.Format("【{0}】", r["billcode"].ToString());
                string sql = " IF NOT  EXISTS(SELECT TOP 1 1 FROM dbo.Ac_GoodsBill_VoucherBill WHERE GoodsBillId = @billnumberid AND VourchBillId = -1 )";
                sql += "INSERT INTO dbo.Ac_GoodsBill_VoucherBill( GoodsBillId, VourchBillId) VALUES  (@billnumberid,-1)";
                dh.AddParameter("@billnumberid", r["billnumberid"].ToString());
                dh.ExecuteNonQuerySQL(sql);
                num++;
            }
            msg += "等合并后的金额对应模板中全为0，无需生成凭证！\n如单据金额字段非全0，可检查模板后重新生成！\n模板中存在项目的请同时检查项目管理是否配置项目对应科目。";
            return msg;
        }
    }
}
