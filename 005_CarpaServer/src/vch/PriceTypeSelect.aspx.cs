/*
 * Builds the option list for a login-protected price picker. Initialize picks sale prices when
 * PageParams type is 0 and buy prices otherwise, and adds a view permission flag. Each list method
 * calls GetAllPrice once for one row of preset prices for the product. It then walks a fixed,
 * ordered table of price labels mapped to permission flags. Each enabled label becomes an entry
 * with its price, the currency's BasisType, and the page's rate and munitrate. The index counts
 * every label, enabled or not, so it stays aligned with the columns PriceType maps it to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PriceTypeSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "请选择单价";
            Context["PriceTypeList"] = Convert.ToInt32(PageParams["type"]) == 0 ? GetSalePriceTypeList() : GetBuyPriceTypeList();
            Context["showValue"] = Limit.LIMIT_PREPRICE_VIEW;
        }

        /// <summary>
        /// 获取预设单价
        /// </summary>
        /// <returns></returns>
        private IHashObject GetAllPrice()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // If the brand's PriceType is 0, prices come from PType_Price. Otherwise they come
                // from PType_STypePrice for the product and brand, or from a row of zeros when no
                // such row exists. If no SType row matches, @pricetype stays NULL, the equality
                // test is not true, and the brand branch runs.
                string sql = "DECLARE @pricetype INT ";
                sql += " SELECT @pricetype = PriceType FROM dbo.SType WHERE TypeId = @stypeid";
                sql += " IF @pricetype = 0";
                sql += "            SELECT * FROM dbo.PType_Price WHERE PTypeID = @ptypeid";
                sql += " ELSE";
                sql += " BEGIN";
                sql += "            IF EXISTS(SELECT TOP 1 1 FROM dbo.PType_STypePrice WHERE PTypeID = @ptypeid AND STypeID = @stypeid)";
                sql += "                SELECT * FROM dbo.PType_STypePrice WHERE PTypeID = @ptypeid AND STypeID = @stypeid";
                sql += "            ELSE ";
                sql += "            SELECT 0 AS [PreBuyPrice1],0 AS [PreBuyPrice2],0 AS [PreBuyPrice3],0 AS [PreBuyPrice4],0 AS [PreBuyPrice5],";
                sql += "                        0 AS [PreSalePrice1],0 AS [PreSalePrice2],0 AS [PreSalePrice3],0 AS [PreSalePrice4],0 AS [PreSalePrice5],";
                sql += "                        0 AS [PreSalePrice6],0 AS [PreSalePrice7],0 AS [PreSalePrice8],0 AS [PreSalePrice9],0 AS [PreSalePrice10],";
                sql += "                        0 AS [RetailPrice], 0 AS [TopSalePrice],0 AS [LowSalePrice],0 AS [TopBuyPrice] ";
                sql += "END";
                //v2000版没有业务单据类型不存在供应商品牌，多级供应商设置了相应供应商品牌才有单据品牌，不存在继承的概念，需默认传00001，使用供应商品牌单价获取是为了不报错
                string sbrandid = string.Empty;
                if (AppUtils.productName == "V3")
                    sbrandid = "00001";
                else
                    sbrandid = PageParams.GetValue<string>("stypeid");
                helper.AddParameter("@stypeid", sbrandid);//供应商品牌
                helper.AddParameter("@ptypeid", PageParams["ptypeid"]);//商品
                // Only the first row is used; callers treat a null result as every price being 0.
                return helper.SelectFirstRow(sql);
            }
        }

        /// <summary>
        /// 获取销售单价类型
        /// </summary>
        private IList GetSalePriceTypeList()
        {
            IHashObject ret = GetAllPrice();
            IList list = new HashObjectList();
            // The loop relies on enumerating these entries in insertion order, so indexes 1 to 13
            // pair each label with its sale price column.
            Dictionary<string, bool> priceType = new Dictionary<string, bool>();
            priceType.Add("预设售价1", Limit.LIMIT_DEFAULT_SALEPRICE1);
            priceType.Add("预设售价2", Limit.LIMIT_DEFAULT_SALEPRICE2);
            priceType.Add("预设售价3", Limit.LIMIT_DEFAULT_SALEPRICE3);
            priceType.Add("预设售价4", Limit.LIMIT_DEFAULT_SALEPRICE4);
            priceType.Add("预设售价5", Limit.LIMIT_DEFAULT_SALEPRICE5);
            priceType.Add("预设售价6", Limit.LIMIT_DEFAULT_SALEPRICE6);
            priceType.Add("预设售价7", Limit.LIMIT_DEFAULT_SALEPRICE7);
            priceType.Add("预设售价8", Limit.LIMIT_DEFAULT_SALEPRICE8);
            priceType.Add("预设售价9", Limit.LIMIT_DEFAULT_SALEPRICE9);
            priceType.Add("预设售价10", Limit.LIMIT_DEFAULT_SALEPRICE10);
            priceType.Add("零售价", Limit.LIMIT_DEFAULT_RETAILPRICE);
            priceType.Add("最高售价", Limit.LIMIT_DEFAULT_TOPSALEPRICE);
            priceType.Add("最低售价", Limit.LIMIT_DEFAULT_LOWSALEPRICE);
            int index = 1;
            IHashObject addHash;
            foreach (var item in priceType)
            {
                // Disabled labels are skipped but the index still advances. For example, if the
                // second preset is off, the third still uses index 3.
                if (item.Value)
                {
                    addHash = new HashObject();
                    addHash["name"] = item.Key;
                    addHash["value"] = ret == null ? 0 : ret.GetValue<decimal>(PriceType.GetSalePricetype(index));
                    // The currency lookup runs once per enabled entry on a fresh connection and
                    // yields the same value for each.
                    addHash["ismult"] = GetBasisType(PageParams.GetValue<int>("cid"));
                    addHash["rate"] = PageParams.GetValue<decimal>("rate");
                    addHash["munitrate"] = PageParams["munitrate"];
                    list.Add(addHash);
                }
                index += 1;
            }
            return list;
        }

        /// <summary>
        /// 获取采购单价类型
        /// </summary>
        private IList GetBuyPriceTypeList()
        {
            IHashObject buyPriceRet = GetAllPrice();
            IList burPriceList = new HashObjectList();
            IDictionary<string, bool> priceType = new Dictionary<string, bool>();
            priceType.Add("预设进价1", Limit.LIMIT_DEFAULT_BUYPRICE1);
            priceType.Add("预设进价2", Limit.LIMIT_DEFAULT_BUYPRICE2);
            priceType.Add("预设进价3", Limit.LIMIT_DEFAULT_BUYPRICE3);
            priceType.Add("预设进价4", Limit.LIMIT_DEFAULT_BUYPRICE4);
            priceType.Add("预设进价5", Limit.LIMIT_DEFAULT_BUYPRICE5);
            priceType.Add("最高进价", Limit.LIMIT_DEFAULT_TOPBUYPRICE);
            // The retail price sits at index 7 in the buy list, after the top buy price.
            priceType.Add("零售价", Limit.LIMIT_DEFAULT_RETAILPRICE);
            int index = 1;
            IHashObject addHash;
            foreach (var item in priceType)
            {
                if (item.Value)
                {
                    addHash = new HashObject();
                    addHash["name"] = item.Key;
                    addHash["value"] = buyPriceRet == null ? 0 : buyPriceRet.GetValue<decimal>(PriceType.GetBuyPricetype(index));
                    addHash["ismult"] = GetBasisType(PageParams.GetValue<int>("cid"));
                    addHash["rate"] = PageParams.GetValue<decimal>("rate");
                    addHash["munitrate"] = PageParams["munitrate"];
                    burPriceList.Add(addHash);
                }
                index += 1;
            }
            return burPriceList;
        }

        //获取外币基础小数位方式(0=保留到元角分，1=保留到元角分厘，2=保留到元角分厘毫)
        private int GetBasisType(int cid)
        {
            string sql = string.Format("SELECT BasisType FROM dbo.Ac_Currency WHERE cid = {0}", cid);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteIntSQL(sql);
            }
        }
    }
}
