/*
 * Copies item types from one branch's stypeid to another. Initialize exposes the source stypeid
 * from the page parameters. ImoprtItemType runs CheckStypeItem against ItemType first, then calls
 * GP_ImportItemtype with the destination, source and item values.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class ImportItemTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();//base.Initialize是创建WebPage的Context并把相关环境参数赋于其中。
            Context["stypeid"] = PageParams["stypeid"];
        }

        [WebMethod]
        public bool ImoprtItemType(IHashObject data)
        {
            // Runs on its own connection before the import, so a source without ItemType rows is
            // stopped before the procedure is called.
            CheckStypeItem(data);
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@desstypeid", data["desstypeid"]);//数据库连接，添加参数
                helper.AddParameter("@stypeid", data["stypeid"]);
                helper.AddParameter("@item", data.GetValue<Int32>("item"));

                try
                {
                    helper.ExecuteNonQueryProcedure("GP_ImportItemtype");//执行存储过程
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // Returns true whenever no exception escaped, and the procedure's row count is not
            // examined.
            return true;
        }

        /// <summary>
        /// 检查源分支机构设置项目类别
        /// </summary>
        private void CheckStypeItem(IHashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                String sql = "SELECT TOP 1 1 FROM dbo.ItemType WHERE STypeid = @stypeid";
                helper.AddParameter("@stypeid", Convert.ToString(data["stypeid"]));
                DataTable table = helper.ExecuteSQL(sql);
                // The condition is true exactly when the source stypeid has no ItemType row, which
                // is the case this message reports.
                AppUtils.CheckError(table.Rows.Count == 0, "源分支机构未设置项目类别，无法导入！");
            }
        }
    }
}
