namespace CarpaClient.AC
{
    /// <summary>
    /// Stored as 0 and 1; the numbers must not be reordered.
    /// </summary>
    public enum ELendOrLoan
    {
        Lend = 0,
        Loan = 1,
        ltLoan = Loan
    }

	/// <summary>
	/// 汇率方向类型
	/// </summary>
    public enum EXCHANGE_RATE_RULE
    {
        MULTIPLY = 0,
        DIVIDE = 1
        
    }

    //从输错，到没输错，回焦点
    public enum EButtonLeftClickCtrl
    {
        None = 0,
        Comment = 1,
        UserCode = 2
    }

    /// <summary>
    /// The columns of the voucher page's detail grid, in the order CreateUIRow builds them: the
    /// comment (第1列), the subject (第2列), the debit amount, the divider between the two amounts and
    /// the credit amount (第3列、第4列).
    /// </summary>
    public enum EDetailGridColumns
    {
        Comment,
        Usercode_Name,
        BL_LEND,
        Divider,
        BL_LOAN
    }
}
