/*
 * Shows exchange-part statistics for a date range. ShowData checks that both dates are set and in
 * order. It then reloads the QryExchangeStatGrid pager with the form's saved values, adding the
 * range as text.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Selector;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using CarpaClient.vch;

namespace CarpaClient.Buy
{
	/// <summary>
	/// 替换件统计(QryExchangeStat)操作界面类. 
	/// </summary>
	public class QryExchangeStatAction : PageAction<QryExchangeStatForm, QryExchangeStatServiceProxy>
	{

		/// <summary>
		/// 本动作类的构造函数.
		/// </summary>
		public QryExchangeStatAction(QryExchangeStatForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 不带参的构造函数.
		/// </summary>
		public QryExchangeStatAction()
		{
			
		}
		
		/// <summary>
		/// 动作初始化。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void ShowData(System.Object sender, System.EventArgs e)
		{
			// Each failing check shows one message and leaves the grid unchanged; equal start and
			// end dates pass.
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
				return;
			}
			else
			{
				IHashObject condition = Form.SaveData();//查询条件保存
				// BeginDate and EndDate are added as the ToString text of the picker values,
				// alongside whatever SaveData already returned.
				condition["BeginDate"] = Form.startdate.Value.ToString();
				condition["EndDate"] = Form.enddate.Value.ToString();
				Form.GetControl<DataGrid>("QryExchangeStatGrid").Pager.Refresh(condition);
			}
		}

		/// <summary>
		/// 加载业务GAML模型
		/// </summary>
		/// <returns></returns>
		protected override QryExchangeStatForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<QryExchangeStatForm>("Buy/QryExchangeStat.gaml");
		}

	}
}
