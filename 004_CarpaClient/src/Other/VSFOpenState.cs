/*
 * Open modes NEW, MODIFY and MATCH (0 to 2); APPEND equals NEW.
 */
namespace CarpaClient.Other
{
    public enum VSFOpenState
    {
        NEW = 0,
        MODIFY = 1,
        MATCH = 2,
        /// <summary>追加：新增显示字段(UserLayoutSettingAction 以 NEW 打开)</summary>
        APPEND = NEW
    }
}
