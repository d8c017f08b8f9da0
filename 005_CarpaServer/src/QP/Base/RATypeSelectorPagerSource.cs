/*
 * Paged data source backed by the QP_Web_SearchOneRaCarpa procedure: DoQuery fetches one page and
 * captures the output parameters, and DoSum reads the total row count from them, so DoQuery must
 * have run first.
 */
namespace CarpaServer.QP.Base
{
    using System;
    using System.Data;

    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    [Serializable]
    public class RATypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Not serialized, so after the source is deserialized it stays null until DoQuery runs
        /// again.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        public RATypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first,
                                             int count)
        {
            dbHelper.AddParameter("chvQueryType", queryParams["type"]);
            dbHelper.AddParameter("chvParid", queryParams["parid"]);
            dbHelper.AddParameter("chvPOS", queryParams["filter"]);
            // Converts the zero-based first row into a one-based page number; the decimal literal
            // avoids integer division, e.g. first 20 and count 10 give ceil(21/10) = 3, and first
            // 0 gives page 1.
            dbHelper.AddParameter("intPageNo", Math.Ceiling((first + 1M) / count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddOutputParameter("intRowCount", 0);//只有最终会查询到结果这个参数才能正确
            return dbHelper.ExecuteProcedureAndOutputParameter("QP_Web_SearchOneRaCarpa", out data);
        }
    }
}
