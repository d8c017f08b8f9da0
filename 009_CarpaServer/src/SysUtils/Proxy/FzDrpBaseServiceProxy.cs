using Carpa.Net;

namespace CarpaServer.SysUtils.Proxy
{
    /// <summary>
    /// FzDrpBase相关页面服务抽象代理类
    /// </summary>
    public abstract class FzDrpBasePageServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// ctor
        /// </summary>
        protected FzDrpBasePageServiceProxy(string servicePath)
            : base(servicePath) { }
    }

    /// <summary>
    /// 带工具栏的FzDrp系统页面服务抽象代理类
    /// </summary>
    public abstract class FzDrpButtonBasePageServiceProxy : FzDrpBasePageServiceProxy
    {
        /// <summary>
        /// ctor
        /// </summary>
        protected FzDrpButtonBasePageServiceProxy(string servicePath)
            : base(servicePath) { }
    }    
}
