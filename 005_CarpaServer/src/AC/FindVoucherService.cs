/*
 * Runs a popup page for looking up accounting vouchers. Initialize puts the accounting periods and
 * the voucher groups into the page context, each as one comma-joined "id=name" string that the
 * client can use for its choice lists. The GetBillDataSource web method turns a period id, group
 * id, voucher number and stype id into the matching voucher's BillNumberId row, and fails when
 * nothing matches. Each query method opens its own DbHelper in a using block and disposes it
 * before returning, so no connection is shared between calls.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.AC
{
    /// <summary>
    /// 财务凭证查询，新窗口打开
    /// </summary>
    [NeedLogin]
    public class FindVoucherService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, and the two context entries are added after it.
            base.Initialize();

            //会计期间
            this.Context["voucherperiod"] = GetVoucherPeriod();
            //凭证类型
            this.Context["vouchergroup"] = GetVoucherGroup();
        }

        #region -------------私有方法-----------------

        /// <summary>
        /// 取会计期间
        /// </summary>
        /// <returns></returns>
        private string GetVoucherPeriod()
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Each returned row is read for its periodid and fperiod fields, which become the
                // id and the display text of one entry.
                IHashObjectList list = VoucherBillUtils.GetVoucherPeriod(dbhelper);
                // Starts empty, so a query with no rows leaves the method returning an empty
                // string.
                string voucherperiod = "";
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject drow = list[i];
                    // A comma goes after every entry. For example, rows (periodid 3, fperiod 7)
                    // and (periodid 4, fperiod 8) build "3=7,4=8,".
                    voucherperiod += string.Format("{0}={1}", drow["periodid"], drow["fperiod"]) + ",";
                }
                // Removes the trailing comma, so the example becomes "3=7,4=8".
                return voucherperiod.TrimEnd(',');
            }
        }

        /// <summary>
        /// 取凭证类型
        /// </summary>
        /// <returns></returns>
        private string GetVoucherGroup()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Built the same way as the period string, using vgid as the id and fullname as
                // the text, for example "2=name2,5=name5".
                IHashObjectList list = VoucherBillUtils.GetVoucherGroup(dbHelper);
                string vouchergroup = "";
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject drow = list[i];
                    vouchergroup += string.Format("{0}={1}", drow["vgid"], drow["fullname"]) + ",";
                }
                return vouchergroup.TrimEnd(',');
            }
        }

        /// <summary>
        /// 获取财务凭证
        /// </summary>
        /// <param name="periodid">会计期间ID</param>
        /// <param name="groupid">凭证类型ID</param>
        /// <param name="flowno">凭证号</param>        
        /// <param name="stypeid">类型ID</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetBillDataSource(int periodid, int groupid, int flowno, string stypeid)
        {
            IHashObject drow;
            // Returns the voucher's identifying row rather than its detail lines.
            IHashObjectList rows = GetBillIndex( periodid,  groupid,  flowno,  stypeid);
            // No matching voucher raises an exception carrying the message text, which then
            // reaches the web caller.
            if (rows.Count == 0) throw new Exception("目标凭证不存在!");
            // When several vouchers match, only the first row is returned.
            drow = rows[0];
            return drow;
        }

        /// <summary>
        /// 获取凭证ID
        /// </summary>
        /// <param name="periodid">会计期间ID</param>
        /// <param name="groupid">凭证类型ID</param>
        /// <param name="flowno">凭证号</param>        
        /// <param name="stypeid">类型ID</param>
        /// <returns></returns>
        private IHashObjectList GetBillIndex(int periodid, int groupid, int flowno,string stypeid)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                 // A null stypeid is sent as an empty string, so the parameter always has a value.
                 dbhelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                 // The period, group and number are ints formatted into the SQL text, while
                 // stypeid travels as a parameter. The join picks the Ac_Period row with the given
                 // PeriodId and keeps vouchers whose fperiod equals that row's fperiod. Only the
                 // BillNumberId column is returned.
                 return dbhelper.Select(string.Format(@"SELECT	av.BillNumberId
                                                FROM	Ac_Voucher av 
                                                        INNER JOIN Ac_Period ap ON ap.PeriodId = {0} 
                                                WHERE av.fperiod =ap.fperiod AND vgid = {1} AND flowno = {2} AND STypeId = @stypeid",
                                                    periodid, groupid, flowno));              
            }
        }

        /// <summary>
        /// 获取凭证明细
        /// </summary>
        /// <param name="billnumberid">凭证ID</param>
        /// <returns></returns>
        private IHashObjectList GetBillDetail(string billnumberid)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@billnumberid", billnumberid);
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // Rows whose Cid is 0 or less take their currency id, basis type and rate from the
                // Ac_Currency row with Sysrow=1. balanceprice uses the foreign debit total when
                // FAdc=1 and the foreign credit total otherwise. lendprice and loanprice come back
                // null when their total is zero. The account is joined on both TypeId and STypeId.
                // assist comes from a database function keyed by bill number and row number, and
                // asslist is always null in this result.
                strSql.AppendLine(@"SELECT	av.Summary AS explain,
		                                av.ATypeId,
		                                ac.UserCode,
		                                ac.FullName,
		                                av.Cid,
                                        CASE WHEN av.Cid <=0 THEN (SELECT Cid FROM Ac_Currency WHERE Sysrow=1) ELSE av.Cid END AS moneytype,
                                        CASE WHEN av.Cid <=0 THEN (SELECT ISNULL(BasisType,0) FROM Ac_Currency WHERE Sysrow=1) ELSE cu.BasisType END AS basistype,
                                        CASE WHEN av.Cid <=0 THEN (SELECT Rate FROM Ac_Currency WHERE Sysrow=1) ELSE av.Rate END AS rate,
		                                CASE WHEN av.FAdc=1 THEN FDebitTotalFor	 ELSE FCreditTotalFor END as balanceprice,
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
                                        ac.IsDiary,
                                        ac.Typeid,
		                                dbo.F_GetAc_Assist_CheckItems_Str(av.BillNumberId,av.RowNo) AS assist,
                                        null AS asslist
                                FROM	Ac_Voucher_Bill av
		                                LEFT JOIN Ac_Account ac ON ac.TypeId = av.ATypeId AND ac.StypeId = av.STypeId
                                        LEFT JOIN Ac_Currency cu ON cu.CId = av.Cid ");
                // Restricts the rows to the one voucher, with the bill number passed as a
                // parameter.
                strSql.AppendLine("WHERE  av.billnumberid=@billnumberid");
                IHashObjectList list = dbhelper.Select(strSql.ToString());
                return list;
            }
        }

        #endregion
    }
}
