/*
 * Reads a product row for barcode printing. GetProductInfo first asks IsUserStypePrice whether the
 * given stype uses its own price list. It then reads from the stype price table or the general
 * price table and merges base-unit fields from searchBaseUnit into the row.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Linq;
using System.Data;

namespace CarpaServer.Common
{
    public class SingleBarcodePrintHelper
    {
        DbHelper dbHelper;
        public SingleBarcodePrintHelper(DbHelper obj)
        {
            this.dbHelper = obj;
        }
        public IHashObject GetProductInfo(string id, string stypeid)
        {
            if (IsUserStypePrice(stypeid))
            {
                dbHelper.AddParameter("@ptypeID", id);
                dbHelper.AddParameter("@stypeID", stypeid);
                // The LEFT JOIN keeps the product even when the stype has no price row, leaving
                // the Pr columns null.
                IHashObject stypePriceProduct = dbHelper.SelectFirstRow("SELECT P.*,Pr.* FROM PType P LEFT JOIN PType_STypePrice Pr ON P.TypeId = Pr.PTypeId and pr.stypeid=@stypeid where p.typeid = @ptypeID ");
                if (stypePriceProduct == null) return null;
                // searchBaseUnit starts from ptype with only LEFT JOINs, so it finds a row for any
                // product found here.
                IHashObject unit = searchBaseUnit(stypePriceProduct["typeid"].ToString());
                stypePriceProduct["unitstype"] = unit["unitstype"];
                stypePriceProduct["unitname"] = unit["fullname"];
                // With the entry code rule on, the unit's user code becomes unitcode; otherwise
                // the default unit's entry code does.
                stypePriceProduct["unitcode"] = SysData.IfUseEntryCodeEXT ? unit["usercode"] : unit["entrycode"];
                return stypePriceProduct;
            }
            else
            {
                dbHelper.AddParameter("@ptypeID", id);
                // This is an inner join, so a product without a PType_Price row yields null here.
                IHashObject ptype = dbHelper.SelectFirstRow("SELECT P.*,Pr.* FROM PType P,PType_Price Pr where P.TypeId = Pr.PTypeId and p.typeid = @ptypeID");
                if (ptype == null) return null;
                IHashObject unit = searchBaseUnit(ptype["typeid"].ToString());
                ptype["unitstype"] = unit["unitstype"];
                ptype["unitname"] = unit["fullname"];
                ptype["unitcode"] = SysData.IfUseEntryCodeEXT ? unit["usercode"] : unit["entrycode"];
                return ptype;
            }
        }

        //根据商品ID查询该商品的最小单位全称和默认显示
        public IHashObject searchBaseUnit(string ptypeid)
        {
            // Opens its own DbHelper, so its parameter stays separate from those already added to
            // the shared dbHelper.
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@ptypeid", ptypeid.ToString());
                return db.SelectFirstRow("SELECT ISNULL(p.UnitsType,'1') AS UnitsType,u.UserCode,ISNULL(u.Fullname,'空') AS Fullname ,ISNULL(e.EntryCode,'') AS EntryCode  FROM  dbo.ptype p LEFT JOIN dbo.PType_Units u ON p.baseUnitId=u.UnitsId  LEFT JOIN dbo.PType_Units_Ext e ON e.UnitsId=u.UnitsId AND e.IsDefaultUnit=1 AND e.PtypeID=p.typeId  WHERE p.typeId=@ptypeid");
            }
        }

        private bool IsUserStypePrice(string stypeid)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                string strsql = "select top 1 pricetype from stype where typeid=@stypeid";
                db.AddParameter("@stypeid", stypeid ?? "");
                DataRow dr = db.ExecuteFirstRowSQL(strsql);
                // No stype row means false; only a pricetype of exactly 1 selects stype pricing.
                return dr == null ? false : (dr["pricetype"].ToString() == "1");
            }
        }
    }
}
