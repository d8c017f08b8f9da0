/*
 * Drives the opening-balance bill query page and its batch delete. Initialize publishes the list
 * data source and two permission flags to the page context. DelBatchBill first appends one text
 * line per bill to a per-user log file and then calls the delete procedure. IsDelete and
 * TypeidIsOutAccount are single checks the page calls before acting.
 */
using System;
using System.IO;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CarpaServer.Service;


namespace CarpaServer.Base
{
    [NeedLogin]
    public class BeginningBillQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source gets this page's PageParams object itself, so the filter defaults it
            // fills in also appear here.
            base.Context["BeginningBillDataSource"] = new BeginningBillQueryListDataSource(this.PageParams);
			// Both visibility flags come straight from the permission values, and the page reads
			// them to show or hide the edit and delete buttons.
			base.Context["btnModifyVisible"] = Limit.LIMIT_INI_BILLSEARCH_EDIT;
			base.Context["btnDelVisible"] = Limit.LIMIT_INI_BILLSEARCH_DELETE;
        }
        /// <summary>
        /// 往txt文件写删除单据信息
        /// </summary>
        public void WriteDelBillInfoToTxtFile(string nBillIds)
        {
            // The log sits under data\billlist in the application base folder, one file per user:
            // DelBillInfo_<UserID>.txt.
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            path = path + "\\data\\billlist\\";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            path = path + "DelBillInfo_" + UserInfo.UserID + ".txt";

            // Appends when the file exists and creates it otherwise. FileShare.None blocks other
            // writers while this request holds the file.
            FileMode fm = FileMode.Append;

            if (!File.Exists(path))
            {
                fm = FileMode.Create;
            }

            using (FileStream fs = new FileStream(path, fm, FileAccess.Write, FileShare.None))
            {

                using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                {
                    try
                    {
                        using (DbHelper dh = AppUtils.CreateDbHelper())
                        {
                            dh.AddParameter("@nBillIds", nBillIds);
                            // nBillIds is a comma-separated list that f_split breaks apart. Bills
                            // that have an AuditingBill row with BillIndexType 2 and IfAudit 1 are
                            // left out of the log.
                            DataTable dt = dh.ExecuteSQL("select billnumberid,billdate,billcode,billtype=(select BillName from billname where billtype = billindex.billtype),efullname=(select fullname from employee where typeid = billindex.etypeid),\r\n                                                                checkename=(select fullname from employee where typeid = billindex.checke),totalmoney,totalqty from billindex where billnumberid in (select a from dbo.f_split(@nBillIds,',')) AND BillNumberID NOT IN (SELECT BillNumberId FROM AuditingBill WHERE BillIndexType = 2 AND IfAudit = 1)");
                            foreach (DataRow dr in dt.Rows)
                            {
                                // One line per bill, holding its fields, the amount formatted to 2
                                // decimals, the current time, and the operator's ID, name and
                                // client IP from the current HTTP request.
                                string str = "单据ID=" + dr["billnumberid"].ToString()
                                    + " 单据日期=" + ((DateTime)dr["billdate"]).ToString("yyyy-MM-dd")
                                    + " 单据编号=" + dr["billcode"].ToString()
                                    + " 单据类型=" + dr["billtype"].ToString()
                                    + " 经手人=" + dr["efullname"].ToString()
                                    + " 制单人=" + dr["checkename"].ToString()
                                    +" 单据金额="+AppUtils.FormatNumberZero(dr["totalmoney"].ToString(),2)
                                    +" 单据数量="+dr["totalqty"].ToString()
                                    + " 删除日期=" + DateTime.Now.ToString()
                                    + " 删除操作员ID=" + UserInfo.UserID
                                    + " 删除操作员=" + UserInfo.UserName
                                    + " 删除操作员IP=" + System.Web.HttpContext.Current.Request.UserHostAddress;
                                sw.WriteLine(str);
                            }
                            sw.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        sw.Close();
                    }

                }
            }
        }
        /// <summary>
        /// 批量删除单据
        /// </summary>
        /// <param name="nBillIds">单据ID A,B,C,D,E格式</param>
        [WebMethod]
        public void DelBatchBill(string nBillIds)
        {

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The log is written before the procedure runs, while the bill rows can still be
                // read.
                WriteDelBillInfoToTxtFile(nBillIds);
                db.AddParameter("@nBillIds", nBillIds);
                // Removes every bill listed in the same comma-separated string that was written to
                // the log.
                db.ExecuteNonQueryProcedure("GP_DelBeginningBill");
            }
        }


		/// <summary>
		/// 是否可以删除单据
		/// </summary>
		[NeedSyncProxy]
		[WebMethod]
		public bool IsDelete(string BillNumberId)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@BillNumberId", BillNumberId);
				// Returns true only when no BillIndex row has this BillNumberId. Any matching row
				// gives false.
				DataRow drow = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 1  FROM BillIndex WHERE BillNumberId = @BillNumberId");

				if (drow == null)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 期初科目是否需要对账标记
		/// </summary>
		[WebMethod]
		[NeedSyncProxy]
		public bool TypeidIsOutAccount(string typeid)
		{
			// Passes the account type id to ServiceUtils.GetIniSflag and returns its answer
			// unchanged.
			return ServiceUtils.GetIniSflag(typeid);
		}

    }
}
