/*
 * Adjusts a VIP's points balance. Initialize copies card and consumption figures from the hash
 * object held in the hidden control hideteVipinfo into the display fields, and keeps vctypeid in
 * edtCardNo.Tag. doConfirm gathers the form data, adds that vctypeid and the new points value, and
 * rejects values below -9999999. Otherwise it sends the data to EditIntegral and closes the form
 * with DoOk when the result is 0.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;
using CarpaServer.Vip.Proxy;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaClient.Vip
{
	public class UVipIntegralModifyAction : PageAction<UVipIntegralModifyForm, UVipIntegralModifyServiceProxy>
	{
		public UVipIntegralModifyAction(UVipIntegralModifyForm form)
			: base(form)
		{
		}

		public UVipIntegralModifyAction()
		{
		}

		protected override UVipIntegralModifyForm CreateForm()
		{
			return GamlReader.LoadForm<UVipIntegralModifyForm>("Vip/UVipIntegralModify.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			// Precondition: the hidden value must be an IHashObject holding every key read below,
			// since each value is converted with ToString without a null check.
			IHashObject queryParams = Form.hideteVipinfo.Value as IHashObject;
			Form.edtCardNo.Text = queryParams["cardno"].ToString();
			// The Tag carries vctypeid to doConfirm, which sends it back to the service.
			Form.edtCardNo.Tag = queryParams["vctypeid"].ToString();
			Form.edtHolderName.Text = queryParams["holdername"].ToString();
			Form.edtConsume.Text = queryParams["allconsume"].ToString();
			Form.edtIntegralConsume.Text = queryParams["ljxfjfje"].ToString();
			Form.edtIntegral.Text = queryParams["allintegral"].ToString();
		}

		/// <summary>
		/// 积分调整确认
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doConfirm(object sender, EventArgs e)
		{
			IHashObject hao = Form.SaveData();
			hao["vctypeid"] = Form.edtCardNo.Tag.ToString();
			hao["edtNewIntegral"] = Form.edtNewIntegral.Value.ToString();
			// The value is parsed as Int64; -9999999 is accepted and -10000000 is rejected.
			if (Convert.ToInt64(Form.edtNewIntegral.Value.ToString()) < -9999999)
			{
				MessageBox.Show("超过最小积分设置");
			}
			else
			{
				Service.AutoDisableOwningForm = true;
				Service.EditIntegral(hao,
					(int re) =>
					{
						// Any non-zero result shows no message and leaves the form open.
						if (re == 0)
						{
							MessageBox.Show("保存成功");
							Form.DoOk();
						}

					});
			}
		}
	}
}
