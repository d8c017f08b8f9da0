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
}
