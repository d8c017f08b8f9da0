/*
 * Records an adjustment bill for a member card. The user picks or swipes a card, enters an
 * increase and a decrease whose difference becomes the adjustment total, chooses a handler and
 * confirms. Card lookups fill the same three fields (both card inputs and the holder name),
 * whether the card comes from the selector, the exact card box or the reader. Confirming checks
 * the input locally, may re-read the card, then saves asynchronously and maps each server result
 * code to a message or to fetching a new bill code.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using System.Runtime.CompilerServices;
using System.Windows;
using CarpaServer.Nvip.Proxy;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Nvip
{	
	public class VipXftzBillAction: ReportBasePager<VipXftzBillForm, VipXftzBillServiceProxy>
	{
		public VipXftzBillAction(VipXftzBillForm form) : base(form)
		{
		}
		
		public VipXftzBillAction()
		{
		}
		
		protected override VipXftzBillForm CreateForm()
		{
			return GamlReader.LoadForm<VipXftzBillForm>("Nvip/VipXftzBill.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
			
			// Only one of the two card inputs is visible at a time, and later handlers check which
			// one to read or focus.
			Form.CardnoSeletor.IsVisible = UserConfig.VipCardBlurSearch;					// 当前会员卡查询
			Form.cardno.IsVisible = !UserConfig.VipCardBlurSearch;							// 其他会员卡精确查询
			
			// In view mode the date is disabled outright, whatever the edit permission says;
			// ServerContext["view"] must hold a Boolean or the unboxing cast throws.
			Form.billdate.IsReadOnly = !Limit.LIMIT_UPDATE_BILLDATE;						//添加可编辑单据权限
			if((Boolean)ServerContext["view"])
			{
				Form.billdate.IsEnabled = false;
			}
		}
		
		public override Boolean ExportLimit()
		{
			return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT;
		}
		
		public override Boolean PrintLimit()
		{
			return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT;
		}
		
		#region 确定
		public void doConfirm(object sender, EventArgs e)
		{
			if (UIUtils.CheckAlert(Form.etypeFullName.Text == "", "经手人不能为空！"))
			{
				Form.etypeFullName.Focus();
				return;
			}
			// Checks run in order: handler, then a bill date not before the system start date,
			// then a non-zero adjustment total; both dates must parse or DateTime.Parse throws.
			UIUtils.CheckError((DateTime.Parse(SysData.SysStartDate) > DateTime.Parse(Form.billdate.Text)), "录单日期不能小于开账时间");
			UIUtils.CheckError(System.Convert.ToDecimal(Form.sumcost.Value) == 0, "调整金额不能为0！");
			
			IHashObject data = Form.SaveData();
			// With a card reader configured, the physical card must be read and its code must
			// equal the card number in the form data; otherwise the method returns without saving.
			if (UserConfig.UseCardReaderEquipment)
			{
				IHashObject vipData = new HashObject();
				if (!ReadVipCardInfo(out vipData))
				{
					return;
				}
				//判断是否刷卡
				if(vipData.GetValue<String>("vipcardcode", "") != data.GetValue<String>("cardno", ""))
				{
					UIUtils.CheckAlert(true, "会员卡与当前会员卡号不一致，请重试！");
					return;
				}
			}
			// The service receives the bill date as a string from DateUtils rather than the
			// control's raw value.
			data["billdate"] = DateUtils.DateToStr(data["billdate"]);
			
			Service.ShowWaiting(Form, "请稍候...");    
			// The callback runs when the save finishes; codes 0 and -2 through -6 get specific
			// handling, and any other code is reported as a generic failure.
			Service.SaveAdjustData(data, (result) =>
				{
					if (result == 0)
					{
						new ShowAlertMessage(0, "0", "信息保存成功")
							.doShowMessageDelegateOkCancel(0, Form, true, false);
					}
					else if (result == -2)
					{
						// On a duplicate bill code the bill is not resubmitted: a fresh XFT code
						// for the current bill date is fetched into billcode, and the user must
						// confirm again.
						new ShowAlertMessage(-2, "-2", "单据编号重复，点击确定后系统将自动更改单据编号")
							.doShowMessageDelegateOkCancel(-2, Form, false, false);
						Service.GetBillCode("XFT", Form.billdate.Text, (r) =>
							{
								if(r == "")
								{
									UIUtils.CheckError(true, "获取单据编号失败，请确认后重试！");
								}
								else
								{
									Form.billcode.Text = r;
								}
							});
					}
					else if (result == -3)
					{
						MessageBox.Show("录单日期不能小于本期开始日期！");
						Form.billdate.Focus();
					}
					else if (result == -4)
					{
						MessageBox.Show("单据编号不能为空！");
						Form.billcode.Focus();
					}
					else if (result == -5)
					{
						MessageBox.Show("系统没有开账，不能开单！");
					}
					else if (result == -6)
					{
						// For an invalid card, focus goes to whichever card input Initialize made
						// visible.
						MessageBox.Show("请录入正确的卡号！");
						if(Form.CardnoSeletor.IsVisible)
							Form.CardnoSeletor.Focus();
						else
							Form.cardno.Focus();
					}
					else
					{
						MessageBox.Show("信息保存失败！");
					}
				});
		}
		#endregion
		#region 辅助方法
		// 页面数据辅助方法
		private void DoSetValue(IHashObject data){
			
			// Both card inputs are filled so either search mode shows the chosen card; a null
			// vipcardcode or bname throws at ToString.
			Form.CardnoSeletor.Value = data["vipcardcode"];
			Form.CardnoSeletor.Text = data["vipcardcode"].ToString();
			
			Form.cardno.Value = data["vipcardcode"];
			Form.cardno.Text = data["vipcardcode"].ToString();
			
			Form.ckr.Value = data["bname"];
			Form.ckr.Text = data["bname"].ToString();
		}
		#endregion
		#region 当前会员卡查询
		public void doSeletorCardnoSeletor(object sender, EnterPressEventArgs e)
		{
			var selector = sender as SelectorEdit;
			// Unchanged non-empty text cancels the Enter event but does not return, so the lookup
			// below still runs and refreshes the fields.
			if (selector.Text != "" && !selector.IsTextChanged)
			{
				e.Cancel = true;
			}
			if (selector.Text == "")
				return;
			String cardno;
			// The card number comes from the selector text in fuzzy mode and from the exact box's
			// Value otherwise.
			if (UserConfig.VipCardBlurSearch)
				cardno = Convert.ToString(Form.CardnoSeletor.Text);
			else
				cardno = Convert.ToString(Form.cardno.Value);
			
			if (UIUtils.CheckAlert(String.IsNullOrEmpty(cardno), "请输入会员卡号！")) return;
			// The lookup is made at the bill date; a deleted value of 2 raises the disabled-card
			// error and 3 the lost-card error.
			var data = Service.GetVipDetail(cardno, DateTime.Parse(Form.billdate.Text));
			UIUtils.CheckError(data.GetValue<Int32>("deleted")== 2,"该会员卡已停用");
			UIUtils.CheckError(data.GetValue<Int32>("deleted") == 3, "该会员卡已挂失");
			
			// A msg key means no direct fill: the fuzzy-search marker reconfigures the selector
			// instead, and any other message is shown before focus returns to the selector.
			if (data.ContainsKey("msg"))
			{
				if (data.GetValue<String>("msg") == "模糊查找")
				{
					doOpenCardnoSeletor(Form.CardnoSeletor, e);
					return;
				}
				if (e != null) e.Cancel = true;
				String msg = data["msg"].ToString();
				MessageBox.Show(msg, delegate
					{
						Form.CardnoSeletor.Focus();
					});
			}
			else
			{
				DoSetValue(data);
				if (e != null) e.Cancel = true;
			}
			
		}
		
		// 当前会员卡查询 OpenSelector
		public void doOpenCardnoSeletor(object sender, EventArgs e)
		{
			var selector = sender as SelectorEdit;
			
			IHashObject data = new HashObject();
			string cardno = "";
			// Only text that was changed and confirmed with Enter becomes the selector filter;
			// opening the selector any other way starts with an empty card code.
			if (selector.IsEnterPressed && selector.IsTextChanged)
				cardno = selector.Text;
			else
				cardno = "";
			
			data["vipcardcode"] = cardno;
			data["bname"] = "";
			data["btel"] = "";
			data["bidcard"] = "";
			// With no bill date, a fixed early date is sent instead of the control's value.
			data["enddate"] = String.IsNullOrEmpty(Form.billdate.Text) ? "1753-01-01" : Form.billdate.Value;//有效期小于单据日期
			selector.SelectorPageParams = data;
			selector.SelectorPage = "~/Common/VipCardSelector.gaml";
		}
		
		//当前会员卡查询 Selected
		public void doCardnoSeletor(object sender, SelectorSelectedEventArgs e)
		{
			//当前会员卡查询
			var grid = (((e.Form.Action as VipCardSelectorAction)).Form).grid;
			// The selected row of the VipCardSelector grid goes straight to DoSetValue, so it must
			// carry vipcardcode and bname.
			IHashObject data =grid.SelectedRowData;

			DoSetValue(data);
		}
		
		// 当前会员卡查询 Changed
		public void doCardnoSeletorChanged(object sender, EventArgs e)
		{
			var selector = sender as SelectorEdit;
			// Clearing the card also resets the holder, the amounts and the reason, so no earlier
			// adjustment stays on screen for the next card.
			if(selector.Text == "")
			{
				ClearInfo();
				Form.CardnoSeletor.Focus();
			}
		}
		
		// 清空页面所有关于会员卡的信息
		private void ClearInfo()
		{
			Form.CardnoSeletor.Text = "";
			Form.cardno.Text = "";
			Form.ckr.Text = "";
			Form.upcost.Text = "0";
			Form.downcost.Text = "0";
			Form.sumcost.Text = "0";
			Form.reason.Text = "";
		}
		
		#endregion
		#region 获取单据编号
		public void doGetBillCode(object sender, EventArgs e)
		{
			// A blank date is set to the current system date and the user is told, but the code is
			// still fetched for that date.
			if (String.IsNullOrEmpty(Form.billdate.Text))
			{
				Form.billdate.Text = SysData.CruDate;
				MessageBox.Show("单据日期不能为空！");
			}
			// This uses the synchronous overload, while the duplicate-code path in doConfirm uses
			// the callback form; an empty result counts as failure.
			String billcode = Service.GetBillCode("XFT", Form.billdate.Text);
			UIUtils.CheckError(billcode == "", "获取单据编号失败，请确认后重试！");
			Form.billcode.Text = billcode;
		}
		
		#endregion
		#region 经办人查询

		// 经办人查询 EnterPress
		public void doEtypeEnterPress(object sender, EnterPressEventArgs e)
		{
			SelectorEdit selectorEdit = (SelectorEdit)sender;

			//判断是否修改
			if (selectorEdit.Text != "" && !selectorEdit.IsTextChanged)
			{
				e.Cancel = true;
				return;
			}

			string str = selectorEdit.Text;
			if (str != "")
			{
				// When the search returns a typeid, the id goes to Value and to the data field
				// bound to this editor, the full name goes to Text, and the Enter event is
				// cancelled; with no match e.Cancel is left untouched.
				IHashObject data = Service.Search(str);
				if (data != null && data["typeid"].ToString() != "")
				{
					selectorEdit.Value = data["typeid"].ToString();
					selectorEdit.Text = data["fullname"].ToString();
					Form.DataController.SetValue(selectorEdit.DataField, data["typeid"]);
					e.Cancel= true;
				}
			}
			
		}
		
		#endregion		

		#region 金额计算方法
		public void doChangeTotal(object sender, EventArgs e)
		{
			Form.upcost.Value = AppUtils.FormatNumberZeroQty(System.Convert.ToDecimal(Form.upcost.Value), 2);
			Form.downcost.Value = AppUtils.FormatNumberZeroQty(System.Convert.ToDecimal(Form.downcost.Value), 2);
			// Both inputs are first formatted to two decimals, then the total is their difference;
			// for example 10.50 and 3.25 give 7.25.
			Form.sumcost.Value = AppUtils.FormatNumberZeroQty(Math.roundTo(System.Convert.ToDecimal(Form.upcost.Value) - System.Convert.ToDecimal(Form.downcost.Value), 2), 2);
		}
		#endregion
		#region 通过卡号渲染会员
		public void doChangeCardNo(object sender, EventArgs e)
		{
			// An empty card number clears the holder name before the error check runs.
			if (Form.cardno.Text == "") Form.ckr.Value = "";
			UIUtils.CheckError(Form.cardno.Text == "", "请录入正确的卡号！");
			IHashObject data = Service.GetBname(Form.cardno.Text);
			// A null result from GetBname means the number is unknown, so both fields are cleared
			// and focus returns to the card box.
			if (data == null)//判断所输入卡号是否有效
			{
				Form.cardno.Value = "";
				Form.ckr.Value = "";
				Form.cardno.Focus();
				UIUtils.CheckError(true, "请录入正确的卡号！");
			}
			else
			{
				Form.cardno.Value = data["vipcardcode"];
				Form.ckr.Value = data["bname"];
				Form.cardno.Focus();
			}

		}
		#endregion
		
		/// <summary>
		/// 读取会员卡信息
		/// </summary>
		public void doReadVipCard(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			if (ReadVipCardInfo(out data))
			{
				// On failure nothing is filled, because ReadVipCardInfo has already shown its
				// alert.
				Form.CardnoSeletor.Value = data.GetValue<String>("vipcardcode", "");
				Form.cardno.Value = data.GetValue<String>("vipcardcode", "");
				Form.ckr.Value = data.GetValue<String>("bname", "");
			}
		}
		
		
		/// <summary>
		/// 读取会员卡信息
		/// <para>所有读取会员卡的地方，均使用此方法</para>
		/// </summary>
		/// <param name="vipData">key：vipcardcode，bname</param>
		private Boolean ReadVipCardInfo(out IHashObject vipData)
		{
			// vipData is assigned first, so every failure path returns false with an empty object.
			vipData = new HashObject();
			
			VipCardReaderRunner vipCardRunner = new VipCardReaderRunner(UserConfig.VipCardType);
			// The reader type comes from UserConfig.VipCardType, and initialization must succeed
			// before any read.
			vipCardRunner.VipCardReaderInit(0);
			if (!vipCardRunner.IsInitSucc)
			{
				UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
				return false;
			}
			
			String vipCardId = vipCardRunner.VipCardReaderRead();
			// The reader reports a failed read as the text wrong, in any letter case.
			if (vipCardId.ToLower().Equals("wrong"))
			{
				UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
				return false;
			}
			Int32 cardId = -1;
			
			// The raw read must parse as a 32-bit integer and is sent as that integer's string, so
			// leading zeros are dropped: a read of 00042 is looked up as 42.
			if (Int32.TryParse(vipCardId, out cardId))
			{
				
				IHashObject data = Service.ReadVipCardInfo(cardId.ToString());
				
				// A card counts as valid only when the server returns a non-empty vipcardcode;
				// only that code and bname are copied out.
				if (data != null && !String.IsNullOrEmpty(data.GetValue<String>("vipcardcode", "")))
				{
					vipData["vipcardcode"] = data.GetValue<String>("vipcardcode", "");
					vipData["bname"] = data.GetValue<String>("bname", "");
					return true;
				}
				else
				{
					UIUtils.CheckAlert(true, "该会员卡无效，请重试！");
					return false;
				}
			}
			else
			{
				UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
				return false;
			}
		}
	}
}
