using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 连续打印的单据主表：页面参数 billnumberids（逗号分隔）中各单据的表头，依次取自 GP_NSelectBillIndex
    /// （BillUtils.LoadBillIndex 读单据表头的过程）；明细由 ContinuousPrint2 取
    /// </summary>
    [Serializable]
    public class ContinuousPrint1 : XWDbPagerDataSource
    {
        public string test { get; set; }

        public ContinuousPrint1(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable result = new DataTable();
            foreach (string id in queryParams.GetValue<string>("billnumberids", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                dbHelper.AddParameter("@BillNumberId", Convert.ToInt32(id.Trim()));
                result.Merge(dbHelper.ExecuteProcedure("GP_NSelectBillIndex"));
            }
            return result;
        }
    }

    /// <summary>
    /// 调拨单连续打印的单据主表，同 ContinuousPrint1；明细由 AllotContinuousPrint2 取
    /// </summary>
    [Serializable]
    public class AllotContinuousPrint1 : ContinuousPrint1
    {
        public AllotContinuousPrint1(IHashObject pageParams)
            : base(pageParams)
        {
        }
    }
}
