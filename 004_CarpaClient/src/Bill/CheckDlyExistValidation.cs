/*
 * Checks the current bill's detail rows against the server by VchCode and the numeric VchType when
 * the executor runs the invoker. A non-empty message from the service stops the chain with that
 * text, and a null or empty message lets it continue.
 */
#region

using CarpaClient;
using CarpaClient.Bill;

#endregion

namespace CarpaClient.Bill
{
	/// <summary>
	/// 保存验证类
	/// </summary>
	public class CheckDlyExistValidation : GoodsValidation, IExecuteInvoker
	{
		/// <summary>
		/// 保存验证初始化
		/// </summary>
		/// <param name="bill"></param>
		public CheckDlyExistValidation(GoodsBill bill) : base(bill)
		{
		}

		#region IExecuteInvoker 成员

		public ExecuteInvoker BeginInvoke()
		{
			return new ExecuteInvoker(delegate(Executor e)
			                          	{
											GoodsBill.BillWebService.CheckDlyExist(GoodsBill.BillModel.VchCode,(int)GoodsBill.BillModel.VchType,delegate(string message)
											{
												if (!string.IsNullOrEmpty(message))
												{
													e.NetworkFaildInvoke(message);
													return;
												}
												e.Invoke();
											});
			                          	});
		}
		#endregion
	}
}
