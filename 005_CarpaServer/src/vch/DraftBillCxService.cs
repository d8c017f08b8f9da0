/*
 * Serves the draft bill list page. Initialize places the data source, the bill type list, the user
 * id and column flags from the draftList rights into Context. The web methods delete, copy and
 * batch-audit bills and look up audit details. Delete and copy first append one text line per bill
 * to a per-user file under data\billlist in the application folder. They then call a stored
 * procedure and return its return value, and they replace any failure with an exception carrying a
 * fixed message. Every SQL statement passes its inputs as DbHelper parameters, and each DbHelper
 * is disposed when its method ends.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Logging;
using CarpaServer.Service;
using CarpaServer.Vch;
    namespace CarpaServer.Vch
    {
        [NeedLogin]
        public class DraftBillCxService : PageService
        {
            /// <summary>
            /// Each *Visible flag holds the CanShow result for the field of the same name in the
            /// operator's draftList rights.
            /// </summary>
            public override void Initialize()
            {
                base.Initialize();
                Context["DraftBillCxDataSource"] = new DraftBillCxDataSource(PageParams);
                Context["billTypes"] = AppUtils.GetBillTypeList();
                Context["myid"] = UserInfo.UserID;
                OperatorBillAuthority authority1 = new OperatorBillAuthority(UserInfo.UserID, "draftList");
                Context["billdateVisible"] = authority1.CanShow("billdate");
                Context["billcodeVisible"] = authority1.CanShow("billcode");
                Context["auditednameVisible"] = authority1.CanShow("auditedname");
                Context["billtypeVisible"] = authority1.CanShow("billtype");
                Context["totalqtyVisible"] = authority1.CanShow("totalqty");
                Context["ntotalmoneyVisible"] = authority1.CanShow("ntotalmoney");
                Context["ntotalinmoneyVisible"] = authority1.CanShow("ntotalinmoney");
                Context["checkenameVisible"] = authority1.CanShow("checkename");
                Context["checktimeVisible"] = authority1.CanShow("checktime");
                Context["updateefullnameVisible"] = authority1.CanShow("updateefullname");
                Context["lastupdatetimeVisible"] = authority1.CanShow("lastupdatetime");
                Context["printcountVisible"] = authority1.CanShow("printcount");
                Context["commentVisible"] = authority1.CanShow("comment");
                Context["explainVisible"] = authority1.CanShow("explain");

            }

           /// <summary>
            /// 删除单据时将信息写入txt文件中，并命名
            /// </summary>
            /// <param name="nBillIds"></param>
            public void WriteDelBillInfoToTxtFile(string nBillIds)
            {
                // Each operator has a separate file, DelBillInfo_<UserID>.txt, in data\billlist
                // under the application base folder. The folder is created on first use.
                string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string directory = filePath + "\\data\\billlist\\";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                filePath = directory + "DelBillInfo_" + UserInfo.UserID + ".txt";
                FileMode filemode = FileMode.Append;
                if (!File.Exists(filePath))
                {
                    filemode = FileMode.Create;
                }
                // FileShare.None locks the file while it is open. A second write for the same user
                // at the same moment fails when it opens the file, and that failure is outside the
                // try below.
                using (FileStream fs = new FileStream(filePath, filemode, FileAccess.Write, FileShare.None))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            try
                            {
                                dbHelper.AddParameter("@nBillIds", nBillIds);
                                // Looks up the bills in the comma-separated id list through
                                // dbo.f_split, with the bill name, handler name and maker name
                                // from subqueries. Bills that have an AuditingBill row with
                                // BillIndexType 2 and IfAudit 1 are left out and so are not
                                // logged.
                                String strSBill = "select billnumberid,billdate,billcode,billtype=(select BillName from billname where billtype = billindex.billtype),efullname=(select fullname from employee where typeid = billindex.etypeid),\r\n" +
                                                                "checkename=(select fullname from employee where typeid = billindex.checke),totalmoney,totalqty from billindex where billnumberid in (select a from dbo.f_split(@nBillIds,',')) AND BillNumberID NOT IN (SELECT BillNumberId FROM AuditingBill WHERE BillIndexType = 2 AND IfAudit = 1)";
                                DataTable dt = dbHelper.ExecuteSQL(strSBill);
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Writes one line per bill, ending with the current time, the
                                    // operator id, name and the client IP from
                                    // HttpContext.Current. This needs an active web request, and
                                    // the DateTime cast needs a non-null billdate.
                                    string str = "单据ID=" + dr["billnumberid"].ToString() + " 单据日期=" + ((DateTime)dr["billdate"]).ToString("yyyy-MM-dd") + " 单据编号=" + dr["billcode"].ToString() + " 单据类型=" + dr["billtype"].ToString() + " 经手人=" + dr["efullname"].ToString()
                                        + " 制单人=" + dr["checkename"].ToString() + " 单据金额=" + AppUtils.FormatNumberZero(dr["totalmoney"].ToString(),2) + " 单据数量=" + dr["totalqty"].ToString() + " 删除日期=" + System.DateTime.Now.ToString() + " 删除操作员ID=" + UserInfo.UserID + " 删除操作员=" + UserInfo.UserName + " 删除操作员IP=" + HttpContext.Current.Request.UserHostAddress;
                                    sw.WriteLine(str);
                                }
                                // Any error in the query or the loop is caught and the writer is
                                // closed, so it does not reach the caller. Errors raised while
                                // opening the file are outside this try and do reach the caller.
                                sw.Close();
                            }
                            catch (Exception)
                            {
                                sw.Close();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 删除单据
            /// </summary>
            /// <param name="nBillIds">单据ID</param>
            [WebMethod]
            public int DelBill(string nBillIds)
            {
                int outResult = 0;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    try
                    {
                        // The log is written before the procedure runs, so a bill is logged even
                        // if Gp_DeleteBill then fails.
                        WriteDelBillInfoToTxtFile(nBillIds);
                        dbHelper.AddParameter("@BillNumberId", nBillIds);
                        // outResult receives the procedure's return value, which is passed back to
                        // the client unchanged.
                        dbHelper.ExecuteProcedureAndReturnValue("Gp_DeleteBill", ref outResult);
                    }
                    catch (Exception)
                    {
                        // The caught exception's details are dropped; the client sees only this
                        // fixed message.
                        throw new Exception("删除单据失败-异常！");
                    }
                }
                return outResult;
            }

            /// <summary>
            /// 批量删除单据
            /// </summary>
            /// <param name="nBillIds">单据ID</param>
            [WebMethod]
            public int DelBatchBill(string nBillIds)
            {
                int outResult = 0;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    try
                    {
                        // Same flow as DelBill, but the whole id list goes to Web_BatchDelBill as
                        // @nBillIds, while DelBill passes it to Gp_DeleteBill as @BillNumberId.
                        WriteDelBillInfoToTxtFile(nBillIds);
                        dbHelper.AddParameter("@nBillIds", nBillIds);
                        dbHelper.ExecuteProcedureAndReturnValue("Web_BatchDelBill", ref outResult);
                    }
                    catch (Exception)
                    {
                        throw new Exception("删除单据失败-异常！");
                    }
                }
                return outResult;
            }

            /// <summary>
            /// 获取单据信息后将信息写入txt文件中，并命名
            /// </summary>
            public void WriteCopyBillInfoToTxtFile(string nBillIds)
            {
                // Same steps as the delete log, but the file is CopyBillInfo_<UserID>.txt and each
                // line uses the copy labels.
                string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string directory = filePath + "\\data\\billlist\\";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                filePath = directory + "CopyBillInfo_" + UserInfo.UserID + ".txt";
                FileMode filemode = FileMode.Append;
                if (!File.Exists(filePath))
                {
                    filemode = FileMode.Create;
                }

                using (FileStream fs = new FileStream(filePath, filemode, FileAccess.Write, FileShare.None))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            try
                            {
                                dbHelper.AddParameter("@nBillIds", nBillIds);
                                // Unlike the delete log, this query has no audited-bill filter, so
                                // every listed bill that exists is logged.
                                String strSBill = "select billnumberid,billdate,billcode,billtype=(select BillName from billname where billtype = billindex.billtype),efullname=(select fullname from employee where typeid = billindex.etypeid),\r\n" +
                                                                "checkename=(select fullname from employee where typeid = billindex.checke),totalmoney,totalqty from billindex where billnumberid in (select a from dbo.f_split(@nBillIds,','))";
                                DataTable dt = dbHelper.ExecuteSQL(strSBill);
                                foreach (DataRow dr in dt.Rows)
                                {
                                    string str = "被复制单据ID=" + dr["billnumberid"].ToString() + " 单据日期=" + ((DateTime)dr["billdate"]).ToString("yyyy-MM-dd") + " 单据编号=" + dr["billcode"].ToString() + " 单据类型=" + dr["billtype"].ToString() + " 经手人=" + dr["efullname"].ToString()
                                        + " 制单人=" + dr["checkename"].ToString() + " 单据金额=" + AppUtils.FormatNumberZero(dr["totalmoney"].ToString(), 2) + " 单据数量=" + dr["totalqty"].ToString() + " 复制日期=" + System.DateTime.Now.ToString() + " 复制操作员ID=" + UserInfo.UserID + " 复制操作员=" + UserInfo.UserName + " 复制操作员IP=" + HttpContext.Current.Request.UserHostAddress;
                                    sw.WriteLine(str);
                                }
                                sw.Close();
                            }
                            catch (Exception)
                            {
                                sw.Close();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 批量一审
            /// </summary>
            /// <param name="nBillIds"></param>
            [WebMethod]
            public IHashObject AuditingBill(string nBillIds)
            {
                // Passes the raw id list to PassVchBatch.BatchPass and returns its result hash as
                // it is.
                PassVchBatch passvch = new PassVchBatch();
                return passvch.BatchPass(nBillIds);
            }

            [WebMethod]
            public int CopyBill(string nBillIds)
            {
                int outResult = 0;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    try
                    {
                        // Logs the copy first, then gives the operator id, the id list and the
                        // client IP to Web_CopyBillToDraftAll.
                        WriteCopyBillInfoToTxtFile(nBillIds);
                        dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                        dbHelper.AddParameter("@BillNumberId", nBillIds);
                        dbHelper.AddParameter("@Ip", HttpContext.Current.Request.UserHostAddress);
                        dbHelper.ExecuteProcedureAndReturnValue("Web_CopyBillToDraftAll", ref outResult);
                    }
                    catch (Exception err)
                    {
                        // Writes the user name and error message to the log before throwing a
                        // fixed message to the client.
                        Log.Error(string.Format("{0}执行复制草稿算法出错！{1}", UserInfo.UserName, err.Message));
                        throw new Exception("执行复制草稿算法出错！");
                    }
                    return outResult;
                }
            }


            /// <summary>
            /// 配置了审核流程
            /// </summary>
            /// <param name="billtype"></param>
            /// <returns></returns>
            [WebMethod]
            [NeedSyncProxy]
            public int IsExistsAuditingFlow(string billtype, string stypeid)
            {
                int outVal = 0;
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@billtype", billtype);
                    db.AddParameter("@stypeid", stypeid);
                    // Counts the enabled flow settings for the bill type and stypeid whose
                    // AuditingReason does not start with 1. A result above zero means such a flow
                    // exists.
                    outVal = db.ExecuteIntSQL("SELECT COUNT(BillType) FROM AuditingFlowSet WHERE BillType=@billtype AND stypeid = @stypeid AND IfUse = 1 AND LEFT(AuditingReason,1)<>1");
                }
                return outVal;
            }

            /// <summary>
            /// 检测是否已经是一审单据
            /// </summary>
            /// <param name="billnumberid"></param>
            /// <returns></returns>
            [WebMethod]
            [NeedSyncProxy]
            public int IsExistsAuditingBill(string billnumberid, string stypeid)
            {
                int outVal = 0;
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@billnumberid", billnumberid);
                    db.AddParameter("@stypeid", stypeid);
                    // Counts index-type-2 AuditingBill rows for this bill that are joined to flows
                    // of the given stypeid. Nonzero means the bill already has an audit record
                    // under that stypeid.
                    outVal = db.ExecuteIntSQL("SELECT COUNT(b.BillCode) FROM AuditingBill B,AuditingFlowSet A WHERE A.AuditingID = B.AuditingID AND B.BillNumberID=@billnumberid AND A.STypeId = @stypeid AND B.BillIndexType=2");
                }
                return outVal;
            }


            /// <summary>
            /// 删除单据时删除单据打印记录
            /// </summary>
            /// <param name="billType"></param>
            /// <param name="billNumberId"></param>
            /// <returns></returns>
            [WebMethod]
            [NeedSyncProxy]
            public int DeletePrintInfo(object billType, object billNumberId)
            {
                return PrintRecordService.DeletePrintInfo(billType, billNumberId);
            }

            /// <summary>
            /// 判断操作员能否反审
            /// </summary>
            /// <param name="billnumberid"></param>
            /// <returns></returns>
            [WebMethod]
            [NeedSyncProxy]
            public bool IsOperReverseAudit(string billnumberid)
            {
                IHashObject entity = new HashObject();
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@billnumberid", billnumberid);
                    // isnull turns an unknown bill id into type -1, so the lookup runs against
                    // BillType -1 instead of failing.
                    DataTable dt = db.ExecuteSQL("select ETypeID from AuditingFlowDetail where BillType = isnull((select BillType from BillIndex where BillNumberId=@billnumberid),-1)");
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string etypeid = dt.Rows[i]["etypeid"].ToString();
                            // Compares as strings and returns true at the first match with the
                            // current user id. Returns false when no row matches or there are no
                            // rows.
                            if (etypeid == UserInfo.UserID)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }


            [WebMethod]
            [NeedSyncProxy]
            public IHashObject GetBillAuditingChecke(int BillAuditingId, string BillIndexType)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string sql = "";
                    dbHelper.AddParameter("@BillNumberID", BillAuditingId);
                    // "2" reads from BillIndex and "0" reads from OrderIndex. For any other value,
                    // sql stays empty when it is passed to SelectFirstRow. The @BillNumberID
                    // parameter carries BillAuditingId.
                    if (BillIndexType == "2")
                    {
                        sql = @"SELECT b.checke,c.FullName FROM BillIndex B
                                LEFT JOIN dbo.employee C
                                ON B.checke = c.typeId
                                WHERE b.BillNumberID = @BillNumberID";
                    }
                    else if (BillIndexType == "0")
                    {
                        sql = @"SELECT b.checke,c.FullName FROM OrderIndex B
                                LEFT JOIN dbo.employee C
                                ON B.checke = c.typeId
                                WHERE b.BillNumberID = @BillNumberID";
                    }
                    return dbHelper.SelectFirstRow(sql);
                }
            }

            [WebMethod]
            [NeedSyncProxy]
            public string GetBillName(int Billtype)
            {
                return PassVch.GetBillName(Billtype);
            }


            [WebMethod]
            public int GetIsAuditing(int billnumberid)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(@"SELECT IfAudit as isaudit FROM AuditingBill where BillNumberID=@BillNumberID");
                    dbHelper.AddParameter("@BillNumberID", billnumberid);
                    IHashObject row = dbHelper.SelectFirstRow(sb.ToString());
                    // Returns 2 when SelectFirstRow returns null. Otherwise it returns the first
                    // row's IfAudit value read as an int.
                    return row == null ? 2 : row.GetValue<int>("isaudit");
                }
            }
        }
    }
