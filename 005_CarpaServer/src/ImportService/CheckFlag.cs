namespace CarpaServer.ImportService
{
    /// <summary>
    /// 检查标记
    /// </summary>
    public enum CheckFlag
    {
        /// <summary>
        /// 编码
        /// </summary>
        Code = 1,
        /// <summary>
        /// 名称
        /// </summary>
        Name = 2,
        /// <summary>
        /// 编码和名称
        /// </summary>
        All = 3
    };
}
