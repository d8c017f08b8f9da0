using Galbenia.Web.Script;
using System.Data;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 查询提供者接口
    /// </summary>
    public interface IXWQueryProvider
    {
        /// <summary>
        /// 获得数据库连接字符串
        /// </summary>
        /// <returns>查询结果</returns>
        string GetConnectionString(); 

        /// <summary>
        /// 调动数据存储过程
        /// </summary>
        /// <param name="dbHelper">数据库操作助手</param>
        /// <param name="procedureName">过程名</param>
        /// <param name="queryParams">查询参数</param>
        /// <returns>查询结果</returns>
        DataTable ExecuteProcedure(DbHelper dbHelper, string procedureName, IHashObject queryParams);

    }
}
