/*
 * Result codes: Succeed is 0, and Error1 to Error3 take the values 1 to 3.
 */
namespace CarpaClient.Pos
{
    public enum EnumReturn
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        Succeed = 0,
        Error1 = 1,
        Error2 = 2,
        Error3 = 3
    }
}
