namespace CarpaServer
{
    /// <summary>
    /// 登录类型（User.LoginType）：0-手动登录 1-账套关联方式登录 2-手机客户端登陆
    /// </summary>
    public static class LoginType
    {
        /// <summary>
        /// 手动登录：输入用户名和密码
        /// </summary>
        public const int Password = 0;
    }
}
