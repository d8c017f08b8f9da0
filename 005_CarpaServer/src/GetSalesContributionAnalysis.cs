using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// 首页的销售贡献：销售统计（QueryPTypeStatListPagerSource，Web_StatTypeQuery_CarERP）的各行，
    /// 其销售额 sum_total、毛利 sum_maoli 另作 saletotal、maoli，毛利率 maolilu 为两者之比（销售额为 0 时为 0）
    /// </summary>
    [Serializable]
    public class GetSalesContributionAnalysis : QueryPTypeStatListPagerSource
    {
        public GetSalesContributionAnalysis(IHashObject queryParams)
            : base(queryParams)
        {
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table = base.DoQuery(dbHelper);
            table.Columns.Add("saletotal", typeof(decimal));
            table.Columns.Add("maoli", typeof(decimal));
            table.Columns.Add("maolilu", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                decimal saletotal = row["sum_total"] == DBNull.Value ? 0 : Convert.ToDecimal(row["sum_total"]);
                decimal maoli = row["sum_maoli"] == DBNull.Value ? 0 : Convert.ToDecimal(row["sum_maoli"]);
                row["saletotal"] = saletotal;
                row["maoli"] = maoli;
                row["maolilu"] = saletotal == 0 ? 0 : maoli / saletotal;
            }
            return table;
        }
    }

    /// <summary>
    /// 销售贡献的合计行（GetSalesProportion 由此取各项的总额）：同一统计的各行
    /// </summary>
    [Serializable]
    public class GetSalesContributionAnalysissum : GetSalesContributionAnalysis
    {
        public GetSalesContributionAnalysissum(IHashObject queryParams)
            : base(queryParams)
        {
        }
    }
}
