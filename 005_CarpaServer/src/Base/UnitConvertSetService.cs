/*
 * Builds the unit-conversion list that the page reads from Context["list"], taking one of two
 * paths in Initialize. If the request carries a "nofloat" key, the list is queried from the
 * database: the store's price type picks which price table is joined, and the member card's
 * discount type picks which VIP price columns are selected. Both choices are spliced into one
 * large formatted query. Otherwise the list is filtered from unit rows the client posted in
 * "moreunitdata". String parameters placed inside quoted SQL literals go through EscapeSql first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
using System.Web.SessionState;

namespace CarpaServer.Base
{
    /// <summary>
    /// -计量单位换算编辑service
    /// </summary>
    [NeedLogin]
    public class UnitConvertSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //初始化值
            if (this.PageParams.ContainsKey("nofloat"))
            {
                using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
                {
                    //根据门店初始化价格类型
                    int pricetype = objDbHelper.ExecuteIntSQL(string.Format("SELECT PriceType FROM SType WHERE TypeId='{0}'", EscapeSql(this.PageParams.GetValue<string>("stypeid", "00000"))));

                    //根据会员卡优惠幅度改变字段名

                    int vipcardtype = objDbHelper.ExecuteIntSQL(string.Format(@"SELECT TOP 1 b.DiscountType	
                                                                         FROM nVipCardSign a 
	                                                                     LEFT JOIN nVipCardSet b ON a.VipCardTypeId = b.VipCardTypeId
	                                                                     WHERE a.VipCardCode = '{0}'",EscapeSql(this.PageParams.GetValue<string>("vipcardno",""))));
                    string strsql="";
                    // A price type of 1 joins the store-specific price table, restricted to the
                    // requested store. Any other value joins the general price table with no store
                    // condition. Both joins use the alias c, which the PrePrice and PreBuyPrice
                    // columns read.
                    if (pricetype == 1)
                        strsql = " LEFT JOIN PType_StypePrice c ON c.PTypeID = p.TypeID AND c.stypeid= '" + EscapeSql(this.PageParams.GetValue<string>("stypeid", "00000")) + "'";
                    else
                        strsql = " LEFT JOIN PType_Price c ON c.PTypeID = p.TypeID ";

                    //非会员优惠价格设置
                    string vipsql=" 0 AS VipDiscount, 0 as VipPrice, ";
                    // Discount type 5 takes the fixed VipPrice from nVipGoodsSign. Any other
                    // non-zero type n picks the column VipDiscount{n}; for example, type 3 yields
                    // "s.VipDiscount3 AS VipDiscount". Type 0 keeps both values at 0. The fragment
                    // ends in a comma because it is inserted at {10}, just ahead of the
                    // PromotePrice column.
                    if (vipcardtype == 5)
                        vipsql = " 0 AS VipDiscount, s.VipPrice as VipPrice, ";
                    else if (vipcardtype != 0)
                        vipsql = " s.VipDiscount" + vipcardtype + " AS VipDiscount, 0 AS VipPrice, ";

                    // Placeholders, in order: {0} product id, {1} reference unit id, {2} optional
                    // RateType = 0 filter, {3} btypeid, {4} stypeid, {5} cid, {6} price-table
                    // join, {7} bill date, {8} ktypeid, {9} etypeid, {10} VIP columns. The pul
                    // join gives oldrate as the reference unit's rate, or 1 when that unit has no
                    // row. PromotePrice takes the top row among promotions that prefix-match each
                    // of the three IDs or carry '00000' and whose date range covers the bill date.
                    // Those rows are ordered by the IDs descending.
                    this.Context["list"] = objDbHelper.ExecuteSQL(string.Format(@"  select  pu.UserCode,pu.FullName,put.RateType,put.Rate,case when put.IsDefaultUnit = 1 then 1 else null end as isdefaultunit,put.UnitsId,put.EntryCode,isnull(pul.Rate,1) as oldrate,
                                                                                    pt.SalePrice as salepricetrack,pt.SaleOrderPrice as saleorderpricetrack,pt.CostPrice as buypricetrack,pt.BuyOrderPrice as buyorderpricetrack,
				                                                                    pt.QueryPrice,pt.ResponsePrice,
                                                                                    --ISNULL(p.PrePrice1, 0) AS PrePrice1,
			                                                                        --ISNULL(p.PrePrice2, 0) AS PrePrice2,
			                                                                        --ISNULL(p.PrePrice3, 0) AS PrePrice3,
			                                                                        --ISNULL(p.PrePrice4, 0) AS PrePrice4,
			                                                                        --ISNULL(p.PrePrice5, 0) AS PrePrice5, 
                                                                                    0 AS RecPrice,
                                                                                    --RecPrice=ISNULL((SELECT ISNULL(RecPrice, 0) FROM PType_StypePrice WHERE PTypeID = p.TypeID AND stypeid={4}),0),
                                                                                    ISNULL(c.PreSalePrice1,0) as PrePrice1,
			                                                                        ISNULL(c.PreSalePrice2,0) as PrePrice2,
			                                                                        ISNULL(c.PreSalePrice3,0) as PrePrice3,
			                                                                        ISNULL(c.PreSalePrice4,0) as PrePrice4,
			                                                                        ISNULL(c.PreSalePrice5,0) as PrePrice5,
			                                                                        ISNULL(c.PreSalePrice6,0) as PrePrice6,
			                                                                        ISNULL(c.PreSalePrice7,0) as PrePrice7,
			                                                                        ISNULL(c.PreSalePrice8,0) as PrePrice8,
			                                                                        ISNULL(c.PreSalePrice9,0) as PrePrice9,
			                                                                        ISNULL(c.PreSalePrice10,0) as PrePrice10,
			                                                                        ISNULL(c.RetailPrice,0) as PrePrice11,
			                                                                        ISNULL(c.TopSalePrice,0) as PrePrice12,
			                                                                        ISNULL(c.LowSalePrice,0) as PrePrice13,
			                                                                        ISNULL(c.PreBuyPrice1,0) as PreBuyPrice1,
			                                                                        ISNULL(c.PreBuyPrice2,0) as PreBuyPrice2,
			                                                                        ISNULL(c.PreBuyPrice3,0) as PreBuyPrice3,
			                                                                        ISNULL(c.PreBuyPrice4,0) as PreBuyPrice4,
			                                                                        ISNULL(c.PreBuyPrice5,0) as PreBuyPrice5,
			                                                                        ISNULL(c.TopBuyPrice,0) as PreBuyPrice6,
			                                                                        ISNULL(c.RetailPrice,0) as PreBuyPrice7,
                                                                                    {10}
                                                                                    PromotePrice = (SELECT top 1 PromotePrice
			                                                                                        FROM    PromotePrice pp 
			                                                                                        WHERE   pp.ptypeid = '{0}' 
				                                                                                            AND	('{3}' like pp.BTypeID+'%' OR pp.BTYpeID = '00000')
				                                                                                            AND ('{8}' like pp.KTypeID+'%' OR pp.KTYpeID = '00000')
				                                                                                            AND ('{9}' like pp.EtypeID+'%' OR pp.ETypeID = '00000')
				                                                                                            AND pp.StartDate <= '{7}'
				                                                                                            AND pp.EndDate >= '{7}'
                                                                                                    ORDER BY pp.BTypeID DESC,pp.KTypeID DESC,pp.ETypeID DESC)
                                                                        from PType_Units_Ext as put 
                                                                        join PType_Units as pu on pu.UnitsId=put.UnitsId 
                                                                        left join ptype p on put.ptypeid = p.typeid
                                                                        {6}
                                                                        left join PType_Units_Ext as pul on pul.UnitsId={1} and pul.ptypeid = put.ptypeid
                                                                        left join PriceTrack pt on put.ptypeid = pt.ptypeid and put.UnitsId = pt.uid and pt.btypeid = '{3}' and pt.stypeid = '{4}' and pt.cid = '{5}'
                                                                        left join nVipGoodsSign s ON s.ptypeid = put.ptypeid
                                                                        where put.ptypeid='{0}' {2}",
                       EscapeSql(this.PageParams.GetValue<string>("newptypeid"))
                       , this.PageParams.GetValue<int>("unitsid", 1)
                       , this.PageParams.GetValue<bool>("nofloat", false) ? " and put.RateType = 0 " : ""
                       , EscapeSql(this.PageParams.GetValue<string>("btypeid"))
                       , EscapeSql(this.PageParams.GetValue<string>("stypeid", "00000"))
                       , this.PageParams.GetValue<int>("cid",0)
                       , strsql
                       , EscapeSql(this.PageParams.GetValue<string>("billdate",DateTime.Now.ToString()))
                       , EscapeSql(this.PageParams.GetValue<string>("ktypeid",""))
                       , EscapeSql(this.PageParams.GetValue<string>("etypeid",""))
                       , vipsql));
                }
            }
            else//多单位数据传值
            {
                // Without "nofloat", no database access happens. The list comes entirely from data
                // the client already holds.
                SetMoreUnitData();
            }
        }

        /// <summary>
        /// 设置多单位数据
        /// </summary>
        private void SetMoreUnitData()
        {
            // "moreunitdata" must be present as a list. If the cast gives null, the foreach below
            // throws.
            IList list = this.PageParams["moreunitdata"] as IList;
            string filter = this.PageParams.GetValue<string>("filter","");
            IList newlist = new HashObjectList();
            foreach (IHashObject items in list)
            {
                // A row is kept only when its ratetype is "0"; a row with no ratetype counts as
                // "0". If a filter is given, the row's usercode or fullname must also contain it,
                // using a case-sensitive substring match. An empty filter keeps every row with
                // ratetype "0".
                if (items.GetValue<string>("ratetype", "0") == "0" && (string.IsNullOrEmpty(filter) || items.GetValue<string>("usercode").Contains(filter) || items.GetValue<string>("fullname").Contains(filter)))
                {
                    newlist.Add(items);
                }
            }
            // The result goes under the same "list" key as the database path, so the page reads
            // both paths the same way.
            this.Context["list"] = newlist;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal; for example,
        /// a'b becomes a''b. A null value is returned as null, which string.Format then renders as
        /// empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
