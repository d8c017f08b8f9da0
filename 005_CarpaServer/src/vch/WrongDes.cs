/*
 * Offers a filtered list of error descriptions for a selection page. The service puts the data
 * source into Context, and DoQuery searches wx_ErrDescription by code or pinyin code, ordered by
 * code.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Vch
{
    /// <summary>
    /// 错误描述选择的Service类
    /// </summary>
    [NeedLogin]
    public class SelectErrDesService : PageService
    {
       
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["ErrDesDataSource"] = new SelectErrDesDataSource(this.PageParams);
        }

    }


    /// <summary>
    /// 错误描述显示。负责提供查询错误描述的数据集。
    /// </summary>
    [Serializable]
    public class SelectErrDesDataSource : XWDbPagerDataSource
    {
        public SelectErrDesDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// 查询错误描述的过程
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Both the code and the pinyin code are matched as substrings, so the filter "ab"
            // becomes the pattern "%ab%".
            string strSQL = @"SELECT * FROM wx_ErrDescription WHERE ErrCode LIKE @filterstr OR ErrPyCode LIKE @filterstr ORDER BY ErrCode";
            // When filterstr is missing, String.Format inserts an empty string and the pattern
            // "%%" matches every non-null value.
            dbHelper.AddParameter("filterstr", String.Format("{0}{1}{2}",
                                                "%",
                                                queryParams["filterstr"],
                                                "%"));

            return dbHelper.ExecuteSQL(strSQL);
        }
    }
}
