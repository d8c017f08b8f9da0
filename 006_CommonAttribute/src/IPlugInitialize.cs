namespace CommonAttribute
{
    /// <summary>
    /// 插件初始化程序接口
    /// </summary>
    public interface IPlugInitialize
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so a failed initialisation can only be reported
        /// by throwing.
        /// </summary>
        void Initialize();
    }
}
