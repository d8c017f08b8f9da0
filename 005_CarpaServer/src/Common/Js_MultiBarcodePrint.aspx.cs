/*
 * Sets up the multi-barcode print page. It defaults missing parameters, loads the user's input
 * settings and builds the product table at once through the helper, not through a pager. It also
 * adds the price limit source and the list of printable barcode templates. The web methods return
 * settings, the barcode extension flag, barcode rules, product unit details and stock names on
 * request.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class MultiBarcodePrintService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string price = "0";
            // Keys are added only when missing, so values sent by the page are kept.
            if (!PageParams.ContainsKey("ptypeid"))
                PageParams.Add("ptypeid", "");
            if (!PageParams.ContainsKey("frombill"))
                PageParams.Add("frombill", "0");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                InputSettingsHelper helper = new InputSettingsHelper(dbHelper);
                IHashObject setting = helper.GetSettings(UserInfo.UserID);
                Context["associate"] = setting["associate"];
                Context["preprice"] = setting["price"];
                price = setting["price"].ToString();
                // The price from the user's settings is passed on as a query parameter.
                PageParams.Add("price", price);
                // The query runs now with the same DbHelper, and the helper also writes stypeid
                // and OperatorId into PageParams.
                Context["MultiBarcodePrintDataSource"] = new MultiBarcodePrintDataSourceHelper(dbHelper).DoQuery(PageParams);
                // When the default buy price limit is off, prices shown on the page are replaced
                // by asterisks.
                Context["repalcetext"] = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "******";
                Context["pricedatasource"] = helper.GetPriceLimitDataSource(UserInfo.UserID);
            }
            // The close button shows only when frombill is "1".
            Context["showCloseBtn"] = PageParams["frombill"].ToString() == "1";
            Context["drpDataSource"] = getDrpDataSource();
        }

        public IHashObjectList getDrpDataSource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only templates that are not deleted and are marked printable are listed.
                return dbHelper.Select(@" select ID,FullName,isdefault from BarCode where Deleted<>1 and isprint=1");
            }
        }

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Ajax方法
        /// <summary>
        /// 获取设置界面的初始化参数
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetInputSetting()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                InputSettingsHelper helper = new InputSettingsHelper(dbHelper);
                return helper.GetSettings(UserInfo.UserID);
            }

        }

        /// <summary>
        /// 条码是否保存到账套库
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool isUserBarCode()
        {
            int ifUse = -1;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The result is true only when subvalue converts to 1; a null scalar converts to
                // 0.
                ifUse = Convert.ToInt16(dbHelper.ExecuteScalerSQL("select subvalue from sysdata where subname='ifuseentrycodeext' "));
                return ifUse == 1;

            }
            
        }

        [WebMethod]
        public IHashObjectList searchBarRules(int id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // id is an int, so it is joined into the SQL text directly.
                return dbHelper.Select("select startnum,endnum,sourceid from BarCode_Ext where barcodeid=" + id);

            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject searchPrickle(String pid, string unitid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                String eid = UserInfo.UserID.ToString();
                // With double units on, units of RateType 1 are excluded; otherwise only the
                // default unit is kept, and the test sits in the JOIN condition.
                string sqlstr = UserConfig.DoubleUnit ? " AND p1.RateType<>1 " : " AND p1.IsDefaultUnit=1 ";
                // The first row pairs the product unit with the user's OperatorConfig price.
                return dbHelper.SelectFirstRow("SELECT  UserCode,FullName, EntryCode,p1.Rate ,o.price AS preprice FROM dbo.OperatorConfig o , dbo.PType_Units_Ext p1  INNER JOIN PType_Units p2 ON p1.UnitsId=p2.UnitsId " + sqlstr + "  WHERE PtypeID='" + SqlText(pid) + "' AND o.ETYpeID='" + eid + "' AND P1.UnitsId='" + SqlText(unitid) + "'");
            }
        }

        [NeedSyncProxy]
        [WebMethod()]
        public int searchOpearConfig()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                String eid = UserInfo.UserID.ToString();
                // Returns the number of OperatorConfig rows for the user, 0 when there are none.
                return dbHelper.ExecuteIntSQL("SELECT count(ETYpeID) FROM OperatorConfig WHERE ETYpeID='" + eid + "'");

            }

        }

        /// <summary>
        /// 当不是串码委托、寄售商品的时候获取商品的仓库信息
        /// </summary>
        /// <param name="strid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject getStorageInfo(string strid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the name and code of the stock whose typeId matches, after quotes are
                // doubled.
                return dbHelper.SelectFirstRow("select FullName,UserCode from stock where typeId='" + SqlText(strid) + "'");
            }
        }
        #endregion
    }
}
