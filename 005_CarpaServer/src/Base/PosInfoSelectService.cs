/*
 * Lists cash-register (POS) records for a branch. Initialize exposes a PosInfoSelectDs built on
 * the page parameters. Its DoQuery selects PosInfo rows by a single bound branch id.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 收银机信息查询
    /// </summary>
    public class PosInfoSelectService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PosInfoSelectDs"] = new PosInfoSelectDs(this.PageParams);
        }
    }

    /// <summary>
    /// 收银机信息查询数据源
    /// </summary>
    [Serializable ]
    public class PosInfoSelectDs : XWDbPagerDataSource
    {
        public PosInfoSelectDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string branchid = queryParams.GetValue<string>("branchid");

            dbHelper.AddParameter("@branchid", branchid); 

            // Registers with no branch (NULL or empty Branchid) are always listed. Other registers
            // are listed only when their branchid equals @branchid. Rows are ordered by PosID.
            string sqlstr = "SELECT PosID,UserCode,FullName,Comment " +
                "FROM PosInfo WHERE ISNULL(Branchid,'')='' OR branchid=@branchid ORDER BY PosID";

            return dbHelper.ExecuteSQL(sqlstr);
        }

       
    }
}
