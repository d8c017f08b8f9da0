/*
 * Page for changing a member card's code. With a card reader configured, the card is read on load,
 * which stores its id and fills the old code from the server. On confirm the card is read again,
 * only to check that it still matches that old code. Without a reader, the old code and card id
 * come from page params. doConfirm sends the form data plus vipcardid to ChangeVipCardCode and
 * closes with OK in the success callback.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.QP.Nvip.Proxy;

namespace CarpaClient.QP.Nvip
{
	/// <summary>
	/// 全品版修改会员卡卡号功能
	/// </summary>
	public class QPVipCardCodeModifyAction : PageAction<QPVipCardCodeModifyForm, QPVipCardCodeModifyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// On load, a configured reader reads the card and fills oldcardcode from the server;
			// otherwise the vipcardcode page param is shown.
			this.Form.Loaded += delegate(object sender, EventArgs e)
			{
				if (UserConfig.UseCardReaderEquipment)
					ReadVipCardInfo(true);
				else
					this.Form.oldcardcode.Text = this.PageParams["vipcardcode"].ToString();
			};
		}

		/// <summary>
		/// Holds the card id from the last successful read with isRead true; it is empty until then
		/// and is reset when the confirm-time check fails.
		/// </summary>
		private string readVipCardId=string.Empty;

		/// <summary>
		/// 确定
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="e">事件参数</param>
		public void doConfirm(object sender, System.EventArgs e)
		{
			var forminfo = this.Form.SaveData();
			if (UserConfig.UseCardReaderEquipment)
			{
				// This read uses isRead false, so it only verifies the card against oldcardcode
				// and leaves readVipCardId unchanged; the id sent is the one stored by the earlier
				// read.
				if(!ReadVipCardInfo(false))
				{
					readVipCardId = string.Empty;
					return;
				}
				// Still empty when no read with isRead true has succeeded, for example because the
				// reader failed on load.
				if(string.IsNullOrEmpty(readVipCardId))
				{
					UIUtils.CheckAlert(true, "会员卡读取失败，不能进行卡号修改！");
					return;
				}
				forminfo["vipcardid"] = readVipCardId;
			}
			else
			  forminfo["vipcardid"] = this.PageParams["vipcardid"];
			this.Service.ChangeVipCardCode(forminfo, delegate()
			                                          	{
			                                          		MessageBox.Show("修改会员卡卡号成功！");
																							this.Form.DoOk();

			                                          	});
		}

		/// <summary>
		/// 读卡
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doReadVipCard(object sender, System.EventArgs e)
		{
			ReadVipCardInfo(true);
		}

		/// <summary>
		/// 读卡器读取会员卡
		/// </summary>
		/// <param name="isRead">true:读会员卡并赋值 false:修改不赋值</param>
		private bool ReadVipCardInfo(bool isRead=true)
		{
			// A new reader is created and initialized on every call with the configured card type.
			var readervipcard = new VipCardReaderRunner(UserConfig.VipCardType);
			readervipcard.VipCardReaderInit(0);
			if (!readervipcard.IsInitSucc)
			{
				UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
				return false;
			}

			string readValue = readervipcard.VipCardReaderRead();
			// The reader reports failure with the text wrong in any letter case, which is rejected
			// before parsing.
			if (readValue.ToLower().Equals("wrong"))
			{
				UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
				return false;
			}
			int cardId = -1;
			// Any other non-integer output also counts as a failed read.
			if (!int.TryParse(readValue, out cardId))
			{
				UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
				return false;
			}
			var info = this.Service.ReadVipCardInfo(cardId.ToString());
			// A missing server record or an empty vipcardcode returns false with no alert.
			if (info != null && !string.IsNullOrEmpty(info.GetValue<string>("vipcardcode", "")))
			{
				// Check mode: the server code must equal the old code on the form, and no field is
				// changed.
				if (!isRead)
				{
					if (!info.GetValue<string>("vipcardcode", "").Equals(this.Form.oldcardcode.Value.ToString()))
					{
						UIUtils.CheckAlert(true, "需要修改的卡号与会员卡卡号不一致，请重试！");
						return false;
					}
					return true;
				}
				// Read mode: the card id is stored for doConfirm and the server code is shown as
				// the old code.
				readVipCardId = cardId.ToString();
				this.Form.oldcardcode.Value = info.GetValue<string>("vipcardcode", "");
				return true;
			}
			return false;
		}

		public QPVipCardCodeModifyAction(QPVipCardCodeModifyForm form) : base(form) { }
		public QPVipCardCodeModifyAction() { }
		protected override QPVipCardCodeModifyForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<QPVipCardCodeModifyForm>("QP/Nvip/QPVipCardCodeModify.gaml");
		}
	}
}
