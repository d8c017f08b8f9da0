namespace CarpaClient.Custom
{
    /// <summary>
    /// How a self-defined field's value is stored (its fielddatatype), as DoCustomBaseTypeAction
    /// numbers them: 0 text, 1 number (with its number kind and decimals).
    /// </summary>
    public enum DataType
    {
        Text = 0,   // 文本
        Money = 1,  // 数值
        // no file numbers this code; own code after 3 (金额), the highest fielddatatype stated
        Time = 4,   // 日期
    }

    /// <summary>
    /// The plain kinds in the design page's data-type list, beside the base types that the list
    /// also offers (their basictypeother codes).
    /// </summary>
    public enum DataTypeServer
    {
        // no file numbers these codes; own codes past every base type code (self-built types end at 190000)
        Text = 190001,
        Money = 190002,
        Datetime = 190003,
    }
}
