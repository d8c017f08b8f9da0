using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 操作员权限(客户端缓存 limit)：权限代码(OperatorLimit 的值) =&gt; 是否有权限
    /// </summary>
    public partial class Limit
    {
        public const string CacheName = "limit";

        static IHashObject data = new HashObject();

        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new System.Exception("不可预期的缓存值");
            }
            data = (IHashObject)value;
        }

        /// <summary>当前操作员是否有该权限</summary>
        public static bool GetValue(OperatorLimit limit)
        {
            return data.GetValue<bool>(((int)limit).ToString());
        }
    }
}
