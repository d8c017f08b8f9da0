/*
 * Fixed-asset list page. Initialize hands an AcFixedAssets data source to the page. The web
 * methods save an item as type F, count its uses in MoneyBill, and run the listing procedure
 * directly.
 */
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    /// <summary>
    /// 固定资产资料
    /// </summary>
    [NeedLogin]
    public class Ac_FixedAssetsListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new AcFixedAssets(PageParams);
            this.Context["showV3"] = true;
        }

        #region 保存
        [WebMethod]
        public void DoUpdate(IHashObject data)
        {
            // typename is forced to F, so UpdateAcItems always receives the record as a fixed
            // asset, whatever the client sent.
            data["typename"] = "F";
            new Ac_ItemsService().UpdateAcItems(data); 
        }
        /// <summary>
        /// 是否被使用
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int IsUse(IHashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns how many MoneyBill rows have AtypeId equal to nid; 0 means the asset is
                // unused.
                dbHelper.AddParameter("@nid", obj["nid"]);
                string sqlstr = "select count(*) from MoneyBill where AtypeId=@nid";
                return dbHelper.ExecuteIntSQL(sqlstr);
            }
        }
        #endregion

        #region 查询
       
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public System.Data.DataTable doQuery(IHashObject data)
        {
            //执行过程
            return AppUtilsFunction.ExecuteProcedure("Web_QueryAcFixedAssets", data);
        }
        #endregion
    }

    

}
