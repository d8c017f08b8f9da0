namespace Galbenia.Web.Framework.Internal {
    using System;

    /// <summary>
    /// 方法调用器
    /// </summary>
    public interface IMethodInvoker {
        /// <summary>
        /// 动态方法调用
        /// </summary>
        /// <param name="proxy">代理对象</param>
        /// <param name="methodIndex">要调用的方法的序号</param>
        /// <param name="args">传入的参数</param>
        /// <returns>返回值</returns>
        object Invoke(object proxy, Int32 methodIndex, object[] args);
    }
}
