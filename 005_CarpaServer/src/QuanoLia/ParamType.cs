namespace QuanoLia
{
    /// <summary>
    /// 授权库动作（IAction）参数的类别；Dog/AutoVerification 以 1 传入环境参数与输入参数
    /// </summary>
    public enum ParamType
    {
        ParamEnvironment = 1,
        ParamInput = 1
    }

    /// <summary>
    /// 创建授权库动作（GSecurityLib.CreateAction）时的属性；Dog/AutoVerification 以 0 创建不打开加密锁的动作
    /// </summary>
    public enum AttributiesMask
    {
        ATTR_NO_OPEN_DOG = 0
    }
}
