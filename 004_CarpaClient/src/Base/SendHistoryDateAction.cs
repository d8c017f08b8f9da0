/*
 * Lets the user pick a start date for resending past sales data. date starts as the login date in
 * yyyy-MM-dd form. StartDate is preset to the login date, and DoOK overwrites date with the chosen
 * value in the same format.
 */
namespace CarpaClient.Base
{
	using System;
	using Carpa.Net;
	using Galbenia.Windows.Controls;
	using CarpaServer.Base;
	using CarpaServer.Base.Proxy;
	//补录历史销售数据
	public class SendHistoryDateAction : PageAction<SendHistoryDateForm, SendHistoryDateServiceProxy>
	{
		/// <summary>
		/// The initializer runs on construction, so UserInfo.LoginDate must already hold a parsable
		/// date.
		/// </summary>
		public string date = DateTime.Parse(CarpaClient.UserInfo.LoginDate).ToString("yyyy-MM-dd");
		public SendHistoryDateAction(SendHistoryDateForm form) : base(form){}
		public SendHistoryDateAction(){}
		protected override SendHistoryDateForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SendHistoryDateForm>("Base/SendHistoryDate.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();	
			Form.StartDate.Value=CarpaClient.UserInfo.LoginDate;
		}
		//点击确定的时候处理	
		internal void DoOK(object sender, EventArgs e)
		{
			// DateTime.Parse throws if the StartDate text cannot be parsed.
			date=DateTime.Parse(Form.StartDate.Text).ToString("yyyy-MM-dd");
		}
	}
}
