/*
 * Page service for the tax-info list. Initialize stores a TaxInfoListPagerSource under list, and
 * Delete removes taxinfo rows by taxid.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class TaxInfoListService : DbPageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.Context["list"] = new TaxInfoListPagerSource(this.PageParams);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Delete(object id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                // Returns true only when at least one row was deleted, so an unknown id gives
                // false.
                return dbHelper.ExecuteNonQuerySQL("delete from taxinfo where taxid=@id") > 0;
            }
        }
    }
}
