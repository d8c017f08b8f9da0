namespace CarpaClient.Service
{
	/// <summary>
	/// 支付方式
	/// </summary>
	public enum PayType
	{
		/// <summary>
		/// 支付宝
		/// </summary>
		Alipay = 1,
		/// <summary>
		/// 微信支付
		/// </summary>
        WxPay = 2
	}
    /// <summary>
    /// 确认事件
    /// </summary>
    public delegate void AfterConfirm();
}
