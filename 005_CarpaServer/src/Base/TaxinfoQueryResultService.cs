/*
 * Tax-info result page. Initialize exposes a TaxInfoListPagerSource, which pages taxinfo rows
 * filtered by optional usercode and fullname substrings. The query also turns the numeric taxtype
 * into a display label. Delete forwards the id to TaxInfoListService and returns its answer.
 */
using System;
using System.Web;
using System.Data;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class TaxinfoQueryResultService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new TaxInfoListPagerSource(this.PageParams);
        }

        /// <summary>
        /// 删除
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public bool Delete(object id)
        {
            // A new TaxInfoListService is created for each call, and its result is returned
            // unchanged.
            TaxInfoListService temp = new TaxInfoListService();
            return temp.Delete(id);
        }
    }

    /// <summary>
    /// 数据查询
    /// </summary>
    [Serializable]
    public class TaxInfoListPagerSource : XWDbPagerDataSource
    {
        public TaxInfoListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sqlstr = string.Empty;
            // WHERE 1=1 lets each optional filter be appended uniformly as ' AND ...'. taxtype 0
            // is shown as '价内税', and any other value as '价外税'.
            sqlstr = @"SELECT taxid,usercode,fullname, case when taxtype=0 then '价内税' else '价外税' end  as taxtype,tax,comment,pycode FROM taxinfo WHERE 1=1 ";

            // A filter is added only when its value is non-empty. The value is bound as a
            // parameter and wrapped in %, so for example usercode 'A1' gives LIKE '%A1%'. Any % or
            // _ typed by the user also acts as a wildcard.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("usercode")))
            {
                sqlstr = sqlstr + " AND usercode LIKE @usercode ";
                dbHelper.AddParameter("@usercode", "%" + queryParams.GetValue<string>("usercode") + "%");
            }

            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("fullname")))
            {
                sqlstr = sqlstr + " AND fullname LIKE @fullname ";
                dbHelper.AddParameter("@fullname", "%" + queryParams.GetValue<string>("fullname") + "%");
            }

             return dbHelper.ExecuteSQL(sqlstr);
        }
    }
}
