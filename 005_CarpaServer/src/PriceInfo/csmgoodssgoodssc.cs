/*
 * Runs the goods price page. The page service puts a paged data source into the page context,
 * along with a masking text for each price and the show flags for the modify and generate buttons.
 * It also saves one goods item's prices inside a database transaction. The data source turns an
 * optional price-range filter into an SQL condition called othercon, both when it is built and
 * each time its query parameters are reset. Its query passes that condition and the other page
 * parameters to the stored procedure QP_GP_Priceinfo through a helper. A small filter service sets
 * up the context for the goods category tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.PriceInfo
{
    #region 商品进销存
    [NeedLogin]
    public class PmPriceInfoService : PageService
    {
        /// <summary>
        /// Fills the page context in this order: the title, the data source, the price masking
        /// texts, then the button flags.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = AppUtils.productName == "QP" ? "商品" : "商品";
            // The data source is built from the page parameters, so any price filter they already
            // carry applies to the first query.
            Context["PmPriceInfoDataSource"] = new PmPriceInfoDataSource(PageParams);
            setContextLimit();
            setContextButton();
        }
        /// <summary>
        /// 按钮权限－－改由后台输出权限控制
        /// </summary>
        private void setContextLimit()
        {
            // Each text entry is empty when the user holds the matching price right and "****"
            // when they don't, so the page can hide prices the user may not see.
            Context["prebuyprice1Text"] = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
            Context["prebuyprice2Text"] = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
            Context["prebuyprice3Text"] = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
            Context["prebuyprice4Text"] = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
            Context["prebuyprice5Text"] = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";
            Context["topbuypriceText"] = Limit.LIMIT_DEFAULT_TOPBUYPRICE ? "" : "****";
            Context["presaleprice1Text"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Context["presaleprice2Text"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Context["presaleprice3Text"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Context["presaleprice4Text"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Context["presaleprice5Text"] = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
            Context["presaleprice6Text"] = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
            Context["presaleprice7Text"] = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
            Context["presaleprice8Text"] = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
            Context["presaleprice9Text"] = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
            Context["presaleprice10Text"] = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****";
            Context["retailpriceText"] = Limit.LIMIT_DEFAULT_RETAILPRICE ? "" : "****";
            Context["topsalepriceText"] = Limit.LIMIT_DEFAULT_TOPSALEPRICE ? "" : "****";
            Context["lowsalepriceText"] = Limit.LIMIT_DEFAULT_LOWSALEPRICE ? "" : "****";
            // A single right, the cost price check, controls both the cost price and the gross
            // profit text.
            Context["costpriceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["gprofitText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["recpriceText"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
        }
        /// <summary>
        /// 按钮权限
        /// </summary>
        private void setContextButton()
        {
            Boolean limit_prebuyprice1 = Limit.LIMIT_DEFAULT_BUYPRICE1;
            Boolean limit_prebuyprice2 = Limit.LIMIT_DEFAULT_BUYPRICE2;
            Boolean limit_prebuyprice3 = Limit.LIMIT_DEFAULT_BUYPRICE3;
            Boolean limit_prebuyprice4 = Limit.LIMIT_DEFAULT_BUYPRICE4;
            Boolean limit_prebuyprice5 = Limit.LIMIT_DEFAULT_BUYPRICE5;
            Boolean limit_topbuyprice = Limit.LIMIT_DEFAULT_TOPBUYPRICE;
            Boolean limit_presaleprice1 = Limit.LIMIT_DEFAULT_SALEPRICE1;
            Boolean limit_presaleprice2 = Limit.LIMIT_DEFAULT_SALEPRICE2;
            Boolean limit_presaleprice3 = Limit.LIMIT_DEFAULT_SALEPRICE3;
            Boolean limit_presaleprice4 = Limit.LIMIT_DEFAULT_SALEPRICE4;
            Boolean limit_presaleprice5 = Limit.LIMIT_DEFAULT_SALEPRICE5;
            Boolean limit_presaleprice6 = Limit.LIMIT_DEFAULT_SALEPRICE6;
            Boolean limit_presaleprice7 = Limit.LIMIT_DEFAULT_SALEPRICE7;
            Boolean limit_presaleprice8 = Limit.LIMIT_DEFAULT_SALEPRICE8;
            Boolean limit_presaleprice9 = Limit.LIMIT_DEFAULT_SALEPRICE9;
            Boolean limit_presaleprice10 = Limit.LIMIT_DEFAULT_SALEPRICE10;
            Boolean limit_retailprice = Limit.LIMIT_DEFAULT_RETAILPRICE;
            Boolean limit_topsaleprice = Limit.LIMIT_DEFAULT_TOPSALEPRICE;
            Boolean limit_lowsaleprice = Limit.LIMIT_DEFAULT_LOWSALEPRICE;
            Boolean limit_recpirce = Limit.LIMIT_GOODS_BASE_RECPRICE;
            Boolean limit_priceinfogenerate = Limit.LIMIT_PRICEINFO_GENERATE;
            Boolean limit_goodsbaseedit = Limit.LIMIT_GOODS_BASE_EDIT;
            // Without the goods edit right, neither the modify button nor the generate button
            // shows, whatever price rights the user holds.
            if (!limit_goodsbaseedit)
            {
                Context["showmod"] = false;
                Context["sbgen"] = false;
            }
            else
            {
                // With the edit right, modify shows if any of the nineteen buy, sale, retail, top
                // or low price rights is held. Only when none of them is held does the recommended
                // price right decide. For example, with every price right false and the
                // recommended right true, showmod is true.
                Context["showmod"] = (limit_prebuyprice1 || limit_prebuyprice2 || limit_prebuyprice3 ||
                    limit_prebuyprice4 || limit_prebuyprice5 || limit_topbuyprice ||
                    limit_presaleprice1 || limit_presaleprice2 || limit_presaleprice3 || limit_presaleprice4 ||
                    limit_presaleprice5 || limit_presaleprice6 || limit_presaleprice7 || limit_presaleprice8 ||
                    limit_presaleprice9 || limit_presaleprice10 || limit_retailprice || limit_topsaleprice || limit_lowsaleprice) ? true : limit_recpirce;
                // The generate button depends on the price info generate right alone.
                Context["sbgen"] = limit_priceinfogenerate;
            }
        }
        /// <summary>
        /// 批量修改商品信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int SavePTypeInfo(HashObject obj)
        {
            // Holds the value that ExecuteNonQuerySQL returns, and the method returns it.
            int i = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // These conversions run before the try below. Convert.ToDecimal gives 0 for a null
                // entry, while a non-numeric string throws FormatException here and escapes
                // unwrapped.
                db.AddParameter("@ptypeid", obj["ptypeid"].ToString());
                db.AddParameter("@prebuyprice1", Convert.ToDecimal(obj["prebuyprice1"]));
                db.AddParameter("@prebuyprice2", Convert.ToDecimal(obj["prebuyprice2"]));
                db.AddParameter("@prebuyprice3", Convert.ToDecimal(obj["prebuyprice3"]));
                db.AddParameter("@prebuyprice4", Convert.ToDecimal(obj["prebuyprice4"]));
                db.AddParameter("@prebuyprice5", Convert.ToDecimal(obj["prebuyprice5"]));
                db.AddParameter("@topbuyprice", Convert.ToDecimal(obj["topbuyprice"]));
                db.AddParameter("@presaleprice1", Convert.ToDecimal(obj["presaleprice1"]));
                db.AddParameter("@presaleprice2", Convert.ToDecimal(obj["presaleprice2"]));
                db.AddParameter("@presaleprice3", Convert.ToDecimal(obj["presaleprice3"]));
                db.AddParameter("@presaleprice4", Convert.ToDecimal(obj["presaleprice4"]));
                db.AddParameter("@presaleprice5", Convert.ToDecimal(obj["presaleprice5"]));
                db.AddParameter("@presaleprice6", Convert.ToDecimal(obj["presaleprice6"]));
                db.AddParameter("@presaleprice7", Convert.ToDecimal(obj["presaleprice7"]));
                db.AddParameter("@presaleprice8", Convert.ToDecimal(obj["presaleprice8"]));
                db.AddParameter("@presaleprice9", Convert.ToDecimal(obj["presaleprice9"]));
                db.AddParameter("@presaleprice10", Convert.ToDecimal(obj["presaleprice10"]));
                db.AddParameter("@retailprice", Convert.ToDecimal(obj["retailprice"]));
                db.AddParameter("@lowsaleprice", Convert.ToDecimal(obj["lowsaleprice"]));
                db.AddParameter("@topsaleprice", Convert.ToDecimal(obj["topsaleprice"]));
                db.AddParameter("@recprice", Convert.ToDecimal(obj["recprice"]));
                try
                {
                    // When IfSType is set, only the price row and ptype are updated. Otherwise the
                    // recommended price is also written to PType_StypePrice for Stypeid '00001' by
                    // a delete followed by an insert, leaving one row for that goods and that
                    // Stypeid.
                    if (SysData.IfSType)
                    {
                        // In one transaction, the PType_Price row receives every buy and sale
                        // price. The ptype row receives the recommended price and an XiWaMaxNumber
                        // one above the table's current maximum: if the maximum is 41, this goods
                        // gets 42.
                        i = db.ExecuteNonQuerySQL(@"
                            BEGIN TRAN   
                                UPDATE dbo.PType_Price
                                SET PreBuyPrice1=@prebuyprice1,PreBuyPrice2=@prebuyprice2,PreBuyPrice3=@prebuyprice3,PreBuyPrice4=@prebuyprice4,PreBuyPrice5=@prebuyprice5,TopBuyPrice=@topbuyprice,
	                                PreSalePrice1=@presaleprice1,PreSalePrice2=@presaleprice2,PreSalePrice3=@presaleprice3,PreSalePrice4=@presaleprice4,PreSalePrice5=@presaleprice5,
	                                PreSalePrice6=@presaleprice6,PreSalePrice7=@presaleprice7,PreSalePrice8=@presaleprice8,PreSalePrice9=@presaleprice9,PreSalePrice10=@presaleprice10,
	                                RetailPrice=@retailprice,LowSalePrice=@lowsaleprice,TopSalePrice=@topsaleprice
                                WHERE PTypeID=@ptypeid
                                DECLARE @XiWaMaxNumber INT
                                SELECT @XiWaMaxNumber = MAX(XiWaMaxNumber)+1 FROM ptype
                                Update dbo.ptype Set Recprice=@recprice,XiWaMaxNumber = @XiWaMaxNumber WHERE TypeID=@ptypeid
                         COMMIT TRAN
                    ");
                    }
                    else
                    {
                        i = db.ExecuteNonQuerySQL(@"
                            BEGIN TRAN   
                                UPDATE dbo.PType_Price
                                SET PreBuyPrice1=@prebuyprice1,PreBuyPrice2=@prebuyprice2,PreBuyPrice3=@prebuyprice3,PreBuyPrice4=@prebuyprice4,PreBuyPrice5=@prebuyprice5,TopBuyPrice=@topbuyprice,
	                                PreSalePrice1=@presaleprice1,PreSalePrice2=@presaleprice2,PreSalePrice3=@presaleprice3,PreSalePrice4=@presaleprice4,PreSalePrice5=@presaleprice5,
	                                PreSalePrice6=@presaleprice6,PreSalePrice7=@presaleprice7,PreSalePrice8=@presaleprice8,PreSalePrice9=@presaleprice9,PreSalePrice10=@presaleprice10,
	                                RetailPrice=@retailprice,LowSalePrice=@lowsaleprice,TopSalePrice=@topsaleprice
                                WHERE PTypeID=@ptypeid
                                DECLARE @XiWaMaxNumber INT
                                SELECT @XiWaMaxNumber = MAX(XiWaMaxNumber)+1 FROM ptype
                                Update dbo.ptype Set Recprice=@recprice,XiWaMaxNumber = @XiWaMaxNumber WHERE TypeID=@ptypeid
                                DELETE dbo.PType_StypePrice WHERE PTypeID=@ptypeid AND Stypeid='00001'
                                INSERT dbo.PType_StypePrice (PTypeID,Stypeid,Recprice) VALUES(@ptypeid,'00001',@recprice)
                         COMMIT TRAN
                    ");
                    }
                }
                catch (Exception)
                {
                    // Any database error is replaced by this generic message, and the caught
                    // exception is not attached to it.
                    throw new Exception("执行算法出错！");
                }
            }
            // Runs only after the statement has succeeded and the connection is disposed, so
            // cached ptype base info is dropped once the new prices are stored.
            XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
            return i;
        }
    }
    #endregion

    #region 商品进销存  资料管理
    /// <summary>
    /// A paged data source for the price list. Its stored query parameters always carry an othercon
    /// computed from the price filter before any query runs.
    /// </summary>
    [Serializable]
    public class PmPriceInfoDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The price columns that the price filter offers (PmPriceInfoFilterInfoService's pricelist).
        /// </summary>
        private static readonly string[] PriceColumns = { "presaleprice1", "presaleprice2", "presaleprice3", "presaleprice4", "presaleprice5",
            "presaleprice6", "presaleprice7", "presaleprice8", "presaleprice9", "presaleprice10", "prebuyprice1", "prebuyprice2", "prebuyprice3",
            "prebuyprice4", "prebuyprice5", "topbuyprice", "recprice", "retailprice", "topsaleprice", "lowsaleprice" };

        /// <summary>
        /// Keeps a reference to the page parameters and writes othercon into that same object, so
        /// the caller's parameters gain the key.
        /// </summary>
        public PmPriceInfoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["othercon"] = OtherCon(pageParams);
        }

        /// <summary>
        /// The price filter (PmPriceInfoAction.doShaiXuan) sends the price column and its range;
        /// the procedure splices othercon into its statement, so it is built here from them.
        /// </summary>
        public override void SetQueryParams(IHashObject queryParams)
        {
            // Othercon is computed from the incoming parameters after the base call, so it
            // overwrites whatever othercon this.queryParams holds at that point.
            base.SetQueryParams(queryParams);
            this.queryParams["othercon"] = OtherCon(queryParams);
        }

        /// <summary>
        /// "(ISNULL(column,0)&gt;=min AND ISNULL(column,0)&lt;=max)" for a column of the filter's
        /// list and two numbers, else "" (no price filter).
        /// </summary>
        private static string OtherCon(IHashObject queryParams)
        {
            // A missing pricetype yields "", which is not in PriceColumns, so no filter is built.
            string pricetype = queryParams.GetValue<string>("pricetype", "");
            decimal minprice, maxprice;
            // Only a name from PriceColumns reaches the SQL text. Both bounds must parse as
            // invariant-culture numbers, where NumberStyles.Number accepts "1,000" as 1000. A null
            // bound becomes "" through Convert.ToString, fails TryParse, and drops the filter.
            if (Array.IndexOf(PriceColumns, pricetype) < 0
                || !decimal.TryParse(Convert.ToString(queryParams.GetValue<object>("minprice", null), CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out minprice)
                || !decimal.TryParse(Convert.ToString(queryParams.GetValue<object>("maxprice", null), CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out maxprice))
                return "";
            // For pricetype "retailprice" with bounds "10" and "20.5", this gives
            // (ISNULL(retailprice,0)>=10 AND ISNULL(retailprice,0)<=20.5). A NULL price counts as
            // 0, and a minimum above the maximum is kept as given, which matches no row.
            return "(ISNULL(" + pricetype + ",0)>=" + minprice.ToString(CultureInfo.InvariantCulture) + " AND ISNULL(" + pricetype + ",0)<=" + maxprice.ToString(CultureInfo.InvariantCulture) + ")";
        }
        /// <summary>
        /// Each query wraps the pager's DbHelper in a new helper and passes it the stored
        /// parameters, othercon included.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PmPriceInfoDataSourceHelper ds = new PmPriceInfoDataSourceHelper(dbHelper);
            return ds.DoQuery(queryParams);
        }
       
    }
    public class PmPriceInfoDataSourceHelper
    {
        private DbHelper dbHelper;
        public PmPriceInfoDataSourceHelper(DbHelper dbHelper) { this.dbHelper = dbHelper; }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The always-true condition is what the procedure receives when no price filter
            // applies.
            String othercon = " 1=1 ";
            // A null or empty othercon keeps the default, so the procedure never receives an empty
            // condition.
            if (queryParams["othercon"] != null && (string)queryParams["othercon"] != "")
            {
                othercon = queryParams["othercon"] as string;
            }
            // The arguments are positional: the current user id comes first and othercon last, and
            // this order must match the parameters of QP_GP_Priceinfo.
            return GetResultDataTable(dbHelper.ExecuteProcedure("QP_GP_Priceinfo",new object[] { UserInfo.UserID,queryParams["ptypeid"],
                                                queryParams["usercode"],queryParams["fullname"],queryParams["entrycode"],queryParams["standard"],
                                                queryParams["type"],queryParams["area"],queryParams["unit"],
                                                queryParams["sortfield"],queryParams["sorttype"],queryParams["showzeroqty"],
                                                othercon}));
        }
        /// <summary>
        /// Returns the table exactly as the procedure produced it.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
    #endregion

    #region 商品进销存  资料管理  分类
    /// <summary>
    /// Sets up the category filter page: a title, the user's public goods type id, and the tree
    /// name to use.
    /// </summary>
    [NeedLogin]
    public class PmPriceInfoFilterPTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = AppUtils.productName == "QP" ? "商品" : "商品";
            Context["mptypeid"] = UserInfo.PublicManPty;
            // The typename from the page parameters is used when present, and "rmptype" otherwise.
            Context["typename"] = PageParams.ContainsKey("typename") ? PageParams["typename"] : "rmptype";
        }
    }
    #endregion
}
