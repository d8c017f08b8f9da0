/*
 * Sets up a batch of VIP card numbers. Picking a card type fills in the discount field. doPreView
 * and doConfirm apply the same length and range checks to the prefix, the serial length and the
 * start and end numbers, and they build the padded first and last card numbers the same way.
 * doConfirm also requires a card type, then saves the numbers and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Selector;

using Carpa.Collections;



namespace CarpaClient.Vip
{
	public class VipMakeCardSetAction : PageAction<VipMakeCardSetForm, CarpaServer.Vip.Proxy.VipMakeCardSetServiceProxy>
	{
		#region Action
		public override void Initialize()
		{
			// Enter and mouse selection in the card type selector both go through
			// doVipSelectedPress.
			base.Initialize();

			((Form.VipType.Selector as ReportSelector).AfterEnterPress) = doVipSelectedPress;
			((Form.VipType.Selector as ReportSelector).AfterSelected) = doVipSelectedPress;

			// Offers only card types that have no stopped (isstop = 0) entry in vipcardtypes.
			CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.VipType, " And not Exists (select Orderid from vipcardtypes where isstop = 0 AND OtypeId = Orderid)");
				
		}
		#endregion
		#region Event
		/// <summary>
		/// 选择器处理的函数
		/// </summary>
		internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
		{
			// When returndata has several rows, only the last row's displayname ends up in the
			// discount field.
			if (objReturn == null)
				return;
			System.Collections.IList list = objReturn.GetValue<System.Collections.IList>("returndata");
			String szDisplayName = "";
			foreach (IHashObject hobj in list)
			{
				szDisplayName = hobj.GetValue<string>("displayname");
			}
			Form.discount.Text = szDisplayName;
		}

		internal void doPreView(object sender, EventArgs e)
		{
			IHashObject param = Form.SaveData();
			int useSetNofLen = param.GetValue<int>("edtLen", 0);
			string minCardNo = param.GetValue<string>("minCardNo");
			string maxCardNo = param.GetValue<string>("maxCardNo");
			string prefix = param.GetValue<string>("prefix").Trim();
			// maxLen holds the length of minCardNo and minLen the length of maxCardNo. Each pair
			// of checks below uses both lengths, so the swapped names do not change the result.
			int maxLen = minCardNo.Length;
			int minLen = maxCardNo.Length;
			int prefields = prefix.Length;

			// A serial length of 0 means no padding, so the length checks apply only when it is
			// non-zero. For example, edtLen 2 with start number "123" is flagged.
			UIUtils.CheckError(useSetNofLen < maxLen && useSetNofLen != 0, "流水号长度小于起始卡号长度");
			UIUtils.CheckError(useSetNofLen < minLen && useSetNofLen != 0, "流水号长度小于结束卡号长度");

			// Prefix length plus serial length may not be more than 18. With a serial length of 0,
			// the two checks below apply the same limit to the raw card number lengths.
			UIUtils.CheckError((prefields + useSetNofLen > 18), "卡号前缀加流水号长度大于18个字符");
			// Both numbers must parse as Int64, so a non-numeric value or one above 9223372036854775807
			// throws here.
			UIUtils.CheckError(Convert.ToInt64(maxCardNo) < Convert.ToInt64(minCardNo), "结束卡号不能小于起始卡号");
			UIUtils.CheckError(prefields + maxLen > 18 && useSetNofLen == 0, "卡号前缀加起始卡号长度大于18个字符不能保存");
			UIUtils.CheckError(prefields + minLen > 18 && useSetNofLen == 0, "卡号前缀加结束卡号长度大于18个字符不能保存");

			// PadLeft pads with leading zeros and never cuts the number short. For example, prefix
			// "VIP", start "12", end "345" and edtLen 6 give "VIP000012" to "VIP000345". With
			// edtLen 0 the result is "VIP12" to "VIP345".
			string MinNo = prefix + minCardNo.PadLeft(useSetNofLen, '0');
			string MaxNo = prefix + maxCardNo.PadLeft(useSetNofLen, '0');
			Galbenia.Windows.Common.MessageBox.Show("起始卡号：" + MinNo + "\n结束卡号：" + MaxNo);
		}

		internal void doConfirm(object sender, EventArgs e)
		{
			IHashObject param = Form.SaveData();
			// The card type is checked before any number rules. Its value is read with ToString,
			// so the key must be present in the form data.
			UIUtils.CheckError(string.IsNullOrEmpty(param["vipcardtypeid"].ToString()), "必须选择卡类型");

			int useSetNofLen = param.GetValue<int>("edtLen", 0);
			string minCardNo = param.GetValue<string>("minCardNo");
			string maxCardNo = param.GetValue<string>("maxCardNo");
			string prefix = param.GetValue<string>("prefix").Trim();
			int maxLen = minCardNo.Length;
			int minLen = maxCardNo.Length;
			int prefields = prefix.Length;

			UIUtils.CheckError(useSetNofLen < maxLen && useSetNofLen != 0, "流水号长度小于起始卡号长度");
			UIUtils.CheckError(useSetNofLen < minLen && useSetNofLen != 0, "流水号长度小于结束卡号长度");
			UIUtils.CheckError((prefields + useSetNofLen > 18), "卡号前缀加流水号长度大于18个字符");
			UIUtils.CheckError(Convert.ToInt64(maxCardNo) < Convert.ToInt64(minCardNo), "结束卡号不能小于起始卡号");
			UIUtils.CheckError(prefields + maxLen > 18 && useSetNofLen == 0, "卡号前缀加起始卡号长度大于18个字符不能保存");
			UIUtils.CheckError(prefields + minLen > 18 && useSetNofLen == 0, "卡号前缀加结束卡号长度大于18个字符不能保存");

			string MinNo = prefix + minCardNo.PadLeft(useSetNofLen, '0');
			string MaxNo = prefix + maxCardNo.PadLeft(useSetNofLen, '0');

			// The built numbers go back into the form data as minNO and maxNO, next to the raw
			// fields, and are sent to the service that way.
			param["minNO"] = MinNo;
			param["maxNO"] = MaxNo;

			// The form closes with Ok only from the save callback, after the service has answered.
			Service.SaveData(param, re => { Form.DoOk(); });

		}
		#endregion
		#region Gaml
		public VipMakeCardSetAction(VipMakeCardSetForm form)
			: base(form)
		{
		}
		public VipMakeCardSetAction()
		{
		}
		protected override VipMakeCardSetForm CreateForm()
		{
			return GamlReader.LoadForm<VipMakeCardSetForm>("Vip/VipMakeCardSet.gaml");
		}
		#endregion
	}
}
