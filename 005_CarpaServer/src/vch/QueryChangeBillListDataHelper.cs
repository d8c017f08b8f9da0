using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 门市调入单列表的查询：ChangeBillNdx 的单据（同 ChangeBillEditService 读单据头），按页面的单号（含）、往来单位、
    /// 经手人、制单人、备注（含）、制单日期，ifaduit 为 0、1 时按是否已审核，已审核的另按审核日期；
    /// 审核人（editorno）没有记在 ChangeBillNdx 的列中，不作条件
    /// </summary>
    public class QueryChangeBillListDataHelper
    {
        private DbHelper dbHelper;

        public QueryChangeBillListDataHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            foreach (string key in new string[] { "ifaduit", "billnumber", "btypeid", "etypeid", "inputno", "comment", "billdatebgn", "billdateend", "aduitdatebgn", "aduitdateend" })
                dbHelper.AddParameter("@" + key, queryParams.GetValue<string>(key, ""));
            // ChangeBillNdx's columns as ChangeBillEditService writes and reads them
            return dbHelper.ExecuteSQL("select a.*, a.billnumber as number, b.fullname as bfullname, c.fullname as efullname, "
                + "(select fullname from employee where typeid = a.etypeid) inputnoname "
                + "from changebillndx a left join btype b on a.btypeid = b.typeid left join employee c on a.inputno = c.typeid "
                + "where (@billnumber = '' or a.billnumber like '%' + @billnumber + '%') and (@btypeid = '' or a.btypeid = @btypeid) "
                + "and (@etypeid = '' or a.etypeid = @etypeid) and (@inputno = '' or a.inputno = @inputno) "
                + "and (@comment = '' or a.comment like '%' + @comment + '%') "
                + "and (@billdatebgn = '' or a.billdate >= @billdatebgn) and (@billdateend = '' or a.billdate <= @billdateend) "
                + "and (@ifaduit not in ('0', '1') or a.ifaduit = @ifaduit) "
                + "and (a.ifaduit <> 1 or @aduitdatebgn = '' or a.aduitdate >= @aduitdatebgn) and (a.ifaduit <> 1 or @aduitdateend = '' or a.aduitdate <= @aduitdateend) "
                + "order by a.billdate desc, a.billcode desc");
        }
    }
}
