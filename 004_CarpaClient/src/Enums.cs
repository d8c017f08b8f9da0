/*
 * Declares enums shared across the CarpaClient namespace and a comparison delegate that returns
 * bool.
 */
using System;

namespace CarpaClient
{
	public enum UnitsType
	{
		saleunitrate = 0,
		/// <summary>
		/// Members without a value count up from the one before, so buyunitrate is 1 and
		/// baseunitrate is 3.
		/// </summary>
		buyunitrate,
		stockunitrate,
		baseunitrate
	}
	public enum DigitType
	{
		Qty = 0,
		Price,
		Total,
		Discount,
		Tax,
		ExchangeRate,
		Percentage,
		/// <summary>
		/// TranslateRate comes eighth, so it is 7.
		/// </summary>
		TranslateRate,//转化率
	}
    public enum EShowBillModel
    {
        None = 0,
        AuditBill = 1,
        SourceBill = 2,
        DraftBill = 3,
    }
    public enum BillDetailModel
    {
        None = 0,
        AuditingBillPlate = 1,
    }

    /// <summary>
    /// Returns bool rather than the int of System.Comparison&lt;T&gt;, so it can't stand in for
    /// that delegate.
    /// </summary>
    public delegate bool Comparison(object x, object y);

    public enum ConfigId
    {
        StockStatusList = 1,
        StockStatusLine = 2,
        MultiStockStatusLine = 3,
        MultiStockStatusList = 4,
        VirtualStockStausLine = 5,
        /// <summary>
        /// InitStockPtype, after this, takes 7.
        /// </summary>
        VirtualStockStausList = 6,
        // no file numbers these codes: own codes
        InitStockPtype,
    }

    public enum EShowModal
    {
        Modal = 0,
        Mdi = 1,
    }

}
