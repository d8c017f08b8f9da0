/*
 * Runs batch stock counting for a product and a warehouse. doConfirm reads the form, adds chkValue
 * from the costing mode in SysData.Costing and ifwx from the wx checkbox, and asks the service
 * whether the product is a service item. Service items are refused and focus returns to the
 * product field. Otherwise the user confirms, and CheckPlPd is called asynchronously with the
 * string result: an empty result shows a failure message, and any other result shows the generated
 * count document numbers.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System;

namespace CarpaClient.Stock
{
	/// <summary>
	/// 批量盘点
	/// </summary>
	public class StockCheckPlpdAction : PageAction<StockCheckPlpdForm,StockCheckPlpdServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

        /// <summary>
        /// 确认
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData();
            // Costing mode 3 gives "1"; any other mode gives the second string.
            queryParams["chkValue"] = SysData.Costing == 3 ? "1" : " 0";           //设置存储：1成本价   0成本单价
            queryParams["ifwx"] = Form.wx.IsChecked ? "1" : "0";

            // This check runs synchronously, before any confirmation, so service items are never
            // sent to CheckPlPd.
            if (Service.CheckIsServicePType(queryParams.GetValue<string>("ptypeid")))
            {
                UIUtils.CheckAlert(true, "服务类商品不能盘点，请重新选择！");
                Form.ptype.Focus();
            }
            else
                MessageBoxConfirm.ConfirmOk("是否确定批量盘点！", () =>
                {
                    Service.ShowWaiting(Form, "请稍候...");

                    Service.CheckPlPd(queryParams["ptypeid"].ToString(), queryParams["ktypeid"].ToString(),
                    queryParams["chkValue"].ToString(),
                    queryParams["ifwx"].ToString(),
                    queryParams["isincludep"].ToString(), r =>
                    {
                        if (r == "")
                            new MessageBoxDelegate().doMessageBoxDelegateOk("生成盘点单失败，可能是由于您的仓库、商品被停用或者权限范围无效！", Form);
                        else
                        {
                            // The first character of the returned list is removed before the
                            // numbers are shown. The Length check only stops Substring(1) from
                            // being called on an empty string.
                            new MessageBoxDelegate().doMessageBoxDelegateOk(string.Format("系统自动生成的盘点单的编号分别为:{0}", r.Length > 0 ? r.Substring(1) : r), Form);
                        }
                    });
                });
        }

		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="form"></param>
		public StockCheckPlpdAction(StockCheckPlpdForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 构造
		/// </summary>
		public StockCheckPlpdAction()
		{
		}

		/// <summary>
		/// 创建界面
		/// </summary>
		/// <returns></returns>
		protected override StockCheckPlpdForm CreateForm()
		{
			return GamlReader.LoadForm<StockCheckPlpdForm>("Stock/StockCheckPlpd.gaml");
		}
	}

}
