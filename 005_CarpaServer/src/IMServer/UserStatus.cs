namespace CarpaServer.IMServer
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public enum UserStatus
    {
        /// <summary>
        /// 在线
        /// </summary>
        Online,
        /// <summary>
        /// 忙碌
        /// </summary>
        Busy,
        /// <summary>
        /// 离开
        /// </summary>
        Leave
    }
}
