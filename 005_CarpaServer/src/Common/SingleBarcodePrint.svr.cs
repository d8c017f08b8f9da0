/*
 * Backs the single-barcode print page. Initialize loads the printable barcode formats and chooses
 * labels by product name. Each web method opens a DbHelper for one lookup: product details with
 * price settings, barcode number ranges, stock names, unit entry codes, or whether the user has an
 * operator configuration.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System;
using System.Data;
using System.Linq;
using Galbenia.Web;
using CarpaServer.Common;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SingleBarcodePrintService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["drpDataSource"] = getDrpDataSource();
            // V3 and A8 share one layout; any other product name gets the English-name label
            // instead.
            Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8");

            if (AppUtils.productName == "V3" || AppUtils.productName == "A8")
            {
                Context["code"] = "简      称";
            }
            else
            {
                Context["code"] = "英      文";
            }
        }
        public IHashObjectList getDrpDataSource()
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Only rows not marked deleted and flagged for printing are offered.
                return db.Select("select ID,FullName,isdefault from BarCode where Deleted<>1 and isprint=1");
            }
        }
        [WebMethod]
        public IHashObject GetProductInfo(string id, string stypeid)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                SingleBarcodePrintHelper singleBarcodePrintHelper = new SingleBarcodePrintHelper(db);
                IHashObject ptype = singleBarcodePrintHelper.GetProductInfo(id, stypeid);
                InputSettingsHelper inputSettings = new InputSettingsHelper(db);
                // Settings are read before the null check, so an unknown product still runs this
                // query before the exception.
                IHashObject priceAssociateSetting = inputSettings.GetSettings(UserInfo.UserID);
                if (ptype == null) throw new Exception("未找到指定产品的信息");
                // With the entry code rule enabled system-wide, products without ifuseentrycode
                // are refused.
                if (ptype.GetValue<bool>("ifuseentrycode") == false && SysData.IfUseEntryCodeEXT)
                {
                    throw new Exception("启用条码规则状态下：当前商品未勾选'启用条码',不可以打印条码。");
                }
                // The user's price and associate settings are attached to the returned product as
                // two extra keys.
                ptype["priceSettings"] = priceAssociateSetting["price"];
                ptype["associate"] = priceAssociateSetting["associate"];
                return ptype;
            }
        }
        //取条码规则范围
        [WebMethod]
        public IHashObjectList searchBarRules(int id)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                return db.Select("select startnum,endnum,sourceid from BarCode_Ext where barcodeid=" + id.ToString() + "");
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject getStorageInfo(string strid)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // A null id is sent as an empty string.
                db.AddParameter("@strid", strid ?? "");
                return db.SelectFirstRow("select FullName,UserCode from stock where typeId=@strid");
            }
        }

        //取商品附码信息
        [WebMethod]
        public IHashObject searchPrickle(string ptypeid, string unitid)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // The condition is appended to the JOIN's ON clause, not the WHERE clause. With
                // double units, every unit row except RateType 1 can match; otherwise only the
                // default unit can.
                string strSql = UserConfig.DoubleUnit ? " AND p1.RateType<>1 " : " AND p1.IsDefaultUnit=1 ";
                db.AddParameter("@ptypeid", ptypeid ?? "");
                db.AddParameter("@unitid", unitid ?? "");
                return db.SelectFirstRow("SELECT  UserCode,FullName,ISNULL(EntryCode,'空') AS EntryCode,p1.Rate  FROM  dbo.PType_Units_Ext p1  INNER JOIN PType_Units p2 ON p1.UnitsId=p2.UnitsId " + strSql + "   WHERE p1.PtypeID=@ptypeid AND P1.UnitsId=@unitid");
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public int searchOpearConfig()
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                string userid = UserInfo.UserID.ToString();
                db.AddParameter("@userid", userid);
                // Counts OperatorConfig rows for the current user, so 0 means none exist.
                return db.ExecuteIntSQL("SELECT count(ETYpeID) FROM OperatorConfig WHERE ETYpeID=@userid");
            }
        }
    }
}
