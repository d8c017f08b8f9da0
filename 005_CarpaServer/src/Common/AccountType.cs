/*
 * Numeric codes for account kinds: fee 1, other 2, bank 3, fixed 4.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 科目类型
    /// </summary>
    public enum AccountType
    {
        Fee = 1,
        Other = 2,
        Bank = 3,
        Fixed = 4
    }
}
