/*
 * Modal password prompt for a member card, with ReturnRowData carrying the outcome back to the
 * caller. Initialize seeds ReturnRowData with vipcardinfo "0". doConfirm compares the typed
 * password with the form's Pword value, and on a match stores vipcardinfo 1 and calls DoOk.
 * Pressing Enter runs the same confirmation through the dispatcher. doClosing shows an
 * invalid-card message if the flag is still 0, resets it, and closes the form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.QP.Vch
{
	public class VipCardInputAction : PageAction<VipCardInputForm, CarpaServer.QP.Vch.Proxy.VipCardInputServiceProxy>
	{
		#region 会员情报
		/// <summary>
		/// Holds the result read by the caller, replaced as a whole rather than edited in place.
		/// </summary>
		private IHashObject m_ReturnRowData;
		public IHashObject ReturnRowData
		{
			get { return m_ReturnRowData; }
			set { m_ReturnRowData = value; }
		}
		#endregion
		public override void Initialize()
		{
			base.Initialize();
			IHashObject vipCardInfo = new HashObject();
			// Starts as not verified, so closing without confirming reports an invalid card.
			vipCardInfo["vipcardinfo"]="0";

			ReturnRowData = vipCardInfo;
		}

		/// <summary>
		/// 确认函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject date = new HashObject();
			date["VipCardPassWord"] = Form.VipCardPassWord.Text;
			date["pword"] = Form.Pword.Value;
			// An empty password is rejected before any comparison takes place.
			UIUtils.CheckError(date.GetValue<string>("VipCardPassWord", "")=="", "请输入密码！");
			// Both lookups default to "", so the comparison never sees null.
			if (date.GetValue<string>("pword","").Equals(date.GetValue<string>("VipCardPassWord", "")))
			{
				date["vipcardinfo"] =1;
				// The caller receives the typed password and pword alongside the flag, because the
				// whole hash replaces ReturnRowData.
				ReturnRowData = date;
				Form.DoOk();
			}
			else
			{
				Galbenia.Windows.Common.MessageBox.Show("输入的密码不正确！", () =>
				{
					Form.VipCardPassWord.Focus();
				});
			}
		}

		/// <summary>
		/// 检查密码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doCheckPassWord(object sender, EnterPressEventArgs e)
		{
			// BeginInvoke defers confirmation until the current key event has finished being
			// handled.
			Form.Dispatcher.BeginInvoke(() => doConfirm(sender, e));
		}

		/// <summary>
		/// 关闭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is still 0 only when no matching password was confirmed.
			if (ReturnRowData.GetValue<int>("vipcardinfo",0)==0)
			{
				MessageBox.Show("无效的会员卡！");
				IHashObject date = new HashObject();
		        date["vipcardinfo"]=0;
				ReturnRowData = date;
			}
			// The form is closed in both cases.
			Form.Close();
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form"></param>
		public VipCardInputAction(VipCardInputForm form)
			: base(form)
		{
		}
		
		public VipCardInputAction()
		{
		}

		/// <summary>
		/// The form layout comes from the gaml file at this path.
		/// </summary>
		protected override VipCardInputForm CreateForm()
		{
			return GamlReader.LoadForm<VipCardInputForm>("QP/Vch/VipCardInput.gaml");
		}
	}	
}
