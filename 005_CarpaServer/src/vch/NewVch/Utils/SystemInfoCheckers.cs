/*
 * Turns the SysData account-validation flag into an error key: AccountNoActivation when validation
 * is off, NoError otherwise, for callers to report or continue.
 */
namespace CarpaServer.Vch.NewVch.Utils
{
    /// <summary>
    /// 帐户激活检查器
    /// </summary>
    public static class SystemInfoCheckers
    {
        /// <summary>
        /// 帐户未激活
        /// </summary>
        /// <returns></returns>
        public static ErrorMsgUtil.ErrorMsgKey CheckAccountActivation()
        {
            if (!SysData.IfValidateAccount)
                return ErrorMsgUtil.ErrorMsgKey.AccountNoActivation;
            else
                return ErrorMsgUtil.ErrorMsgKey.NoError;
        }
    }
}
