/*
 * Holds the client-side price-tracking settings in one static IHashObject and exposes them as
 * typed read-only properties. The cache hands the settings to SetData on an instance, which
 * replaces the shared static object, so every static reader sees the new values at once. Integer
 * properties return the raw setting, bool properties are true for any nonzero flag, and the two
 * list properties turn per-bill flags into the sale-side and buy-side bill types that use price
 * tracking. Before any data arrives, reads go to an empty HashObject.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Utils
{
    /// <summary>
    /// SetData is the only instance member; everything a caller reads is static.
    /// </summary>
    public class PriceTrackConfig : IClientCacheConsumer
    {
        public const string CacheName = "pricetrackconfig";

        /// <summary>
        /// 价格跟踪取的值（BuyPriceTrackField、SalePriceTrackField 的取值，价格跟踪规则按它们取值）：
        /// 1售价，2折扣，3折扣和售价，4折后售价，5含税售价（连同税率、折扣）
        /// </summary>
        public const int PriceTrackPrice = 1;
        public const int PriceTrackDiscount = 2;
        public const int PriceTrackPriceAndDiscount = 3;
        public const int PriceTrackDiscountPrice = 4;
        public const int PriceTrackPUDT = 5;

        /// <summary>
        /// Setting null stores a fresh empty HashObject, and SetData only accepts an IHashObject,
        /// so this property always returns a non-null object.
        /// </summary>
        public static IHashObject Data
        {
            get { return data; }
            set
            {
                if (value == null)
                {
                    data = new HashObject();
                }
                else
                    data = value;
            }
        }

        /// <summary>
        /// Static, so one settings object is shared by every instance and every static reader.
        /// </summary>
        private static IHashObject data = new HashObject();

        #region IClientCacheConsumer 成员

        /// <summary>
        /// Replaces the shared settings with the cached value. Anything that is not an IHashObject,
        /// null included, raises an exception and leaves the current settings in place.
        /// </summary>
        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                // The format string has no placeholders, so the message is the literal text
                // unchanged.
                throw new Exception(string.Format("不可预期的缓存值", ""));
            }
            data = value as IHashObject;
        }

        #endregion

        /// <summary>
        /// Each integer property reads its key from the current data on every access, so its value
        /// changes as soon as SetData or the Data setter swaps the object.
        /// </summary>
        public static int BuyBtypeFlag
        {
            get { return Data.GetValue<int>("buybtypeflag"); }
        }

        //销售:按品牌
        public static int SaleBtypeFlag
        {
            get { return Data.GetValue<int>("salebtypeflag"); }
        }

        //BT:最近价格追踪
        public static int RecentlyPriceTrack
        {
            get { return Data.GetValue<int>("recentlypricetrack"); }
        }

        //ST:最近价格追踪
        public static int SaleRecentlyPriceTrack
        {
            get { return Data.GetValue<int>("salerecentlypricetrack"); }
        }

        //采购:启用历史价格
        public static int BuyPriceTrackField
        {
            get { return Data.GetValue<int>("buypricetrackfield"); }
        }

        //销售:启用历史价格
        public static int SalePriceTrackField
        {
            get { return Data.GetValue<int>("salepricetrackfield"); }
        }

        //采购:品牌共享历史价格
        public static int BuyStypePriceTrack
        {
            get { return Data.GetValue<int>("buystypepricetrack"); }
        }

        //采购:客户最近采购次数
        public static int BuyStypeRecPriceTrack
        {
            get { return Data.GetValue<int>("buystyperecpricetrack"); }
        }

        //销售:品牌历史价格
        public static int SaleStypePriceTrack
        {
            get { return Data.GetValue<int>("salestypepricetrack"); }
        }

        //采购:启用历史价格
        public static int BuyPriceTrack
        {
            get { return Data.GetValue<int>("buypricetrack"); }
        }

        //销售:启用历史价格
        public static int SalePriceTrack
        {
            get { return Data.GetValue<int>("salepricetrack"); }
        }

        //销售:客户最近销售次数
        public static int SaleStypeRecPriceTrack
        {
            get { return Data.GetValue<int>("salestyperecpricetrack"); }
        }

        /// <summary>
        /// Builds a new list on each access, adding every sale-side bill type whose flag is
        /// nonzero, in the order of the checks; with only salebill 1 and retailbill 2 set, the list
        /// is Sale then Retail.
        /// </summary>
        public static List<BillType> NeedSalePriceTrackBillTypes
        {
            get
            {
                List<BillType> billList = new List<BillType>();
                if (Data.GetValue<int>("quotepricebill") != 0)
                    billList.Add(BillType.QuotePrice);
                if (Data.GetValue<int>("saleorderbill") != 0)
                    billList.Add(BillType.SaleOrder);
                if (Data.GetValue<int>("salebill") != 0)
                    billList.Add(BillType.Sale);
                if (Data.GetValue<int>("combinationorderbill") != 0)
                    billList.Add(BillType.CombinationSaleOrder);
                if (Data.GetValue<int>("combinationsalebill") != 0)
                    billList.Add(BillType.CombinationSale);
                if (Data.GetValue<int>("combinationsalebackbill") != 0)
                    billList.Add(BillType.CombinationSaleBack);
                if (Data.GetValue<int>("retailbill") != 0)
                    billList.Add(BillType.Retail);
                if (Data.GetValue<int>("salebackbill") != 0)
                    billList.Add(BillType.SaleBack);
                if (Data.GetValue<int>("commissionbill5") != 0)
                    billList.Add(BillType.CommissionSaleSend);
                if (Data.GetValue<int>("commissionbill6") != 0)
                    billList.Add(BillType.CommissionSaleBack);
                if (Data.GetValue<int>("commissionbill7") != 0)
                    billList.Add(BillType.CommissionSaleGathering);
                if (Data.GetValue<int>("salegoodsexchangebills") != 0)
                    billList.Add(BillType.SaleGoodsExchange);
                // Reading the field directly gives the same object as Data, whose getter returns
                // this field.
                if(data.GetValue<int>("sendbill")!=0)
                    billList.Add(BillType.Send);
                if (data.GetValue<int>("sendbackbill") != 0)
                    billList.Add(BillType.SendBack);
                return billList;
            }
        }

        /// <summary>
        /// Buy-side counterpart: asking-price, order, purchase, return, exchange, commission and
        /// appraisal flags map to their bill types in the order checked, and the list is empty when
        /// every flag is zero.
        /// </summary>
        public static List<BillType> NeedBuyPriceTrackBillTypes
        {
            get
            {
                List<BillType> billList = new List<BillType>();
                if (Data.GetValue<int>("askpricebill") != 0)
                    billList.Add(BillType.AskPrice);
                if (Data.GetValue<int>("buyorderbill") != 0)
                    billList.Add(BillType.BuyOrder);
                if (Data.GetValue<int>("buybill") != 0)
                    billList.Add(BillType.Buy);
                if (Data.GetValue<int>("buybackbill") != 0)
                    billList.Add(BillType.BuyBack);
                if (Data.GetValue<int>("buygoodsexchangebill") != 0)
                    billList.Add(BillType.BuyGoodsExchange);
                if (Data.GetValue<int>("commissionbill1") != 0)
                    billList.Add(BillType.CommissionBuySend);
                if (Data.GetValue<int>("commissionbill2") != 0)
                    billList.Add(BillType.CommissionBuyBack);
                if (Data.GetValue<int>("commissionbill3") != 0)
                    billList.Add(BillType.CommissionBuyGathering);
                if(data.GetValue<int>("appraisalbill")!=0)
                    billList.Add(BillType.Appraisal);
                if(data.GetValue<int>("appraisalbackbill")!=0)
                    billList.Add(BillType.AppraisalBack);
                return billList;
            }
        }

        /// <summary>
        /// 报价
        /// </summary>
        public static bool PriceRespone
        {
            // This and the bool properties below test one flag for inequality with zero, so any
            // nonzero value, not only 1, reads as true; int.Parse of the literal 0 is just 0.
            get { return !Data.GetValue<int>("quotepricebill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// BT销售
        /// </summary>
        public static bool SaleOrder
        {
            get { return !Data.GetValue<int>("saleorderbill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// ST销售
        /// </summary>
        public static bool Sale
        {
            get { return !Data.GetValue<int>("salebill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 零售
        /// </summary>
        public static bool RetailSale
        {
            get { return !Data.GetValue<int>("retailbill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// T销售单退货
        /// </summary>
        public static bool SaleBack
        {
            get { return !Data.GetValue<int>("salebackbill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售销售发出单
        /// </summary>
        public static bool CommissionSaleSend
        {
            get { return !Data.GetValue<int>("commissionbill5").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售销售退货单
        /// </summary>
        public static bool CommossionSaleBack
        {
            get { return !Data.GetValue<int>("CommissionBill6").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售销售结算单
        /// </summary>
        public static bool CommissionSaleGathering
        {
            get { return !Data.GetValue<int>("CommissionBill7").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 销售以货折货单
        /// </summary>
        public static bool SaleGoodsExchange
        {
            get { return !Data.GetValue<int>("SaleGoodsExchangeBills").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 询价
        /// </summary>
        public static bool PriceQuery
        {
            get { return !Data.GetValue<int>("askpricebill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// BT采购
        /// </summary>
        public static bool BuyOrder
        {
            get { return !Data.GetValue<int>("buyorderbill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// T采购单
        /// </summary>
        public static bool Buy
        {
            get { return !Data.GetValue<int>("buybill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// T采购单退货
        /// </summary>
        public static bool BuyBack
        {
            get { return !Data.GetValue<int>("buybackbill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 采购以货易货单
        /// </summary>
        public static bool BuyGoodsExchange
        {
            get { return !Data.GetValue<int>("buygoodsexchangebill").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售采购发出单
        /// </summary>
        public static bool CommissionBuySend
        {
            get { return !Data.GetValue<int>("commissionbill1").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售采购业务退货单
        /// </summary>
        public static bool CommissionBuyBack
        {
            get { return !Data.GetValue<int>("commissionbill2").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 寄售采购结算单
        /// </summary>
        public static bool CommissionBuyGathering
        {
            get { return !Data.GetValue<int>("commissionbill3").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 调拨出库价格追踪
        /// </summary>
        public static bool DBCKPriceTrack
        {
            // The transfer-out and transfer-in flags are read only through these two properties;
            // neither bill-type list includes a transfer bill.
            get { return !Data.GetValue<int>("dbckpricetrack").Equals(int.Parse("0")); }
        }

        /// <summary>
        /// 调拨入库价格追踪
        /// </summary>
        public static bool DBRKPriceTrack
        {
            get { return !Data.GetValue<int>("dbrkpricetrack").Equals(int.Parse("0")); }
        }
    }
}
