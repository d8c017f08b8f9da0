namespace CarpaServer.Service
{
    /// <summary>
    /// 操作员登录时间设置改变后的处理
    /// </summary>
    public static class LoginUserTimeUitls
    {
        /// <summary>
        /// 登录时间设置已改：清除该操作员缓存的信息，下次使用时重新读取
        /// </summary>
        public static void SetUserTimeInfo(string etypeID)
        {
            UserInfo.InvalidateUserCache(etypeID);
        }
    }
}
