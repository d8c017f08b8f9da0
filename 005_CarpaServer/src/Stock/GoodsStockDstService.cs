/*
 * Sets up the goods stock distribution report page and exposes web methods that read, save and
 * clear the current user's default goods group. Initialize fills Context with the title, a data
 * source built from the page parameters, permission flags and a filtered price type list. For Jm
 * operators it also prefills the branch filter. The three group methods share one storage rule:
 * each user's default is a StockGroupTrack row with Flag 4, keyed by the user's ID.
 * GetDefaultStockGroup reads that row, SetDefaultStockGroup replaces it and DeleteStockGroup
 * removes it.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    public class GoodsStockDstService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品库存分布表";
            Context["GoodsStockDstDataSource"] = new GoodsStockDstDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPKCFB_DY;
            Context["enableAllStocks"] = UserLimit.SPKCFB_CKSYCKFB;
            // Without SPKCFB_CBCK the page gets "****" as replacement text; with it the
            // replacement is an empty string.
            Context["ReplaceText"] = UserLimit.SPKCFB_CBCK ? "" : "****";
            //显示价格的类型
            IHashObjectList priceList = AppUtils.GetPriceList("R,S", false, "");
            IHashObjectList pricetypes = new HashObjectList();
            // Copies every price type except the one with id "LSSJ1" into a new list, so that
            // entry never reaches the page.
            foreach (IHashObject i in priceList)
            {
                //不显示零售价的一级价格
                if (i.GetValue<string>("id") != "LSSJ1") 
                {
                    pricetypes.Add(i);
                }
            }
            Context["pricetypes"] = pricetypes;

            IHashObject w_info = new HashObject();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string branchID = AppUtils.UserInfo.BranchID.ToString();
            // Jm operators get their own branch ID and full name prefilled; others get empty
            // strings. BranchIsEnabled is set to true for both.
            w_info["ctypeid"] = isJmOperator ? branchID : "";
            w_info["cfullname"] = isJmOperator ? AppUtils.GetBaseFullName("Branch", branchID) : "";
            Context["BranchIsEnabled"] = true;
            Context["info"] = w_info;
        }
        #region 默认商品分组设置
        /// <summary>
        /// 获取默认的商品分组
        /// </summary>
        [WebMethod]
        public IHashObject GetDefaultStockGroup()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("EtypeId", AppUtils.UserInfo.UserID);
                // The subquery is compared with "=", so it expects at most one Flag 4 row per
                // user; SetDefaultStockGroup keeps that by deleting before inserting.
                string sql = "SELECT GroupId,GroupName FROM dbo.StockGroup WHERE GroupId =(SELECT groupid FROM stockgrouptrack WHERE etypeid = @EtypeId AND flag = 4)";
                IHashObject row = db.SelectFirstRow(sql);
                // When no group is saved, an empty object is returned rather than null, so callers
                // can read fields without a null check.
                if (row == null)
                {
                    row = new HashObject();
                }
                return row;
            }
        }
        /// <summary>
        /// 保存默认的商品分组
        /// </summary>
        [WebMethod]
        public bool SetDefaultStockGroup(string groupID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("EtypeId", AppUtils.UserInfo.UserID);
                db.AddParameter("GroupId", groupID);
                // The delete runs before the insert in one batch, so repeated saves replace the
                // user's default instead of adding a second Flag 4 row.
                string sql = @"DELETE FROM dbo.StockGroupTrack WHERE EtypeId = @EtypeId AND Flag = 4;
                                                INSERT INTO dbo.StockGroupTrack( EtypeId, GroupId, Flag )VALUES  (@EtypeId,@GroupId,4)";
                return db.ExecuteNonQuerySQL(sql) > 0;
            }
        }
        /// <summary>
        /// 清除设置的分组
        /// </summary>
        [WebMethod]
        public bool DeleteStockGroup()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("EtypeId", AppUtils.UserInfo.UserID);
                string sql = "DELETE FROM dbo.StockGroupTrack WHERE EtypeId = @EtypeId AND Flag = 4";
                // Returns false when the user had no saved group to clear.
                return db.ExecuteNonQuerySQL(sql) > 0;
            }
        }
        #endregion
    }
}
