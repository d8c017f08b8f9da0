namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// ObjectHashMapper 是一个数据映射替换类.它将所有对象转换为IHashObject.
    /// </summary>
    public class ObjectHashMapper
    {
        /// <summary>
        /// 构造函数.
        /// </summary>
        public ObjectHashMapper()
        {

        }
    }
}
