namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据类型表（AppUtils.CheckBillInfo）中按单据类型查找时用的列
    /// </summary>
    public enum TypeParam
    {
        /// <summary>
        /// 单据类型列
        /// </summary>
        TYPE_WITHSTORAGE = 2
    }
}
