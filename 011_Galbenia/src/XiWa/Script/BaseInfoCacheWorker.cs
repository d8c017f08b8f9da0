using System;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 一种基础信息的配置和当前帐套的缓存
    /// </summary>
    public class BaseInfoCacheWorker
    {
        private readonly string typeName;

        public BaseInfoCacheWorker(string typeName)
        {
            this.typeName = typeName;
        }

        /// <summary>
        /// 当前帐套中该基础信息的缓存，未建立时先建立
        /// </summary>
        public XWBaseInfoCache Cache
        {
            get { return XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, typeName); }
        }

        /// <summary>
        /// 登记的基础信息配置
        /// </summary>
        public XWBaseInfoConfig Config
        {
            get
            {
                XWBaseInfoConfig config = XWSettings.FindBaseInfo(typeName);
                if (config == null)
                    throw new InvalidOperationException(typeName + "未注册");
                return config;
            }
        }
    }
}
