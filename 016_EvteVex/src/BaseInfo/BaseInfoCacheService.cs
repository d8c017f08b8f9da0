/*
 * A page service exposes one web method, which gathers the base-info cache data the client needs
 * for the current account. It builds a fixed list of cache type names and narrows it by the
 * caller's parameters. It then hands the result to BaseInfoCache.GetCacheDataByParam using the
 * account code and connection string from AppUtils.UserInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections;

namespace EvteVex.BaseInfo
{
    /// <summary>
    /// 系统基本信息缓存
    /// </summary>
    [Serializable]
    public class BaseInfoCacheService : PageService
    {
        #region 重载启动页方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion


        /// <summary>
        /// 取得系统参数信息
        /// </summary>
        /// <param name="Params">查询条件{}</param>
        /// <returns>缓存数据(IHashObject)</returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetClientBaseInfoCache(IHashObject Params)
        {
            // Without a session there is no login user to read, so the method stops here with
            // null.
            if (System.Web.HttpContext.Current.Session == null) return null;
            // The list is fresh, so each Contains check is false and every name is added exactly
            // once, in the order below.
            IList<string> enums = new List<string>();
            if (!enums.Contains("SysCon")) enums.Add("SysCon");             //系统参数
            if (!enums.Contains("Prec")) enums.Add("Prec");                 //小数配置

            if (!enums.Contains("SKUType")) enums.Add("SKUType");           //SKU显示名称类型            
            if (!enums.Contains("SKU1")) enums.Add("SKU1");                 //sku数据(颜色)
            if (!enums.Contains("SKU2")) enums.Add("SKU2");                 //sku数据(尺寸)
            if (!enums.Contains("SKU2Group")) enums.Add("SKU2Group");       //sku分组数据
            if (!enums.Contains("GoodsSKU1")) enums.Add("GoodsSKU1");       //商品sku1组
            if (!enums.Contains("GoodsSKU2")) enums.Add("GoodsSKU2");       //商品sku2组
            if (!enums.Contains("GoodsTraitType")) enums.Add("GoodsTraitType");   //商品特征类型名称

            //转换数据
            IHashObject CacheTypes = new HashObject();
            foreach (string cacheType in enums)
            {
                // With null or empty Params, every listed type is requested with a null value.
                // Otherwise only the listed names that appear in Params are requested, each with
                // its IHashObject value, and keys not in the list are ignored.
                if (Params == null || Params.Count == 0)
                    CacheTypes.Add(cacheType, null);
                else if(Params.ContainsKey(cacheType))
                    CacheTypes.Add(cacheType, Params.GetValue<IHashObject>(cacheType, null));
            }

            IHashObject hashReturn;

            try
            {
                hashReturn = BaseInfoCache.GetCacheDataByParam(AppUtils.UserInfo.AcntCode, AppUtils.UserInfo.DbConString, CacheTypes);
            }
            catch (Exception)
            {
                // Any failure is reduced to null, the same result as a missing session, so callers
                // cannot tell the two apart.
                return null;
            }

            return hashReturn;
        }
    }
}
