namespace CommonAttribute
{
    /// <summary>
    /// 插件安装或卸载前进行认证接口
    /// 插件此接口的插件，由AICloud进行
    /// </summary>
    public interface IValidate
    {

        #region 公共属性

        /// <summary>
        /// 客户名称: AICloud软狗中帐号名
        /// </summary>
        string GetCustomername();
        /// <summary>
        /// 软狗conuter
        /// </summary>
        string GetDogNumber();
        /// <summary>
        /// 5.3版插件的Guid
        /// </summary>
        string GetGuid();
        #endregion

    }
}
