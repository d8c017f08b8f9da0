/*
 * Updates the display name of one custom reference value. The web method opens a DbHelper, hands
 * it to UpdateCustomPlusItemHelper, and returns its 1-or-0 result before the helper is disposed.
 */
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Base
{
    /// <summary>
    /// 自定义字段值维护
    /// </summary>
    [NeedLogin()]
    public class UpdateItemValueService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 函数功能：更新数据
        /// </summary>
        /// <param name="id">自定义项ID</param>
        /// <param name="tab">Table数据</param>
        /// <param name="refid">私有ID</param>
        /// <param name="refdata">私有字符串</param>
        [WebMethod]
        public int UpdateData(string id, Hashtable tab, string refid, string refdata)
        {
            using (DbHelper obj = AppUtils.CreateDbHelper())
            {
                UpdateCustomPlusItemHelper Helper = new UpdateCustomPlusItemHelper(obj);
                return Helper.UpdateData(id,tab,refid,refdata);
            }
        }
    }

    public class UpdateCustomPlusItemHelper
    {
        DbHelper objDbHelper;
        public UpdateCustomPlusItemHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }

        public int UpdateData(string id, Hashtable tab, string refid, string refdata)
        {
            try
            {
                string strSql = string.Empty;
                // Values are bound as @refdata and @id parameters rather than concatenated into
                // the statement.
                strSql = "update CustomReferenceValue set FullName=@refdata where id=@id";
                objDbHelper.AddParameter("@refdata", refdata);
                objDbHelper.AddParameter("@id", id);
                objDbHelper.ExecuteNonQuerySQL(strSql);
                // Returns 1 when the statement runs. Any exception is caught and turned into 0, so
                // callers see only success or failure.
                return 1;
            }
            catch
            {
                return 0;
            }
        }
    }
}
