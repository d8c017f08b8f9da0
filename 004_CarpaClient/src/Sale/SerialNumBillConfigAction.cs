/*
 * Gathers the bill types chosen in the billType control and joins their values into one
 * comma-separated string. It puts that string into PageParams under billtype, and the control's
 * display text under billName, then closes the form with DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale;
using Carpa.Collections;

namespace CarpaClient.Sale
{
	/// <summary>
	/// 串号单据配置客户端处理逻辑
	/// </summary>
	public class SerialNumBillConfigAction : ReportBasePager<SerialNumBillConfigForm, CarpaServer.Sale.Proxy.SerialNumBillConfigServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doConfirm(object sender, EventArgs e)
		{
			string writeOfFlag = "";
			object[] os = (object[])Form.billType.Value;
            // An empty selection is reported with this message, and the join below runs only for
            // one or more values.
            Galbenia.Windows.Common.UIUtils.CheckError(os.Length <= 0, "单据类型不能为空！");
			if (os.Length>0)
			{
				// Commas go only between items: values 1, 5 and 9 give "1,5,9", and a single value
				// 7 gives "7".
				for (int i = 0; i < os.Length; i++)
				{
					writeOfFlag += os[i];
					if(i<os.Length-1)
					{
						writeOfFlag += ",";
					}
				}
			}
			PageParams["billtype"] = writeOfFlag;
			PageParams["billName"] = Form.billType.Text;
			Form.DoOk();
		}

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form">客户端窗体对象</param>
		public SerialNumBillConfigAction(SerialNumBillConfigForm form) : base(form) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public SerialNumBillConfigAction() { }

		/// <summary>
		/// 创建客户端窗体对象
		/// </summary>
		protected override SerialNumBillConfigForm CreateForm()
		{
			return GamlReader.LoadForm<SerialNumBillConfigForm>("Sale/SerialNumBillConfig.gaml");
		}

		#endregion
	}
}
