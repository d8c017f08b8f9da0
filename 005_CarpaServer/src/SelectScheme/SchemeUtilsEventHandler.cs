namespace CarpaServer.SelectScheme
{
    /// <summary>
    /// 构造对象处理
    /// </summary>
    /// <param name="args">SchemeUtilsEventArgs对象</param>
    internal delegate void SchemeUtilsEventHandler(SchemeUtilsEventArgs args);
}
