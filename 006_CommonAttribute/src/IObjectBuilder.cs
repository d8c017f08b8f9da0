using System;
using System.Reflection;

namespace CommonAttribute
{
    /// <summary>
    /// 对象创建器
    /// </summary>
    public interface IObjectBuilder
    {
        /// <summary>
        /// 注册对象
        /// </summary>
        /// <param name="name">调用链</param>
        /// <param name="mapClass">对应类型名称</param>
        /// <param name="assembly">对应类所在的程序集</param>
        void Register(String name, String mapClass, Assembly assembly);

        /// <summary>
        /// 构建对象
        /// </summary>
        T Builder<T>(Type type, params object[] args) where T : class;
    }
}
