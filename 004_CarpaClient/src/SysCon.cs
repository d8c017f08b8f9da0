using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 系统开关(客户端缓存 syscon，服务器表 SysCon 的 [order] =&gt; stats)：按序号取开关，
    /// 有名字的开关和其它系统值按名字(小写)取
    /// </summary>
    public class SysCon : IClientCacheConsumer
    {
        public const string CacheName = "syscon";

        static IHashObject data = new HashObject();

        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new System.Exception("不可预期的缓存值");
            }
            data = (IHashObject)value;
        }

        /// <summary>序号为 order 的系统开关是否打开</summary>
        public static bool GetSysCon(int order)
        {
            return GetSwitch(order.ToString());
        }

        /// <summary>修改序号为 order 的系统开关，保存到服务器</summary>
        public static void SetSysCon(int order, bool stats)
        {
            IHashObject row = new HashObject();
            row["order"] = order;
            row["stats"] = stats ? 1 : 0;
            new SystemConfigServiceProxy().Update(row);
            data[order.ToString()] = row["stats"];
        }

        /// <summary>按名字取系统值</summary>
        public static T GetHashObject<T>(string name, T defaultValue)
        {
            return data.GetValue<T>(name, defaultValue);
        }

        static bool GetSwitch(string key)
        {
            return data.GetValue<int>(key, 0) == 1;
        }

        public static bool AllowModBill
        {
            get { return GetSwitch("allowmodbill"); }
        }

        public static bool AutoSummary
        {
            get { return GetSwitch("autosummary"); }
        }

        public static bool AutoWarn
        {
            get { return GetSwitch("autowarn"); }
        }

        public static bool BeforeSettlePrint
        {
            get { return GetSwitch("beforesettleprint"); }
        }

        public static bool BillAutoNumber
        {
            get { return GetSwitch("billautonumber"); }
        }

        public static bool BuyDiscount
        {
            get { return GetSwitch("buydiscount"); }
        }

        public static bool CourseAllQuery
        {
            get { return GetSwitch("courseallquery"); }
        }

        public static bool DirBoard
        {
            get { return GetSwitch("dirboard"); }
        }

        public static bool DraftAllQuery
        {
            get { return GetSwitch("draftallquery"); }
        }

        public static bool ElectronicScales
        {
            get { return GetSwitch("electronicscales"); }
        }

        public static bool FixedAutoCrateVoucher
        {
            get { return GetSwitch("fixedautocratevoucher"); }
        }

        public static bool GatheringBtype
        {
            get { return GetSwitch("gatheringbtype"); }
        }

        public static bool ItemSalePrint
        {
            get { return GetSwitch("itemsaleprint"); }
        }

        public static bool MinSPNosettle
        {
            get { return GetSwitch("minspnosettle"); }
        }

        public static bool MinSalePrice
        {
            get { return GetSwitch("minsaleprice"); }
        }

        public static bool ModInputNo
        {
            get { return GetSwitch("modinputno"); }
        }

        public static bool NegGoodsInfo
        {
            get { return GetSwitch("neggoodsinfo"); }
        }

        public static bool NotAllowEtype
        {
            get { return GetSwitch("notallowetype"); }
        }

        public static bool PriceAudit
        {
            get { return GetSwitch("priceaudit"); }
        }

        public static bool PrintBeforeSave
        {
            get { return GetSwitch("printbeforesave"); }
        }

        public static bool QtyDefault
        {
            get { return GetSwitch("qtydefault"); }
        }

        public static bool R_WarnUpNoSettle
        {
            get { return GetSwitch("r_warnupnosettle"); }
        }

        public static bool RgpDraft
        {
            get { return GetSwitch("rgpdraft"); }
        }

        public static bool SaleDiscount
        {
            get { return GetSwitch("salediscount"); }
        }

        public static bool SameBillContinue
        {
            get { return GetSwitch("samebillcontinue"); }
        }

        public static bool SysBillDist
        {
            get { return GetSwitch("sysbilldist"); }
        }

        public static bool SysBuyDDOrder
        {
            get { return GetSwitch("sysbuyddorder"); }
        }

        public static bool SysConUserPrice
        {
            get { return GetSwitch("sysconuserprice"); }
        }

        public static bool SysGetWeight
        {
            get { return GetSwitch("sysgetweight"); }
        }

        public static bool SysPhysicalStocks
        {
            get { return GetSwitch("sysphysicalstocks"); }
        }

        public static bool SysSaleDDOrder
        {
            get { return GetSwitch("syssaleddorder"); }
        }

        public static bool SysSecQtyNotFocus
        {
            get { return GetSwitch("syssecqtynotfocus"); }
        }

        public static bool UseStockLocation
        {
            get { return GetSwitch("usestocklocation"); }
        }

        public static bool VirNegGoodsInfo
        {
            get { return GetSwitch("virneggoodsinfo"); }
        }

        public static bool VirNegGoodsNoSettle
        {
            get { return GetSwitch("virneggoodsnosettle"); }
        }

        public static bool VirSiteQytGoodsInfo
        {
            get { return GetSwitch("virsiteqytgoodsinfo"); }
        }
    }
}
