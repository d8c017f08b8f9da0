namespace CarpaClient.IM
{
    /// <summary>
    /// Values are fixed at 0 to 2.
    /// </summary>
    public enum UserStatus
    {
        Online = 0,
        /// <summary>
        /// 忙碌
        /// </summary>
        Busy = 1,
        /// <summary>
        /// 离开
        /// </summary>
        Leave = 2
    }
}
