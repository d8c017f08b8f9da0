/*
 * Looks up point-of-sale data for a shop from the database: the open business date and its status,
 * the shop's system configuration row, goods by barcode, per-goods prices merged with goods info,
 * and card-type and service-card-type rules. Each method opens its own DbHelper, runs queries or
 * stored procedures, and disposes the helper before returning. The barcode methods share two
 * static tables keyed by barcode: one holds goods rows and the other the time of last access,
 * which a hit refreshes. BarCode_Clear empties both tables. The shop id comes from the logged-in
 * shop info or from the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Galbenia.Web.Script;
using EvteVex.SysUtils;

namespace EvteVex.BaseInfo
{
    [Serializable]
    public static class PosCache
    {
        #region private
        /// <summary>
        /// Goods rows keyed by barcode, read by BarCode_Get; being static, it is shared by every
        /// caller in the process.
        /// </summary>
        static IHashObject _BarCode = new HashObject();
        /// <summary>
        /// Last-access time per barcode, set on each cache hit in BarCode_Get and cleared together
        /// with _BarCode.
        /// </summary>
        static IHashObject _BarCode_Time = new HashObject();

        #endregion

        #region 营业日

        /// <summary>
        /// 取营业日
        /// </summary>
        /// <returns>格式yyyy-mm-dd</returns>
        public static string BusinessDate_Get()
        {
            // The using block disposes the helper on every exit, including the early returns and
            // the exception below.
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                // A missing ctmid key yields the -1 default, so a negative id raises the re-login
                // exception before any query runs.
                int ctmId = AppUtils.UserInfo.ShopInfo.GetValue<int>("ctmid", -1);
                if (ctmId < 0)
                    throw new Exception("未取得当前登录商店信息，请重新登录。");
                string sql = "Select SaleDate,CtmId,Stt From ShopWeather Where CtmId=@CtmId And Stt='Y'";
                db.AddParameter("@CtmId", ctmId);
                // A null result means the shop has no row with status 'Y', and the method then
                // returns an empty string.
                IHashObject hash = db.SelectFirstRow(sql);
                if (hash == null)
                    return "";
                string BusinessDate = hash.GetValue<string>("saledate", "");
                if (string.IsNullOrEmpty(BusinessDate))
                    return "";
                DateTime tt;
                // An unparsable SaleDate also returns an empty string, so callers get "" for a
                // missing row, an empty value and a bad value alike.
                try
                {
                    tt = Convert.ToDateTime(BusinessDate);
                }
                catch (Exception)
                {
                    return "";
                }
                // Each part is zero-padded by prepending "0" and keeping the last two characters:
                // month 3 gives "03", and day 11 gives "011" and then "11". The year is not
                // padded.
                string year = tt.Year.ToString();
                string month = "0" + tt.Month.ToString();
                string day = "0" + tt.Day.ToString();
                month = month.Substring(month.Length - 2, 2);
                day = day.Substring(day.Length - 2, 2);
                BusinessDate = string.Format("{0}-{1}-{2}", year, month, day);
                return BusinessDate;
            }
        }

        /// <summary>
        /// Reads the status code of the logged-in shop for the given sale date and maps it to a
        /// display name; the date string is passed to the query unchanged.
        /// </summary>
        public static string BusinessDate_GetSttName(string BusinessDate)
        {
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                int ctmId = AppUtils.UserInfo.ShopInfo.GetValue<int>("ctmid", -1);
                if (ctmId < 0)
                    throw new Exception("未取得当前登录商店信息，请重新登录。");
                string sql = "Select Stt From ShopWeather Where CtmId=@CtmId And SaleDate=@BusinessDate";
                db.AddParameter("@CtmId", ctmId);
                db.AddParameter("@BusinessDate", BusinessDate);
                IHashObject hash = db.SelectFirstRow(sql);
                // No row for that shop and date gives an empty name.
                if (hash == null)
                    return "";
                string sttName = "";
                // Trim lets codes with trailing spaces match; a code outside the four cases leaves
                // sttName empty.
                switch (hash.GetValue<string>("stt").Trim())
                {
                    case "Y":
                        sttName = "营业";
                        break;
                    case "P":
                        sttName = "盘点";
                        break;
                    case "T":
                        sttName = "停业";
                        break;
                    case "Q":
                        sttName = "=结束";
                        break;
                }
                return sttName;
            }
        }

        /// <summary>
        /// 判断传来的日期是否服务器日期
        /// </summary>
        public static bool BusinessDate_IsServerDate(string BusinessDate)
        {
            // Builds today's server date in the same padded form as BusinessDate_Get and compares
            // it by exact string equality, so an unpadded value such as month "3" instead of "03"
            // does not match.
            DateTime tt = DateTime.Now;
            string year = tt.Year.ToString();
            string month = "0" + tt.Month.ToString();
            string day = "0" + tt.Day.ToString();
            month = month.Substring(month.Length - 2, 2);
            day = day.Substring(day.Length - 2, 2);
            return (BusinessDate == string.Format("{0}-{1}-{2}", year, month, day));
        }

        #endregion

        #region 商店初始化配置
        /// <summary>
        /// 清除缓存
        /// </summary>
        public static void SysCon_Clear()
        {
        }

        /// <summary>
        /// 返回对象备份
        /// </summary>
        public static IHashObject SysCon_Get(string CtmId)
        {
            // A null or empty id throws before any database access.
            if (string.IsNullOrEmpty(CtmId))
            {
                throw new Exception("取商店系统配置传入商店Id无效。");
            }
            else
            {
                // The database is read on every call; a missing row returns null, otherwise a
                // clone of the row is returned.
                IHashObject so = SysCon_FromDB(CtmId);
                if (so == null)
                    return null;
                else
                    return so.Clone();
            }
        }

        private static IHashObject SysCon_FromDB(string CtmId)
        {
            using (DbHelper dh = AppUtils.UserInfo.CreateDbHelper())
            {
                // Convert.ToInt32 throws for a non-numeric id.
                dh.AddParameter("@CtmId", Convert.ToInt32(CtmId));
                return dh.SelectFirstRow("Select * From ShopSysCon Where CtmId=@CtmId");
            }
        }

        #endregion
        #region 商品条码

        /// <summary>
        /// 清除缓存
        /// </summary>
        public static void BarCode_Clear()
        {
            // Both tables are cleared together so that no access time outlives its goods row.
            _BarCode.Clear();
            _BarCode_Time.Clear();
        }

        /// <summary>
        /// 商品条码对照
        /// </summary>
        public static IHashObject BarCode_Get(string BarCode)
        {
            // Cache hit: the access time is refreshed and the stored row is returned.
            if (_BarCode.ContainsKey(BarCode))
            {
                _BarCode_Time[BarCode] = DateTime.Now;
                return _BarCode.GetValue<IHashObject>(BarCode);
            }
            else
            {
                // Cache miss: pGetGoodsByBarCode is run with the barcode, and the first row is
                // returned, or null when nothing is found; the row is not added to the tables.
                IHashObjectList list;
                using (DbHelper dh = AppUtils.UserInfo.CreateDbHelper())
                {
                    dh.AddParameter("@barCode", BarCode);
                    list = dh.ProcedureSelect("pGetGoodsByBarCode");
                }
                if (list == null || list.Count == 0)
                    return null;
                else
                    return list[0];
            }
        }
        #endregion

        #region 商品价
        /// <summary>
        /// 商品价
        /// </summary>
        /// <param name="Params">{ctmid,businessdate,goodslist }</param>
        /// <returns>返回商品属性,{goodsprice,isend}</returns>
        public static object GoodsPrice_Get(IHashObject Params, int nSize)
        {
            int ctmid = Params.GetValue<int>("ctmid");
            IList goodslist = Params.GetValue<IList>("goodslist", new List<object>());
            // 最终返回的商品价格对象
            IHashObject res = new HashObject();
            // A missing or empty goodslist returns an empty hash without the goodsprice and isend
            // keys; otherwise goodsprice holds one merged hash per priced goods and isend is true.
            if (goodslist != null && goodslist.Count > 0)
            {
                //读取商品价格
                var GoodsPriceArr = GoodsPrice_GetFromDB(Params) as object[];
                res.Add("goodsprice", GoodsPriceArr.ToList());
                res.Add("isend", true);
                return res;
            }
            else
                return res;
        }

        /// <summary>
        /// 取日零售价
        /// </summary>
        private static object GoodsPrice_GetFromDB(IHashObject Params)
        {
            // The businessdate value is kept in echelon; when it is empty, the procedure below
            // receives DateTime.Now.
            int ctmId = Params.GetValue<int>("ctmid");
            string echelon = Params.GetValue<string>("businessdate");
            IList goodsList = Params.GetValue<IList>("goodslist", null);
            if ((goodsList == null) || (goodsList.Count == 0))
                return null;
            // Ids are de-duplicated by their string form, so [12, "12", 7] becomes "12", "7". Each
            // id is then parsed to long into a one-column table that is sent as a table-valued
            // parameter, and a non-numeric id throws here.
            IList<string> goodsListDistinct = (goodsList as IList<object>).Select(d => d.ToString()).Distinct().ToList();
            DataTable tPara = new DataTable();
            tPara.Columns.Add("Id", typeof(long));
            foreach (string x in goodsListDistinct)
            {
                var o = x;
                DataRow dr = tPara.NewRow();
                dr.SetField<long>("Id", Convert.ToInt64(o));
                tPara.Rows.Add(dr);
            }

            DataTable tGoodsPrice = new DataTable();
            DataTable tGoodsSwap = new DataTable();
            // 商品信息
            DataTable tGoods = new DataTable();
            //商品属性
            DataTable tGoodsTrait = new DataTable();
            //商品折扣
            Decimal shopDiscount = 0;
            IList<object> lstGoodsTrait;
            IList<object> lstGoodsSwap = null;

            // One helper serves both the procedure and the discount query and is disposed in the
            // finally block, even if a step throws.
            DbHelper dh = AppUtils.CreateDbHelper();
            try
            {
                // The three price-type parameters tell the procedure which type ids to treat as
                // discount, VIP and special price; the switch below uses the same ids.
                dh.AddParameter("@tvpGoodsId", tPara);
                //取商品价格
                dh.AddParameter("@BusinessDate", string.IsNullOrEmpty(echelon) ? DateTime.Now : Convert.ToDateTime(echelon));
                dh.AddParameter("@CtmId", ctmId);
                dh.AddParameter("@VipPriceTypeId", 5);
                dh.AddParameter("@DiscountPriceTypeId", 1);
                dh.AddParameter("@SpePriceTypeId", 6);
                // Result 0 holds the price rows (goodsid, pricetypeid, price, adjbillno, num) and
                // result 1 holds the swap rows.
                var dhRes = dh.ExecuteProcedureEx("pPosGetGoodsPriceAndSwap");
                tGoodsPrice = dhRes[0];
                tGoodsSwap = dhRes[1];
                // 取商品信息
                tGoods = BaseInfoCache.GetGoods(AppUtils.UserInfo.PowerUserId, goodsListDistinct, null, false);

                tGoodsTrait = BaseInfoCache.GetGoodsTraitLine(goodsListDistinct);
                // @CtmId is added again for the second query on the same helper.
                dh.AddParameter("@CtmId", ctmId);
                IHashObject hash = dh.SelectFirstRow("Select Discount From Customer Where CtmId=@CtmId");
                // shopDiscount stays 0 when the shop has no Customer row; it becomes the default
                // discount of every goods.
                if (hash != null)
                    shopDiscount = hash.GetValue<Decimal>("discount");
            }
            finally
            {
                if (dh != null)
                    dh.Dispose();
            }
            // One hash per goods id string gathers that goods' price fields. Each price row
            // overwrites the fields of its type, so when a goods has several rows of one type the
            // last row read wins.
            IHashObject tmpHash = new HashObject();//保存当前正在操作的goodsid的数据
            foreach (DataRow dr in tGoodsPrice.Rows)
            {
                var goodsid = dr.Field<int>("goodsid").ToString();
                if (!tmpHash.ContainsKey(goodsid))
                {
                    var goods = GoodsPrice_InitGoods(goodsid, shopDiscount);
                    tmpHash.Add(goodsid, goods);
                }
                var goodsprice = tmpHash.GetValue<IHashObject>(goodsid);
                // For example, goods 12 with a type-1 row of 0.9 and a type-5 row of 8.5 ends with
                // discount 0.9 and vipprice 8.5, while price keeps its initial 0.
                switch (dr.Field<int>("pricetypeid"))
                {
                    case 1:
                        goodsprice["discount"] = dr.Field<decimal>("price");
                        goodsprice["discount_adjbillno"] = dr.Field<object>("adjbillno");
                        break;
                    case 5:
                        goodsprice["vipprice"] = dr.Field<decimal>("price");
                        goodsprice["vipprice_adjbillno"] = dr.Field<object>("adjbillno");
                        break;
                    case 6:
                        goodsprice["speprice"] = dr.Field<decimal>("price");
                        break;
                    // Any other type fills price and price_adjbillno; ognprice is taken only from
                    // a row whose num is 0.
                    default:
                        ////原始价，4.7设置或原零售价(还原专柜费率时)
                        if (dr.Field<int>("num") == 0)
                            goodsprice["ognprice"] = dr.Field<decimal>("price");
                        goodsprice["price"] = dr.Field<decimal>("price");
                        goodsprice["price_adjbillno"] = dr.Field<object>("adjbillno");
                        break;
                }
            }
            //没有零售记录的商品生成默认记录（新品=4.7无价, 特例=1.2、1.6方案可生成下期价 ; 即 取出来的 价格=0）
            foreach (string s in goodsListDistinct) {
                var o = s;
                var goodsid = o.ToString();
                if (tmpHash.ContainsKey(goodsid))
                    continue;
                tmpHash.Add(goodsid, GoodsPrice_InitGoods(goodsid, shopDiscount));
            }

            // The cast to HashObject[] relies on every value being created by GoodsPrice_InitGoods
            // as a HashObject.
            HashObject[] goodsPriceArr = new HashObject[tmpHash.Values.Count];
            tmpHash.Values.CopyTo(goodsPriceArr, 0);
            // 返回结果
            lstGoodsTrait = DataUtils.ConvertDataTableToList(tGoodsTrait) as IList<object>;
            // 替代商品
            lstGoodsSwap = DataUtils.ConvertDataTableToList(tGoodsSwap) as IList<object>;
            // An inner join on the goods id string drops any priced goods missing from tGoods.
            // Each output hash is the price keys and values with goodscode, goodsname and spe
            // appended, plus goodstrait (every trait row of that goods, possibly an empty list)
            // and swap (the first swap row of that goods, or null).
            var res = goodsPriceArr.AsEnumerable().Join(tGoods.AsEnumerable(), p => p.GetValue<string>("goodsid"), g => g.Field<int>("goodsid").ToString(),
                (p, g) =>
                {
                    // The new keys and values are concatenated in parallel, so the keys line up
                    // with the values only if p.Keys and p.Values enumerate in the same order.
                    string[] colist = p.Keys.Concat(new string[]{
                        "goodscode","goodsname",
                        "spe",
                        "goodstrait","swap"
                    }).ToArray();
                    return new HashObject(
                        colist,
                        p.Values.Concat<object>(new object[]{
                            g.Field<string>("goodscode"),
                            g.Field<string>("goodsname"),
                            g.Field<bool>("spe"),
                            lstGoodsTrait.Where(d => (d as IHashObject).GetValue<string>("goodsid","") == p.GetValue<string>("goodsid")).ToList(),
                            lstGoodsSwap.FirstOrDefault(s=> (s as IHashObject).GetValue<string>("goodsid")== p.GetValue<string>("goodsid"))
                        }).ToArray()
                        );
                }
            );
            tGoods.Dispose();
            // ToArray runs the deferred join here, so the result is a materialized object[].
            return res.ToArray();
        }

        /// <summary>
        /// 初始化每个商品
        /// </summary>
        private static IHashObject GoodsPrice_InitGoods(string strGoodsId, decimal dDiscount)
        {
            // Defaults for one goods: the shop discount, zero for every price, and null for every
            // adjustment bill number.
            var goods = new HashObject(new string[] { "goodsid" }, new object[] { strGoodsId });
            goods.Add("discount", dDiscount);
            goods.Add("discount_adjbillno", null);
            goods.Add("price", 0);
            goods.Add("price_adjbillno", null);
            goods.Add("vipprice", 0);
            goods.Add("vipprice_adjbillno", null);
            goods.Add("ognprice", 0);
            goods.Add("speprice", 0);
            return goods;
        }
        #endregion

        #region VIP卡
        /// <summary>
        /// VIP消费卡类型
        /// </summary>
        public static object VIP_GetCardType(string CtmId, IList<int> lstTypeId = null)
        {
            // Type ids are joined into a comma list placed in an IN clause, so [3, 7] gives "3,7";
            // a null or empty list applies no type filter. The ids are ints, so the text holds
            // only digits, minus signs and commas.
            string strTypeId = "";
            if ((lstTypeId != null) && (lstTypeId.Count > 0))
                strTypeId = string.Join(",", lstTypeId.Select(d => d.ToString()).ToArray());
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                string sql = "Select t.* ";
                // When a type applies to all shops, the flag is 1; otherwise it comes from this
                // shop's CardShop row, and 0 when the left join finds no row.
                sql += ",case when t.AllShopDis=1 then 1 else isnull(s.ifDis, 0) end as ifDis ";
                sql += ",case when t.AllShopPoint=1 then 1 else isnull(s.ifPoint,0) end as ifPoint ";
                sql += ",case when t.AllShopProm=1 then 1 else isnull(s.ifSto,0) end as ifSto ";
                sql += "From CardType t ";
                sql += "Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                // This query does not filter by shop; only the optional type list narrows the card
                // types returned.
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" Where t.TypeId in ({0}) ", strTypeId);
                dh.AddParameter("@CtmId", CtmId);
                IHashObjectList tt = dh.Select(sql);
                return tt;
            }
        }

        /// <summary>
        /// VIP消费卡类型，折扣条件
        /// </summary>
        public static object VIP_GetCardType_LineInfo(string CtmId, IList<int> lstTypeId = null)
        {
            // The result hash has seven keys, each a row list, and every query is limited to card
            // types usable at the shop: AllShopDis=1 or a CardShop row for it.
            IHashObject res = new HashObject();
            string strTypeId = "";
            string sql;
            if ((lstTypeId != null) && (lstTypeId.Count > 0))
                strTypeId = string.Join(",", lstTypeId.Select(d => d.ToString()).ToArray());
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Trait conditions apply only to types with AllTrait = 0.
                sql = "Select i.TypeId, i.TraitTypeId, i.TraitId From CardTypeTrait i ";
                sql += "Inner Join (";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.AllTrait = 0 ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.TypeId = t.TypeId ";
                // Each query adds its own parameters right before its Select.
                dh.AddParameter("@CtmId", CtmId);
                res["cardtypetrait"] = dh.Select(sql);

                // Each table is tied to one MulDis/MulDisType/MulDisObj combination: G/S here,
                // then G/M, D/Q, D/S (twice) and D/M (twice).
                sql = "Select i.CardTypeId, i.TraitTypeId, i.TraitId, i.VldDis From CardOneTypeFixDis i ";
                sql += "Inner Join ( ";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "G");
                dh.AddParameter("@MulDisObj", "S");
                res["cardonetypefixdis"] = dh.Select(sql);

                sql = "Select i.CardTypeId, i.TraitTypeId, i.TraitId,i.Discount,i.RecId From CardMulTypeFixDis i ";
                sql += "Inner Join ( ";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "G");
                dh.AddParameter("@MulDisObj", "M");
                res["cardmultypefixdis"] = dh.Select(sql);

                // Rows are ordered by card type and then by zone, so each type's zones are
                // contiguous and ascending.
                sql = "Select i.CardTypeId, i.DisZone, i.VldDis From CardAllDisZone i ";
                sql += "Inner Join ( ";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                sql += "Order By i.CardTypeId, i.DisZone ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "D");
                dh.AddParameter("@MulDisObj", "Q");
                res["cardalldiszone"] = dh.Select(sql);

                sql = "Select i.CardTypeId, i.TraitTypeId, i.TraitId, i.MulId From CardOneTypeDisZone i ";
                sql += "Inner Join ( ";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "D");
                dh.AddParameter("@MulDisObj", "S");
                res["cardonetypediszone"] = dh.Select(sql);

                // Zone items are read for the distinct MulId values of the qualifying
                // CardOneTypeDisZone rows, ordered so that each MulId's zones come together in
                // ascending order.
                sql = "Select e.MulId, e.DisZone, e.VldDis From CardOneTypeDisZoneItem e ";
                sql += "Inner Join ( ";
                sql += "Select distinct i.MulId From CardOneTypeDisZone i Inner Join (";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                sql += ") t On t.MulId=e.MulId ";
                sql += "Order By e.MulId, e.DisZone ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "D");
                dh.AddParameter("@MulDisObj", "S");
                res["cardonetypediszoneitem"] = dh.Select(sql);

                sql = "Select i.CardTypeId, i.TraitTypeId, i.TraitId, i.MulId From CardMulTypeDisZone i ";
                sql += "Inner Join ( ";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "D");
                dh.AddParameter("@MulDisObj", "M");
                res["cardmultypediszone"] = dh.Select(sql);

                // The same item lookup as above, applied to the multi-type zone rows with the D/M
                // combination.
                sql = "Select e.MulId, e.DisZone, e.VldDis From CardMulTypeDisZoneItem e ";
                sql += "Inner Join ( ";
                sql += "Select distinct i.MulId From CardMulTypeDisZone i Inner Join (";
                sql += "Select t.TypeId From CardType t Left Join CardShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShopDis=1 Or s.CtmId is not null) ";
                sql += "And t.MulDis=@MulDis And t.MulDisType=@MulDisType And t.MulDisObj=@MulDisObj ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.CardTypeId = t.TypeId ";
                sql += ") t On t.MulId=e.MulId ";
                sql += "Order By e.MulId, e.DisZone";
                dh.AddParameter("@CtmId", CtmId);
                dh.AddParameter("@MulDis", 1);
                dh.AddParameter("@MulDisType", "D");
                dh.AddParameter("@MulDisObj", "M");
                res["cardmultypediszoneitem"] = dh.Select(sql);
            }

            return res;
        }
        #endregion
        #region 服务卡
        /// <summary>
        /// 服务卡类型
        /// </summary>
        public static object SVC_GetSVCType(string CtmId, IList<int> lstTypeId = null)
        {
            // Returns the service card types usable at the shop (AllShop=1 or an SVCShop row),
            // optionally narrowed to the given type ids.
            string strTypeId = "";
            if ((lstTypeId != null) && (lstTypeId.Count > 0))
                strTypeId = string.Join(",", lstTypeId.Select(d => d.ToString()).ToArray());
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                string sql = "Select t.* ";
                sql += "From SVCType t ";
                sql += "Left Join SVCShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShop=1 Or s.CtmId is not null) ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                dh.AddParameter("@CtmId", CtmId);
                IHashObjectList tt = dh.Select(sql);
                return tt;
            }
        }

        /// <summary>
        /// 服务卡类型，明细条件
        /// </summary>
        public static object SVC_GetSVCType_LineInfo(string CtmId, IList<int> lstTypeId = null)
        {
            // The result hash holds svctypetrait and svctypetotal, each a row list for the shop's
            // usable service types.
            IHashObject res = new HashObject();
            string strTypeId = "";
            string sql;
            if ((lstTypeId != null) && (lstTypeId.Count > 0))
                strTypeId = string.Join(",", lstTypeId.Select(d => d.ToString()).ToArray());
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Goods conditions are read only for types with AllGoods = 0.
                sql = "Select i.TypeId, i.TraitTypeId, i.TraitId From SVCGoods i ";
                sql += "Inner Join (";
                sql += "Select t.TypeId From SVCType t Left Join SVCShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShop=1 Or s.CtmId is not null) ";
                sql += "And t.AllGoods = 0 ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                sql += ") t On i.TypeId = t.TypeId ";
                dh.AddParameter("@CtmId", CtmId);
                res["svctypetrait"] = dh.Select(sql);

                // Totals are read only for types with AllTotal = 0. The type-id filter is appended
                // after the join text, so it becomes part of the join's ON condition.
                sql = "Select i.TypeId,i.SaleTotal,i.VldTotal From SVCTotal i ";
                sql += "Inner Join (";
                sql += "Select t.TypeId From SVCType t Left Join SVCShop s On s.CtmId=@CtmId And t.TypeId=s.TypeId ";
                sql += "Where (t.AllShop=1 Or s.CtmId is not null) ";
                sql += "And t.AllTotal = 0 ";
                sql += ") t On i.TypeId = t.TypeId ";
                if (!string.IsNullOrEmpty(strTypeId))
                    sql += string.Format(" And t.TypeId in ({0}) ", strTypeId);
                dh.AddParameter("@CtmId", CtmId);
                res["svctypetotal"] = dh.Select(sql);
            }

            return res;
        }
        #endregion
    }
}
