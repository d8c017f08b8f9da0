/*
 * Builds the option lists for a price-adjustment page and sends the user's adjustment to stored
 * procedures. Initialize reads billtype from the page parameters and calls GetPrePrice twice. The
 * first call, with flag 0, gets the target price columns. The second, with flag 1 or 2, gets the
 * source prices from getSalePrice or getBuyPrice. Each list is a comma-joined string of
 * field=caption pairs that is stored in Context for the page script. Save and Save2 pass request
 * values unchanged, as string parameters, to two different procedures and return the table they
 * produce.
 */
using System.Data;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin()]
    public class PriceAdjustService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = AppUtils.productName == "QP" ? "商品" : "商品";
            Context["shownewvalue"] = true;
            // The flag is inverted: when LIMIT_QP_PRICEQUOTIETY_EDIT is set, caninput is false.
            Context["caninput"] = !Limit.LIMIT_QP_PRICEQUOTIETY_EDIT;
            int billtype = base.PageParams.GetValue<int>("billtype");
            string newpricelist = "";
            string nowpricelist = "";

            // Flag 0 selects the target price list, which depends on the bill type and on the
            // user's grid layout.
            newpricelist = GetPrePrice(billtype, 0);
            // Bill types in this fixed list take their source prices from the buy price list (flag
            // 2); every other bill type uses the sale price list (flag 1).
            int flag = AppUtils.ListContains("6,34,185,301,144,145,146", billtype.ToString()) ? 2 : 1;
            nowpricelist = GetPrePrice(billtype, flag);
            Context["newpricelist"] = newpricelist;
            Context["nowpricelist"] = nowpricelist;
        }
        /// <summary>
        /// Dispatches on flag: 0 gives the editable target columns, 1 gives the sale price sources
        /// and any other value gives the buy price sources. Each branch returns a comma-joined
        /// field=caption string.
        /// </summary>
        private string GetPrePrice(int billtype, int flag)
        {
            string pricesHtml = string.Empty;
            if (flag == 0)
            {
                pricesHtml = getPrice(billtype);
            }
            else if (flag == 1)
            {
                pricesHtml = getSalePrice();
            }
            else
            {
                pricesHtml = getBuyPrice();
            }
            return pricesHtml;
        }

        /// <summary>
        /// Every branch starts with curmsaleprice, captioned as a buy or a sale unit price
        /// depending on BillTypesHelper.IfBuyBill. The grid type then decides whether the tax price
        /// column, the discount price column or both are added.
        /// </summary>
        private string getPrice(int billtype)
        {
            string title = BillTypesHelper.IfBuyBill((BillType)billtype) ? "采购单价" : "销售单价";

            List<string> list = new List<string>();
            // Bill type 21 ignores the grid setting and offers only the unit price column.
            if (billtype == 21)
            {
                list.Add(string.Format("curmsaleprice={0}", title));
            }
            else
            {
                int gridtype = UserConfig.Gridtype;
                // Bill type 305 is forced to grid type 2, so its result is always
                // curmsaleprice=<title>,curmdiscountprice=… whatever the user's own setting is.
                if (billtype == 305)
                    gridtype = 2;
                if (gridtype == 1)
                {
                    list.Add(string.Format("curmsaleprice={0}", title));
                    list.Add("curmtaxprice=税后单价");
                }
                else if (gridtype == 2)
                {
                    list.Add(string.Format("curmsaleprice={0}", title));
                    list.Add("curmdiscountprice=折后单价");
                }
                else if (gridtype == 3)
                {
                    list.Add(string.Format("curmsaleprice={0}", title));
                }
                else
                {
                    // Any grid type other than 1, 2 or 3 gets all three columns, in the order
                    // sale, discount, tax.
                    list.Add(string.Format("curmsaleprice={0}", title));
                    list.Add("curmdiscountprice=折后单价");
                    list.Add("curmtaxprice=税后单价");
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Returns oldprice first. It is followed, in fixed order, by each preset sale price, the
        /// retail price, the highest sale price and the lowest sale price whose Limit flag is set.
        /// For example, with only preset price 1 and retail enabled, the result is
        /// oldprice=…,presaleprice1=…,RetailPrice=…. With no flags set, only the oldprice entry is
        /// returned.
        /// </summary>
        private string getSalePrice()
        {
            List<string> list = new List<string>();
            list.Add("oldprice=原价格");
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                list.Add("presaleprice1=预设售价1");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                list.Add("presaleprice2=预设售价2");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                list.Add("presaleprice3=预设售价3");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                list.Add("presaleprice4=预设售价4");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                list.Add("presaleprice5=预设售价5");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                list.Add("presaleprice6=预设售价6");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                list.Add("presaleprice7=预设售价7");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                list.Add("presaleprice8=预设售价8");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                list.Add("presaleprice9=预设售价9");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                list.Add("presaleprice10=预设售价10");
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                list.Add("RetailPrice=零售价");
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                list.Add("TopSalePrice=最高售价");
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                list.Add("LowSalePrice=最低售价");
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Same shape as getSalePrice for the buy side: oldprice, then the enabled preset buy
        /// prices 1 to 5, the retail price and the highest buy price. RetailPrice uses the same
        /// field name in both lists.
        /// </summary>
        private string getBuyPrice()
        {
            List<string> list = new List<string>();
            list.Add("oldprice=原价格");
            if (Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                list.Add("prebuyprice1=预设进价1");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                list.Add("prebuyprice2=预设进价2");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                list.Add("prebuyprice3=预设进价3");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                list.Add("prebuyprice4=预设进价4");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                list.Add("prebuyprice5=预设进价5");
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                list.Add("RetailPrice=零售价");
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                list.Add("TopBuyPrice=最高进价");
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Sends seven request values to GP_Bill_PriceAdjust as strings, with no checks or
        /// conversion here. The procedure's result table is returned as is, and the DbHelper is
        /// disposed when the using block ends.
        /// </summary>
        [WebMethod()]
        [NeedSyncProxy()]
        public DataTable Save(IHashObject Param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeids", Param.GetValue<string>("typeids"));
                dbHelper.AddParameter("@pricetype", Param.GetValue<string>("pricetype"));
                dbHelper.AddParameter("@flag", Param.GetValue<string>("flag"));
                dbHelper.AddParameter("@values", Param.GetValue<string>("values"));
                dbHelper.AddParameter("@d_float", Param.GetValue<string>("d_float"));
                dbHelper.AddParameter("@stypeid", Param.GetValue<string>("stypeid"));
                dbHelper.AddParameter("@cid",Param.GetValue<string>("cid"));
                DataTable dt = dbHelper.ExecuteProcedure("GP_Bill_PriceAdjust");
                return dt;
            }
        }

        /// <summary>
        /// Differs from Save in three ways: it sends oldprice instead of pricetype, omits stypeid
        /// and cid, and calls GP_Bill_PriceAdjust2 with the remaining five values.
        /// </summary>
        [WebMethod()]
        [NeedSyncProxy()]
        public DataTable Save2(IHashObject Param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeids", Param.GetValue<string>("typeids"));
                dbHelper.AddParameter("@oldprice", Param.GetValue<string>("oldprice"));
                dbHelper.AddParameter("@flag", Param.GetValue<string>("flag"));
                dbHelper.AddParameter("@values", Param.GetValue<string>("values"));
                dbHelper.AddParameter("@d_float", Param.GetValue<string>("d_float"));
                DataTable dt = dbHelper.ExecuteProcedure("GP_Bill_PriceAdjust2");
                return dt;
            }
        }
    }
}
