/*
 * Shows a grid of bill detail rows for a date range and the opening balance before that range.
 * doStat validates the dates and merges the includeYS and includeYF flags from the page parameters
 * into the saved form data. It then refreshes the grid and asynchronously requests the balance for
 * the ctypeid and btypeid in the pager's query parameters. doShowBill opens the bill behind the
 * selected row, and doRowRendering hands each row-rendering event to a ShowRowRenderingTraveler.
 */
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using System;
using Carpa.Net;


namespace CarpaClient.Account
{
	public class ShouldPorRBillDetailAction : PageAction<ShouldPorRBillDetailForm, ShouldPorRBillDetailServiceProxy>
	{
		public ShouldPorRBillDetailAction(ShouldPorRBillDetailForm form)
			: base(form)
		{
		}

		public ShouldPorRBillDetailAction()
		{
		}

		protected override ShouldPorRBillDetailForm CreateForm()
		{
			return GamlReader.LoadForm<ShouldPorRBillDetailForm>("Account/ShouldPorRBillDetail.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}
		/// <summary>
		/// 显示单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doShowBill(object sender, EventArgs e)
		{
			IHashObject hoRow = Form.grid.SelectedRowData;
			if (hoRow == null)
				return;
			string vchtype = hoRow["vchtype"].ToString();
			// vchcode is unboxed directly to int, so the row must hold an int here; any other
			// numeric type throws InvalidCastException.
			int vchcode = (int)hoRow["vchcode"];
			VchUtils_OperateBill.ShowBill(vchtype, vchcode);
		}
		internal void doStat(object sender, EventArgs e)
		{
			// The date checks only show a message; focus is not moved.
			if (Form.startdate.Value == null)
			{
				MessageBox.Show("请正确设置开始日期！");
			}
			else if (Form.enddate.Value == null)
			{
				MessageBox.Show("请正确设置结束日期！");
			}
			else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
			}
			else
			{
				// The flags added below come from the page parameters, not from the form, and
				// GetBalanceValue reads them back as ints.
				IHashObject para = Form.SaveData().Clone();
				para["includeYS"] = this.PageParams["includeYS"];
				// The balance request runs after the refresh and uses the start date as its
				// cutoff. Its callback negates the value when ServerContext["increase"] is
				// "Reduce", so 150 is shown as -150.
				para["includeYF"] = this.PageParams["includeYF"];
				//刷新DataGrid数据
				Form.grid.Pager.Refresh(para);
				//获取期初余额
				Service.GetBalanceValue(Form.grid.Pager.QueryParams["ctypeid"].ToString(), Form.grid.Pager.QueryParams["btypeid"].ToString(), 0, Form.startdate.Value.ToString(), para.GetValue<int>("includeYS"), para.GetValue<int>("includeYF"),
					(decimal Value) =>
					{
						//期初余额设置，方向为减少时取负数
						if (ServerContext["increase"].ToString() == "Reduce")
							Form.PreTotal.Text = (new decimal(0) - Value).ToString();
						else
							Form.PreTotal.Text = Value.ToString();
					}
				);
			}
		}
		/// <summary>
		/// 在DataGrid内触发行绘制事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			// A new traveler is created for each rendering event.
			ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
			traveler.ShowRowRendering(sender, e);
		}
	}
}
